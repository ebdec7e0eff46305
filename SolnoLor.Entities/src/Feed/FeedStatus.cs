namespace SolnoLor.Entities.Feed
{
    /// <summary>
    /// Status of a feed item, read from its status string (unknown strings read as the first value).
    /// </summary>
    public enum FeedStatus
    {
        NotApplicable,
        Approved,
        Arrived,
        Change,
        Complete,
        Completed,
        Created,
        Delivered,
        Draft,
        IncompleteForm,
        InProccess,
        Missed,
        New,
        Processed,
        Ready,
        Received,
        Rejected,
        Sent,
        Suspended
    }
}
