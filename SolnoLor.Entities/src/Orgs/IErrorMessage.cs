namespace SolnoLor.Entities.Orgs
{
    /// <summary>
    /// Response data that carries a readable error message from the server.
    /// </summary>
    public interface IErrorMessage
    {
        string Message { get; }
    }
}
