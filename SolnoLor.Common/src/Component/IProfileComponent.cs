/*
 * Declares the profile contract that ProfileComponent implements: personal data, addresses,
 * documents, the driver licence number and a short car list. It also covers polling a pending
 * personal-data verification and a flag for whether verification is in progress.
 */
using SolnoLor.Common.ViewModels.Entities;
using SolnoLor.Common.ViewModels.Entities.DecoratedEntities;
using SolnoLor.Entities;
using SolnoLor.Entities.Base;
using SolnoLor.Entities.CustomServices;
using SolnoLor.Entities.Profile;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace SolnoLor.Common.Component
{
    public interface IProfileComponent
    {
        Task<PersonalDataDecor> GetPersonalData();
        Task<List<AddressDecor>> GetAddresses();
        Task<Entities.Profile.Documents> LoadDocuments();
        Task<PersonalDataVerificationStatus> CheckVerificationState();
        bool IsVerificationInProgress { get; }
        Task<string> LoadDriverLicence();
        Task<List<Car>> LoadCarsInfo();
    }
}
