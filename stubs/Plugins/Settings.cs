// Stand-in for Plugin.Settings (Xam.Plugins.Settings, working replacement): key-value settings store, in memory and optionally saved to a file.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace Plugin.Settings.Abstractions
{
    public interface ISettings
    {
        T GetValueOrDefault<T>(string key, T defaultValue = default(T));

        bool AddOrUpdateValue<T>(string key, T value);

        void Remove(string key);

        bool Contains(string key);

        void Clear();
    }
}

namespace Plugin.Settings
{
    using Plugin.Settings.Abstractions;

    /// <summary>
    /// One store for the whole process (as the app's default preferences are). When FilePath is set,
    /// the store is loaded from it and every change is written back, one "key=value" line each.
    /// </summary>
    public class SettingsImplementation : ISettings
    {
        private static readonly object Locker = new object();
        /// <summary>
        /// Values live only in this static dictionary, and in the file when FilePath is set, while
        /// the plugin keeps them in the platform's preferences storage.
        /// </summary>
        private static readonly Dictionary<string, string> Values = new Dictionary<string, string>();
        private static string _filePath;

        public static string FilePath
        {
            get { return _filePath; }
            set
            {
                lock (Locker)
                {
                    _filePath = value;
                    Values.Clear();
                    if (value != null && File.Exists(value))
                    {
                        foreach (var line in File.ReadAllLines(value))
                        {
                            var index = line.IndexOf('=');
                            if (index > 0)
                            {
                                Values[Uri.UnescapeDataString(line.Substring(0, index))] = Uri.UnescapeDataString(line.Substring(index + 1));
                            }
                        }
                    }
                }
            }
        }

        public T GetValueOrDefault<T>(string key, T defaultValue = default(T))
        {
            string text;
            lock (Locker)
            {
                if (!Values.TryGetValue(key, out text))
                {
                    return defaultValue;
                }
            }
            if (text == null)
            {
                return default(T);
            }
            var type = Nullable.GetUnderlyingType(typeof(T)) ?? typeof(T);
            if (type == typeof(string))
            {
                return (T)(object)text;
            }
            if (type.IsEnum)
            {
                return (T)Enum.Parse(type, text);
            }
            if (type == typeof(Guid))
            {
                return (T)(object)Guid.Parse(text);
            }
            if (type == typeof(DateTime))
            {
                return (T)(object)DateTime.Parse(text, CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind);
            }
            return (T)Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
        }

        public bool AddOrUpdateValue<T>(string key, T value)
        {
            string text = value == null ? null
                : value is DateTime ? ((DateTime)(object)value).ToString("O", CultureInfo.InvariantCulture)
                : value is Enum ? Convert.ToInt64(value, CultureInfo.InvariantCulture).ToString(CultureInfo.InvariantCulture)
                : Convert.ToString(value, CultureInfo.InvariantCulture);
            lock (Locker)
            {
                Values[key] = text;
                Save();
            }
            return true;
        }

        public void Remove(string key)
        {
            lock (Locker)
            {
                if (Values.Remove(key))
                {
                    Save();
                }
            }
        }

        public bool Contains(string key)
        {
            lock (Locker)
            {
                return Values.ContainsKey(key);
            }
        }

        public void Clear()
        {
            lock (Locker)
            {
                Values.Clear();
                Save();
            }
        }

        private static void Save()
        {
            if (_filePath == null)
            {
                return;
            }
            File.WriteAllLines(_filePath, Values.Where(x => x.Value != null)
                .Select(x => Uri.EscapeDataString(x.Key) + "=" + Uri.EscapeDataString(x.Value)));
        }
    }
}
