/*
 * Sources a region was detected from. unknown is 0, which is the default value.
 */
namespace SolnoLor.Entities.Map
{
    public enum DetectedByType
    {
        unknown,
        userSelectedRegion,
        extRegion,
        geo,
        db,
        ip
    }
}
