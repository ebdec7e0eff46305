/*
 * Read-only contract through which callers query two boolean accessibility settings.
 */
namespace SolnoLor.Utilities.Interfaces
{
    public interface IAccessibilityProvider
    {
        bool AccessibilityVoiceApp { get; }
        bool HightContrast { get; }
    }
}
