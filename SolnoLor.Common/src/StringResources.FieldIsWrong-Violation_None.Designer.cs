namespace SolnoLor.Common {
    public partial class StringResources {
        
        // Used as an attribute argument (InnEditViewModel), so it must be a constant.
        public const string FieldIsWrong = "поле заполнено неверно";
        
        public static string CertificationCentersTutorialTitle {
            get {
                return ResourceManager.GetString("CertificationCentersTutorialTitle", resourceCulture);
            }
        }
        
        public static string MapPririvan {
            get {
                return ResourceManager.GetString("MapPririvan", resourceCulture);
            }
        }
        
        public static string Profile_AddVehicles {
            get {
                return ResourceManager.GetString("Profile_AddVehicles", resourceCulture);
            }
        }
        
        public static string Profile_NoAddedVeicles {
            get {
                return ResourceManager.GetString("Profile_NoAddedVeicles", resourceCulture);
            }
        }
        
        public static string Search_QueryNoData {
            get {
                return ResourceManager.GetString("Search_QueryNoData", resourceCulture);
            }
        }
        
        public static string Search_SearchInPririvan {
            get {
                return ResourceManager.GetString("Search_SearchInPririvan", resourceCulture);
            }
        }
        
        public static string Violation_None {
            get {
                return ResourceManager.GetString("Violation_None", resourceCulture);
            }
        }
    }
}
