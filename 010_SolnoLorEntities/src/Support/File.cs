using Newtonsoft.Json;

namespace SolnoLor.Entities.Support
{
    public class File
    {
    }
}
