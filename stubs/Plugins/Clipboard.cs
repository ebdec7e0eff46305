// Stand-in for Plugin.Clipboard (small replacement): an in-memory clipboard.
using Plugin.Clipboard.Abstractions;

namespace Plugin.Clipboard.Abstractions
{
    public interface IClipboard
    {
        void SetText(string text);

        string GetText();
    }
}

namespace Plugin.Clipboard
{
    public static class CrossClipboard
    {
        public static IClipboard Current { get; set; } = new ClipboardInMemory();
    }

    /// <summary>
    /// Keeps the text only in this object, while the plugin reads and writes the device clipboard.
    /// </summary>
    public class ClipboardInMemory : IClipboard
    {
        private string _text;

        public void SetText(string text)
        {
            _text = text;
        }

        public string GetText()
        {
            return _text;
        }
    }
}
