/*
 * Registration response whose error code comes from the "messageCode" key, with a list of string
 * parameters.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using SolnoLor.Entities.Base;

namespace SolnoLor.Entities.Geps
{
	public class RegisterGepsUserResponse : BaseResponse, IErrorCode
	{
		[JsonProperty("messageCode")]
		public string Code { get; set; }

		[JsonProperty("parameters")]
		public List<string> Parameters { get; set; }
	}
}
