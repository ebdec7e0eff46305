/*
 * Immutable argument holders for navigation. Each constructor copies its strings into get-only
 * properties, so a bundle cannot change after it is built. Nulls are stored exactly as given.
 */
namespace SolnoLor.Common.Bundles
{
    // Navigation parameters; property names are the Init parameter names of the target view model.

    public class CatalogDepartmentServicesBundle
    {
        /// <summary>
        /// Arguments are taken in the order department id, name, region id.
        /// </summary>
        public CatalogDepartmentServicesBundle(string departmentId, string deptName, string regionId)
        {
            this.departmentId = departmentId;
            this.deptName = deptName;
            this.regionId = regionId;
        }

        public string departmentId { get; }

        public string deptName { get; }

        public string regionId { get; }
    }

    public class WebFormServiceBundle
    {
        public WebFormServiceBundle(string passportEpguId, string serviceEpguId)
        {
            this.passportEpguId = passportEpguId;
            this.serviceEpguId = serviceEpguId;
        }

        public string passportEpguId { get; }

        public string serviceEpguId { get; }
    }
}
