/*
 * Asks for an INN from name, birth date and passport date and number, and returns the form
 * response wrapped in BaseServiceResponse.
 */
using System;
using System.Threading.Tasks;
using SolnoLor.Entities.Base;
using SolnoLor.Entities.CustomServices.Inn;

namespace SolnoLor.ContentProviders.Face
{
    public interface ICustomServiceContentProvider
    {
        Task<BaseServiceResponse<InnSubmitFormResponse>> GetInn(string lastName, string firstName, string patronymic, DateTime birthDate, DateTime passportDate, string passportNumber);
    }
}
