namespace SolnoLor.Common.Business.Extensions
{
    /// <summary>
    /// Marks a view model that can open the client application (see ApplicationRoutingExtension).
    /// </summary>
    public interface IApplicationRouting
    {
    }
}
