/*
 * Builds and sends requests to the "formProcessing" service as a "javaServiceTask": each method
 * fills a JsonParameter with the same three fixed entries, serializes a form object with the
 * caller's data into the "parameter" entry, and runs a SAL request. The fines, judicial debt and
 * tax debt queries copy forceUpdate into the request's ForceCacheUpdate. They then stamp every
 * returned item with the response's cache creation time in local time, or the current time when no
 * cache date comes back. The INN query instead turns an InnProcessException into an error response
 * with null data.
 */
using System;
using System.Linq;
using System.Threading.Tasks;

using Newtonsoft.Json;
using RestSharp.Portable;

using SolnoLor.ContentProviders.Exceptions;
using SolnoLor.ContentProviders.Face;
using SolnoLor.Entities;
using SolnoLor.Entities.Base;
using SolnoLor.Entities.CustomServices;
using SolnoLor.Entities.CustomServices.Inn;
using SolnoLor.Entities.Extensions;
using SolnoLor.SAL.Requests.CustomServices;

namespace SolnoLor.ContentProviders.Services
{
    /// <summary>
    /// Контент-провайдер для получения "Произвольных шаблонов"
    /// </summary>
    public class CustomServiceContentProvider : ICustomServiceContentProvider
    {
        /// <summary>
        /// The raw arguments go into InnSubmitFormParams without the HasValue checks the other
        /// queries use, so empty values are passed on as they are.
        /// </summary>
        public async Task<BaseServiceResponse<InnSubmitFormResponse>> GetInn(string lastName, string firstName, string patronymic,
            DateTime birthDate, DateTime passportDate, string passportNumber)
        {
            try
            {
                var request = new CustomServiceInnRequest();
                var param = new JsonParameter();
                param.AddEntry("type", "javaServiceTask");
                param.AddEntry("serviceName", "formProcessing");
                param.AddEntry("methodName", "process");

                var formParams = new InnSubmitFormParams(lastName, firstName, patronymic, birthDate, passportDate, passportNumber);
                param.AddEntry("parameter", JsonConvert.SerializeObject(formParams));

                // Only InnProcessException is caught below; any other exception thrown by Execute
                // reaches the caller.
                return await request.Execute(param);
            }
            catch (InnProcessException ex)
            {
                // The exception's Error travels in a normal response with Data null, so callers
                // check Error instead of catching.
                return new BaseServiceResponse<InnSubmitFormResponse> { Error = ex.Error, Data = null };
            }
        }

        /// <summary>
        /// forceUpdate defaults to true, so the request asks for a cache update unless the caller
        /// passes false.
        /// </summary>
        public async Task<BaseServiceResponse<GibddFinesResponse>> GetFines(string firstName, string lastName, string patronymic, 
            string drivingLicenseNumber, System.Collections.Generic.List<Car> cars, bool forceUpdate = true)
        {
            var request = new CustomServiceRequest<GibddFinesResponse>
            {
                ForceCacheUpdate = forceUpdate
            };

            var param = new JsonParameter();
            param.AddEntry("type", "javaServiceTask");
            param.AddEntry("serviceName", "formProcessing");
            param.AddEntry("methodName", "process");

            var form = new GibddCustomForm();
            // Each field is set only when HasValue reports a value; otherwise it keeps the form's
            // default instead of holding an empty string.
            if (firstName.HasValue()) form.Form.Content.FirstName = new FormField(firstName);
            if (lastName.HasValue()) form.Form.Content.LastName = new FormField(lastName);
            if (patronymic.HasValue()) form.Form.Content.MiddleName = new FormField(patronymic);
            if (drivingLicenseNumber.HasValue()) form.Form.Content.DriveLicense = new FormField(drivingLicenseNumber);
            // Cars are attached only for a non-null, non-empty list.
            if (cars != null && cars.Any()) form.Form.Content.Cars = cars;

            var res = JsonConvert.SerializeObject(form);
            param.AddEntry("parameter", res);

            var resp = await request.Execute(param);

            // The null-conditional chain gives null rather than true when the response, its data
            // or its form is missing, so no stamping happens then.
            if (resp?.Data?.Form?.HasItems == true)
            {
                foreach (var item in resp.Data.Form.Items)
                {
                    // Example: a cache date of 10:00 UTC is shown as 13:00 on a device at UTC+3.
                    item.CacheDate = resp.Data.CacheCreateDate.HasValue ? resp.Data.CacheCreateDate.Value.ToLocalTime() : DateTime.Now;
                }
            }

            // Error responses returned by Execute come back unchanged; exceptions from Execute are
            // not caught here.
            return resp;
        }

        public async Task<BaseServiceResponse<JudicalDebtResponse>> GetJudicalDebts(string lastName, string firstName, string patronymic, 
            DateTime? birthDate, bool forceUpdate = true)
        {
            var request = new CustomServiceRequest<JudicalDebtResponse>
            {
                ForceCacheUpdate = forceUpdate
            };

            var param = new JsonParameter();
            param.AddEntry("type", "javaServiceTask");
            param.AddEntry("serviceName", "formProcessing");
            param.AddEntry("methodName", "process");

            var form = new JudicalDebtCustomForm();
            // The birth date is sent as day.month.year text, so 5 March 1980 becomes "05.03.1980".
            if (birthDate.HasValue) form.Form.Content.BirthDate = new FormField(birthDate.Value.ToString("dd.MM.yyyy"));
            if (firstName.HasValue()) form.Form.Content.FirstName = new FormField(firstName);
            if (lastName.HasValue()) form.Form.Content.LastName = new FormField(lastName);
            if (patronymic.HasValue()) form.Form.Content.MiddleName = new FormField(patronymic);

            var json = JsonConvert.SerializeObject(form);
            param.AddEntry("parameter", json);

            var resp = await request.Execute(param);

            // The items are stamped with the cache time in the same way as in GetFines.
            if (resp?.Data?.Form?.HasItems == true)
            {
                foreach (var item in resp.Data.Form.Items)
                {
                    item.CacheDate = resp.Data.CacheCreateDate.HasValue ? resp.Data.CacheCreateDate.Value.ToLocalTime() : DateTime.Now;
                }
            }

            return resp;
        }

        public async Task<BaseServiceResponse<TaxDebtResponse>> GetTaxDebts(string userName, string inn, bool forceUpdate = true)
        {
            var request = new CustomServiceRequest<TaxDebtResponse>
            {
                ForceCacheUpdate = forceUpdate
            };

            var param = new JsonParameter();
            param.AddEntry("type", "javaServiceTask");
            param.AddEntry("serviceName", "formProcessing");
            param.AddEntry("methodName", "process");

            // Either the name or the INN may be left out of the form when the caller passes no
            // value.
            var form = new TaxDebtCustomForm();
            if (userName.HasValue()) form.Form.Content.UserName = new FormField(userName);
            if (inn.HasValue()) form.Form.Content.UserInn = new FormField(inn);
            
            var json = JsonConvert.SerializeObject(form);
            param.AddEntry("parameter", json);

            var resp = await request.Execute(param);

            if (resp?.Data?.Form?.HasItems == true)
            {
                foreach (var item in resp.Data.Form.Items)
                {
                    item.CacheDate = resp.Data.CacheCreateDate.HasValue ? resp.Data.CacheCreateDate.Value.ToLocalTime() : DateTime.Now;
                }
            }

            return resp;
        }
    }
}
