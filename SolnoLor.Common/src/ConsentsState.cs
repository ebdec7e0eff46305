/// <summary>
/// None is the default value of any new variable of this enum.
/// </summary>
public enum ConsentsState
{
    None,
    Accept,
    Revoke,
    Reject,
    ClosedBanner,
    ChildOpenedBanner,
    ParentOpenedBanner
}
