using System;
using System.Collections.Generic;
using SolnoLor.Common.ViewModels;

namespace SolnoLor.Common.Services
{
    /// <summary>
    /// Base class for deeplink pattern
    /// </summary>
    public class DeeplinkPattern
    {
        /// <summary>
        /// Explicit set of pattern types
        /// </summary>
        public enum CustomPatternType
        {
            /// <summary>
            /// Older flat format with '|'-separated segments, like the push payloads.
            /// </summary>
            Simple, // first FEEDBACK, payment case, etc
            Feedback,
            FeedUniversal, // to replace FEEDBACK, payment case, etc
            /// <summary>
            /// Carries one extra value besides the target screen.
            /// </summary>
            ShortLink, // just 1 additional parameter
            PaymentRequisites, // special case for payment requisites
            FaqNavigation,
            PassportNavigation,
            Map
        }

        /// <summary>
        /// View model thet processes this parameter
        /// </summary>
        public Type ViewModelType { get; set; }

        /// <summary>
        /// String for matches
        /// </summary>
        public string UrlPattern { get; set; }

        /// <summary>
        /// Set only by the three-argument constructor. Otherwise it stays null, so readers must
        /// handle null.
        /// </summary>
        public Dictionary<string, string> AdditionalNavigationParams { get; private set; }

		/// <summary>
		/// Параметры, подлежащие преобразованию
		/// (Имя параметра: Преобразованное имя)
		/// </summary>
		public Dictionary<string, string> GetParametersMapping { get; set; }

        /// <summary>
        /// Тип шаблона
        /// </summary>
        public CustomPatternType PatternType { get; set; }

        /// <summary>
        /// Is authorized user required for this navigation
        /// </summary>
        public bool AuthorizationRequired = true;

        /// <summary>
        /// UrlPattern is the string matched against incoming links. AuthorizationRequired defaults
        /// to true unless changed after construction.
        /// </summary>
        public DeeplinkPattern(string regexPattern, Type viewModelType)
        {
            UrlPattern = regexPattern;
            ViewModelType = viewModelType;
        }

        /// <summary>
        /// The dictionary is stored by reference, so later changes to it are seen through
        /// AdditionalNavigationParams.
        /// </summary>
        public DeeplinkPattern(string regexPattern, Type viewModelType, Dictionary<string, string> additionalNavigationParams)
        {
            UrlPattern = regexPattern;
            ViewModelType = viewModelType;
            AdditionalNavigationParams = additionalNavigationParams;
        }
    }
}
