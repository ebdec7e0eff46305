/*
 * Builds a POST that creates an employee in an organisation. The constructor fixes the URL from
 * the org id and attaches a JSON body built from the given fields. CreateEmployeeRequestBody maps
 * those fields to the server's camel-case property names and leaves out those that are null.
 */
using SolnoLor.Utilities;
using System.Net.Http;
using System.Xml.Serialization;
using RestSharp.Portable;
using RestSharp.Portable.Serializers;
using SolnoLor.Entities.Base;
using SolnoLor.Entities.Map;
using SolnoLor.SAL.Requests.Base;
using SolnoLor.Entities.Orgs;
using Newtonsoft.Json;

namespace SolnoLor.SAL.Requests.Orgs
{
  public class CreateEmployeeRequest : PostValnozoRequestBase<EmployeeAttributes>
  {
    #region Public
    /// <summary>
    /// Url for post.
    /// </summary>
    public override string Url { get;  }

    /// <summary>
    /// Create employee request.
    /// </summary>
    /// <param name="orgOid">Org unique identifier.</param>
    /// <param name="email">Fields.</param>
    public CreateEmployeeRequest(
      string orgOid,
      string email,
      string firstName,
      string lastName,
      string middleName,
      string snils,
      bool authorityGrant,
      string branchId)
    {
      // Only the org id goes into the URL; the employee data travels in the body.
      Url = string.Format(RequestUrls.Employee.CreateEmployee, orgOid);

      // Lets error status codes reach the caller as responses rather than as exceptions.
      Client.IgnoreResponseStatusCode = true;

      // A branch id that is null, empty or not a whole number fails to parse. For example, "42"
      // gives 42, while "b42" gives no branch.
      var isBranchParsed = long.TryParse(branchId, out long branchLong);

      Request.AddBody(new CreateEmployeeRequestBody
      {
        Email = email,
        FirstName = firstName,
        LastName = lastName,
        MiddleName = middleName,
        Snils = snils,
        AuthorityGrant = authorityGrant,
        BranchId = isBranchParsed ? (long?)branchLong : null,
      });
      
    }

    #endregion
  }

  /// <summary>
  /// Serialized as the request body. Each property is written under the camel-case name in its
  /// attribute.
  /// </summary>
  internal class CreateEmployeeRequestBody : BaseResponse
  {
    [JsonProperty("email", NullValueHandling = NullValueHandling.Ignore)]
    public string Email { get; set; }

    [JsonProperty("lastName", NullValueHandling = NullValueHandling.Ignore)]
    public string LastName { get; set; }

    [JsonProperty("firstName", NullValueHandling = NullValueHandling.Ignore)]
    public string FirstName { get; set; }

    [JsonProperty("middleName", NullValueHandling = NullValueHandling.Ignore)]
    public string MiddleName { get; set; }

    [JsonProperty("snils", NullValueHandling = NullValueHandling.Ignore)]
    public string Snils { get; set; }

    /// <summary>
    /// This is a plain bool, so the null-ignore setting never drops it, and false is still sent.
    /// </summary>
    [JsonProperty("authorityGrant", NullValueHandling = NullValueHandling.Ignore)]
    public bool AuthorityGrant { get; set; }

    /// <summary>
    /// Sent as branchOid. When the branch id did not parse, it stays null and is left out of the
    /// JSON.
    /// </summary>
    [JsonProperty("branchOid", NullValueHandling = NullValueHandling.Ignore)]
    public long? BranchId { get; set; }

  }
}
