/*
 * Holds an error read from JSON, where a code and a message can each arrive under two keys
 * ("code"/"errorCode" and "message"/"errorMessage"). The Code and Message getters join both
 * halves, so the text shows up whichever key the payload used, and both pieces appear if both keys
 * were sent. Title and HiddenMessage are kept out of JSON.
 */
using Newtonsoft.Json;
using SolnoLor.Entities.Extensions;

namespace SolnoLor.Entities
{
    public class Error
    {
        #region private
        private string _title = "Ошибка";
        private string _errorCode;
        private string _errorMessage;
        private string _code;
        private string _message;
        #endregion

        #region public
        /// <summary>
        /// Json.NET reads and writes this protected property because of the attribute, and its
        /// value is appended to Code.
        /// </summary>
        [JsonProperty("errorCode")]
        protected string ErrorCode
        {
            get
            {
                return _errorCode;
            }
            set
            {
                _errorCode = value;
            }
        }
        [JsonProperty("errorMessage")]
        public string ErrorMessage
        {
            get
            {
                return _errorMessage;
            }
            set
            {
                _errorMessage = value;
            }
        }
        [JsonProperty("code")]
        public string Code
        {
            // Concatenation treats null as empty, so _code "E1" with _errorCode null reads "E1",
            // and both null read as an empty string.
            get { return _code + _errorCode; }
            set { _code = value; }
        }
        [JsonProperty("message")]
        public string Message
        {
            // Works like Code. ReplaceErrorMessage clears the "message" half and sets the errorMessage
            // half, so only the replacement remains.
            get { return _message + _errorMessage; }
            set { _message = value; }
        }

        public void ReplaceErrorMessage(string mes)
        {
            // When mes fails the HasValue check, the stored message is left unchanged.
            if (mes.HasValue())
            {
                _message = null;
                _errorMessage = mes;
            }
        }

        [JsonIgnore]
        public string Title
        {
            get { return _title; }
            set { _title = value; }
        }
        [JsonIgnore]
        public string HiddenMessage { get; set; }
        #endregion
    }
}
