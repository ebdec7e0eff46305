/*
 * One reference item with value, title and leaf flag; parentValue and children are untyped
 * objects, and attributes come both as a list and as RefAttributeValues.
 */
namespace SolnoLor.Entities.NSI
{
    using System.Collections.Generic;

    public class RefItem
    {
        public string value { get; set; }

        public object parentValue { get; set; }
        public string title { get; set; }

        public bool isLeaf { get; set; }

        public List<object> children { get; set; }

        public List<RefAttribute> attributes { get; set; }

        public RefAttributeValues attributeValues { get; set; }
    }
}
