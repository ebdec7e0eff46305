/*
 * Carries a latitude and longitude pair plus a flag that marks an error.
 */
namespace SolnoLor.Common.Component
{
    public class GetCoordinatesResult
    {
        public double Latitude { get; set; }

        public double Longitude { get; set; }

        public bool WasError { get; set; }
    }
}
