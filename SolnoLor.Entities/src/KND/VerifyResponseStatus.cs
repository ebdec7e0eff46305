/*
 * Enumerates outcomes of a signature check: confirmed, request errors, not confirmed with its
 * reasons, and a processing error.
 */
namespace SolnoLor.Entities.KND
{
    /// <summary>
    /// Result of a signature check; unknown strings read as Unknown.
    /// </summary>
    public enum VerifyResponseStatus
    {
        /// <summary>
        /// Unknown is declared first, so it is 0 and the value of an unset status.
        /// </summary>
        Unknown,
        Confirmed,
        ErrorClientIdNotSpecified,
        ErrorDataNotSigned,
        ErrorEmployeeNotAdded,
        ErrorPackageDataNotParsed,
        ErrorPackageNotFounded,
        /// <summary>
        /// Members starting with NotConfirmed each name one reason the check did not pass.
        /// </summary>
        NotConfirmed,
        NotConfirmedResponseError,
        NotConfirmedSignExpired,
        NotConfirmedSignHashDataChecksumError,
        NotConfirmedSignHashDataDocumentNumberError,
        NotConfirmedSignHashDataEmployeeNumberError,
        NotConfirmedSignHashDataError,
        NotConfirmedSignHashDataOrganizationNumberError,
        NotConfirmedSignHashDataTaxpayerNameError,
        NotConfirmedSignHashDataTaxpayerNumberError,
        NotConfirmedSignNotActiveYet,
        NotConfirmedVerifyError,
        ProcessingError
    }
}
