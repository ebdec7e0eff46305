/*
 * Represents a rectangle of coordinates by its center and full height and width, and tests whether
 * another rectangle lies inside it.
 */
namespace SolnoLor.Entities.Map
{
    public class LocationSpan
    {
        public double Latitude { get; set; }

        public double Longitude { get; set; }

        public double LatitudeDelta { get; set; }

        public double LongitudeDelta { get; set; }

        /// <summary>
        /// Needs both the other span's center and both its edges inside this span, bounds
        /// inclusive. Example: this at latitude 55 with delta 2 covers 54 to 56; a span at 55.5
        /// with delta 0.5 covers 55.25 to 55.75 and passes, while with delta 2 it reaches 56.5 and
        /// fails. A null span throws.
        /// </summary>
        public bool Contains(LocationSpan span)
        {
            bool coordinatesLat = span.Latitude <= this.Latitude + (this.LatitudeDelta / 2) && span.Latitude >= this.Latitude - (this.LatitudeDelta / 2);
            bool coordinatesLng = span.Longitude <= this.Longitude + (this.LongitudeDelta / 2) && span.Longitude >= this.Longitude - (this.LongitudeDelta / 2);
            bool spanLat = this.Latitude + (this.LatitudeDelta / 2) >= (span.Latitude + (span.LatitudeDelta / 2)) && this.Latitude - (this.LatitudeDelta / 2) <= (span.Latitude - (span.LatitudeDelta / 2));
            bool spanLng = this.Longitude + (this.LongitudeDelta / 2) >= (span.Longitude + (span.LongitudeDelta / 2)) && this.Longitude - (this.LongitudeDelta / 2) <= (span.Longitude - (span.LongitudeDelta / 2));
            return coordinatesLat && coordinatesLng && spanLat && spanLng;
        }
    }
}
