using System;
using SolnoLor.Entities.Map;

namespace SolnoLor.ContentProviders.Helpers
{
    public static class MapHelper
    {
        /// <summary>
        /// All and UserCentre yield null rather than a code; a value outside the listed cases throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        public static String CenterTypeToString(ServiceCenterType centerType)
        {
            switch (centerType)
            {
                case ServiceCenterType.All:
                case ServiceCenterType.UserCentre:
                    return null;
                case ServiceCenterType.Registration:
                    return "reg";
                case ServiceCenterType.Confirmation:
                    return "cfm";
                case ServiceCenterType.AccessRecovery:
                    return "rcr";
            }
            throw new ArgumentOutOfRangeException("centerType");
        }
    }
}
