/*
 * Holds one value in several typed slots; the object-typed slots keep whatever the deserializer
 * reads, so callers must check runtime types.
 */
namespace SolnoLor.Entities.NSI
{
    public class RefValue
    {
        public string asString { get; set; }

        public object asLong { get; set; }

        public object asDecimal { get; set; }

        public object asDateTime { get; set; }

        public object asBoolean { get; set; }

        public string typeOfValue { get; set; }

        public string value { get; set; }
    }
}
