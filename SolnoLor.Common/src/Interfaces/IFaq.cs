namespace SolnoLor.Common.Interfaces
{
    /// <summary>
    /// An entry of the help tree: a category or a question.
    /// </summary>
    public interface IFaq
    {
    }
}
