/*
 * Pairs a Place with a boolean visibility flag.
 */
using SolnoLor.Entities.OfflineServices;

namespace SolnoLor.Business.Droid.Extensions
{
    public class ContactItem
    {
        public Place Place { get; set; }
        public bool IsVisible { get; set; }
    }
}
