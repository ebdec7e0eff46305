public enum ConsentsState
{
    None,
    Accept,
    Revoke,
    Reject
}
