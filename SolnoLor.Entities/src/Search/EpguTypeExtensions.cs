namespace SolnoLor.Entities.Search
{
    public static class EpguTypeExtensions
    {
        /// <summary>
        /// The type's name as the search service writes it: StateStructure gives "stateStructure".
        /// </summary>
        public static string GetTypeName(this EpguType type)
        {
            var name = type.ToString();
            return char.ToLowerInvariant(name[0]) + name.Substring(1);
        }
    }
}
