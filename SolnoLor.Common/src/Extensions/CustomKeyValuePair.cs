/*
 * Mutable key and value pair; Equals defers to object's comparison, so two instances are equal
 * only when they are the same reference.
 */
namespace SolnoLor.Common.Extensions
{
    public class CustomKeyValuePair<TKey, TValue>
    {
        public CustomKeyValuePair(TKey key, TValue value)
        {
            Key = key;
            Value = value;
        }

        public TKey Key { get; set; }
        public TValue Value { get; set; }

        public override bool Equals(object obj)
        {
            return base.Equals(obj);
        }
    }
}
