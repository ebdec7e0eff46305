namespace SolnoLor.Entities.Forms
{
    /// <summary>
    /// Event a form handler listens to; the same kinds as the form events ("submit", "init",
    /// "change", "final").
    /// </summary>
    public enum HandlerEventType
    {
        Submit,
        Init,
        Change,
        Final
    }
}
