namespace SolnoLor.Entities.KND
{
    /// <summary>
    /// Numeric id of an approving document kind; callers compare its number (2 for a planned
    /// inspection's document, 3 for an unplanned one's).
    /// </summary>
    public enum ApproveDocsIdType
    {
    }
}
