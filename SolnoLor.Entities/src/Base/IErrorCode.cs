namespace SolnoLor.Entities.Base
{
    /// <summary>
    /// Response data that carries the server's error code; the request layer copies it into the
    /// error it reports.
    /// </summary>
    public interface IErrorCode
    {
        string Code { get; }
    }
}
