using System;
using SolnoLor.Entities.Map;

namespace SolnoLor.ContentProviders.Helpers
{
    public static class MapHelper
    {
        /// <summary>
        /// None yields null rather than a code; a value outside the four listed cases throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        public static String CenterTypeToString(ServiceCenterType centerType)
        {
            switch (centerType)
            {
                case ServiceCenterType.None:
                    return null;
                case ServiceCenterType.Registratura:
                    return "reg";
                case ServiceCenterType.ServiceCenter:
                    return "cfm";
                case ServiceCenterType.Department:
                    return "rcr";
            }
            throw new ArgumentOutOfRangeException("centerType");
        }
    }
}
