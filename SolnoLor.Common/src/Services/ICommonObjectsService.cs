/*
 * Declares a shared object store addressed either by type T or by a string key. It offers get,
 * set, contains, remove and clear operations, plus a conditional set by type.
 */
namespace SolnoLor.Common.Services
{
    public interface ICommonObjectsService
    {
        T GetObject<T>() where T : class;

        void SetObject<T>(T value);

        bool Contains<T>();

        void SetObjectIfRequiredType<T>(T value);

        void Remove<T>();

        void Clear();

        T GetObjectByKey<T>(string key);

        void SetObjectWithKey<T>(string key, T val);

        void ClearValueByKey<T>(string key);
    }
}
