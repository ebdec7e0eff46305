using Newtonsoft.Json;

namespace SolnoLor.Entities.Search
{
    public class SearchResultTab
    {
    }
}
