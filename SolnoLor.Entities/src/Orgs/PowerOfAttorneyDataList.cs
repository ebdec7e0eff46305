namespace SolnoLor.Entities.Orgs
{
    using Base;

    /// <summary>
    /// The list of power of attorney data list.
    /// </summary>
    public class PowerOfAttorneyDataList : BaseGetCollectionResponse<PowerOfAttorneyData>
    {
    }
}
