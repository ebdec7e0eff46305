// Stand-in for MvvmCross (working replacement): value converters and their registry, colours, JSON contracts, localization converter.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using MvvmCross.Platform.Converters;

namespace MvvmCross.Platform.Converters
{
    public interface IMvxValueConverter
    {
        object Convert(object value, Type targetType, object parameter, CultureInfo culture);
        object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture);
    }

    public abstract class MvxValueConverter : IMvxValueConverter
    {
        /// <summary>
        /// Convert throws in this stub, whereas MvvmCross's base MvxValueConverter returns
        /// MvxBindingConstant.UnsetValue.
        /// </summary>
        public virtual object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException(GetType().Name + " does not convert");
        }

        public virtual object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException(GetType().Name + " does not convert back");
        }
    }

    public interface IMvxValueConverterRegistry
    {
        void AddOrOverwrite(string name, IMvxValueConverter converter);
    }

    public interface IMvxValueConverterLookup
    {
        IMvxValueConverter Find(string name);
    }

    public class MvxValueConverterRegistry : IMvxValueConverterRegistry, IMvxValueConverterLookup
    {
        private readonly Dictionary<string, IMvxValueConverter> _converters = new Dictionary<string, IMvxValueConverter>();

        public void AddOrOverwrite(string name, IMvxValueConverter converter)
        {
            _converters[name] = converter;
        }

        public IMvxValueConverter Find(string name)
        {
            IMvxValueConverter converter;
            return name != null && _converters.TryGetValue(name, out converter) ? converter : null;
        }
    }
}

namespace MvvmCross.Platform.UI
{
    public class MvxColor
    {
        public MvxColor(int red, int green, int blue, int alpha = 255)
        {
            R = Clamp(red);
            G = Clamp(green);
            B = Clamp(blue);
            A = Clamp(alpha);
        }

        /// <summary>
        /// rgb is 0xRRGGBB.
        /// </summary>
        public MvxColor(int rgb, int alpha)
            : this((rgb >> 16) & 0xFF, (rgb >> 8) & 0xFF, rgb & 0xFF, alpha)
        {
        }

        public int R { get; private set; }
        public int G { get; private set; }
        public int B { get; private set; }
        public int A { get; private set; }

        public int ARGB
        {
            get { return (A << 24) | (R << 16) | (G << 8) | B; }
        }

        private static int Clamp(int value)
        {
            return Math.Max(0, Math.Min(255, value));
        }
    }

    public static class MvxColors
    {
        public static readonly MvxColor Black = new MvxColor(0, 0, 0);
    }
}

namespace MvvmCross.Platform.Platform
{
    public interface IMvxTextSerializer
    {
        T DeserializeObject<T>(string inputText);
        string SerializeObject(object toSerialise);
        object DeserializeObject(Type type, string inputText);
    }

    public interface IMvxJsonConverter : IMvxTextSerializer
    {
        T DeserializeObject<T>(Stream stream);
    }
}

namespace MvvmCross.Localization
{
    public interface IMvxLanguageBinder
    {
        string GetText(string entryKey);
    }

    /// <summary>
    /// Binds a language binder (the value) and a key (the parameter) to the text.
    /// </summary>
    public class MvxLanguageConverter : MvxValueConverter
    {
        public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var binder = value as IMvxLanguageBinder;
            return binder == null ? value : binder.GetText(parameter as string);
        }
    }
}
