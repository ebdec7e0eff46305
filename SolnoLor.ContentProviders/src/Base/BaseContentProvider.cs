using SolnoLor.ContentProviders.Face.Base;
using SolnoLor.Entities.Base;

namespace SolnoLor.ContentProviders.Base
{
    /// <summary>
    /// Базовый контент провайдер
    /// </summary>
    public class BaseContentProvider : IContentProvider
    {
    }
}
