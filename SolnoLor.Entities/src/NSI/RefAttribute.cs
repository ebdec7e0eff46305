/*
 * One attribute with name, type and a RefValue, plus valueAsOfType as a string.
 */
namespace SolnoLor.Entities.NSI
{
    public class RefAttribute
    {
        public string name { get; set; }

        public string type { get; set; }

        public RefValue value { get; set; }

        public string valueAsOfType { get; set; }
    }
}
