/*
 * Declares named key-value storage for bool, int and string values, where each getter takes a
 * default value, plus a generic ContainsKey test whose val argument defaults to the type's
 * default.
 */
namespace SolnoLor.Common.CustomPlugins
{
    public interface ISharedPrefs
    {
        bool GetSharedVaue(string name, bool def);

        int GetSharedVaue(string name, int def);

        string GetSharedVaue(string name, string def);

        void SetSharedVaue(string name, bool val);

        void SetSharedVaue(string name, int val);

        void SetSharedVaue(string name, string val);

        bool ContainsKey<TType>(string name, TType val = default(TType));
    }
}
