namespace SolnoLor.Entities.KND
{
    /// <summary>
    /// Kind of a request or message sent within an inspection.
    /// </summary>
    public enum RequestType
    {
        Additional,
        Answer,
        Cancellation,
        Error,
        Motiv,
        Motivirovanka,
        PostScript,
        Required,
        UveduslugaGeps
    }
}
