/*
 * Builds a POST that updates an employee's editable fields. The constructor targets the employee
 * by org id and PrnOid, and the body comes from UpdateEmployeeRequestBody.FromAttributes, which
 * the blocking-status request also uses. Empty text fields are turned into null, so the serializer
 * leaves them out of the JSON.
 */
using SolnoLor.Entities.Orgs;
using SolnoLor.SAL.Requests.Base;
using SolnoLor.Utilities;
using Newtonsoft.Json;

namespace SolnoLor.SAL.Requests.Orgs
{
  public class UpdateEmployeeRequest : PostValnozoRequestBase<EmployeeAttributes>
  {
    #region Private members
    private string _url;
    #endregion 

    #region Constructor 
    public UpdateEmployeeRequest(string orgOid, EmployeeAttributes employeeAttributes)
    {
      // A null employeeAttributes throws here, because its PrnOid is read to build the URL.
      _url = string.Format(RequestUrls.Employee.UpdateEmployee, orgOid, employeeAttributes.PrnOid);

      // Error status codes are returned to the caller instead of being thrown.
      Client.IgnoreResponseStatusCode = true;
      Request.AddBody(UpdateEmployeeRequestBody.FromAttributes(employeeAttributes));
    }
    #endregion

    #region Public
    
    
    public override string Url
    {
      get
      {
        return _url;
      }
    }
    #endregion
  } 
  
  /// <summary>
  /// The JSON body for employee updates, written under the camel-case names in the attributes.
  /// </summary>
  public class UpdateEmployeeRequestBody
  {
    [JsonProperty("corporatePhone", NullValueHandling = NullValueHandling.Ignore)]
    public string CorporatePhone{ get; set; }

    [JsonProperty("corporateContact", NullValueHandling=NullValueHandling.Ignore)]
    public string CorporateContact { get; set; }

    [JsonProperty("position", NullValueHandling = NullValueHandling.Ignore)]
    public string Position { get; set; }

    /// <summary>
    /// This is a plain bool, so the null-ignore setting never drops it, and false is sent too.
    /// </summary>
    [JsonProperty("blocked", NullValueHandling = NullValueHandling.Ignore)]
    public bool Blocked { get; set; }

    [JsonProperty("eTag", NullValueHandling = NullValueHandling.Ignore)]
    public string ETag { get; set; }

    /// <summary>
    /// A public field that defaults to true. As a bool it is always serialized, and FromAttributes
    /// leaves it at true.
    /// </summary>
    [JsonProperty("newVersion", NullValueHandling = NullValueHandling.Ignore)]
    public bool NewVersion = true;

    /// <summary>
    /// A phone of "8✱123" is sent as "8*123". An empty phone, contact or position becomes null and
    /// is omitted, while ETag and Blocked are copied unchanged.
    /// </summary>
    public static UpdateEmployeeRequestBody FromAttributes(EmployeeAttributes employeeAttributes)
    {
      return new UpdateEmployeeRequestBody
      {
        CorporatePhone = string.IsNullOrEmpty(employeeAttributes.CorporatePhone) ? null :
          employeeAttributes.CorporatePhone.Replace("✱", "*"),
        CorporateContact = string.IsNullOrEmpty(employeeAttributes.CorporateContact) ? null : employeeAttributes.CorporateContact,
        Position = string.IsNullOrEmpty(employeeAttributes.Position) ? null : employeeAttributes.Position,
        Blocked = employeeAttributes.Blocked,
        ETag = employeeAttributes.ETag
      };
    }
  }

}
