/*
 * Holds process-wide session state in one instance made by a static initializer and reached
 * through Instance. Values written by one caller, such as SessionBasedAuthenticationRequest, are
 * what every other reader of Instance sees. The properties are plain storage with no validation;
 * SessionId's backing field adds no logic.
 */
using System;
using SolnoLor.Entities.Quiz;

namespace SolnoLor.SAL.Security
{
    public class Session
    {
        ///<summary>Singleton for session</summary>
        private static readonly Session _instance = new Session();
        private string _sessionId;

        public static Session Instance
        {
            get { return _instance; }
        }

        public string JSessionId { get; set; }

        public string NscValue { get; set; }

        public string NscName { get; set; }

        public bool NeedClearSession { get; set; }

        public string SessionId
        {
            get
            {
                return _sessionId;
            }
            set
            {
                _sessionId = value;
            }
        }

        public string TestSession
        {
            get
            {
                // Returns a fixed constant string rather than stored state, so assigning SessionId
                // never changes it.
                return "00000000-0000-0000-0000-000000000000";
            }
        }
        public string MobileSessionId { get; set; }

        public string AccessToken { get; set; }

        public string UserId { get; set; }

        /// <summary>
        /// The organisation the session works for; null for a personal session.
        /// </summary>
        public string OrgId { get; set; }

        /// <summary>
        /// Разница со временем сервера
        /// </summary>
        public TimeSpan ServerTimeDiff { get; internal set; }

        public bool IsRevoke { get; set; }
    }
}
