namespace SolnoLor.Entities.Feed
{
    /// <summary>
    /// Status of an electronic-queue event, read with DefaultStringEnumConverter (unknown strings read as the first value).
    /// </summary>
    public enum EventStatus
    {
        Active,
        AtWork,
        Canceled,
        CanceledByUser,
        Cancelled,
        Declined,
        Error,
        Executed,
        Expired,
        Finished,
        HasErrorsNotConfirmed,
        InQueue,
        InService,
        Missed,
        NoShow,
        NotComplete,
        NotConfirmed,
        NotRelevant,
        NotVisited,
        Premature,
        RemovedByRecordingCompliton,
        Reserved,
        TechError,
        TempDeclined,
        Waiting
    }
}
