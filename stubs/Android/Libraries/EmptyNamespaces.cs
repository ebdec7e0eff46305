// Stand-in for binding libraries absent from the sources (HtmlSpanner, Entry, SwipeDismiss, SwipeOut, Masquarade root, Splat): only their namespaces, which the code imports and never uses.
namespace HtmlSpannerBindingLib
{
    internal class HtmlSpannerBindingLibNamespace
    {
    }
}

namespace HtmlSpannerBindingLib.Mvx
{
    internal class HtmlSpannerBindingLibMvxNamespace
    {
    }
}

namespace HtmlSpannerBindingLibrary
{
    internal class HtmlSpannerBindingLibraryNamespace
    {
    }
}

namespace EntryBindingLib
{
    internal class EntryBindingLibNamespace
    {
    }
}

namespace SwipeDismissBindingLibrary
{
    internal class SwipeDismissBindingLibraryNamespace
    {
    }
}

namespace SwipeOut.EmeraldTwilight
{
    internal class SwipeOutEmeraldTwilightNamespace
    {
    }
}

namespace Masquarade
{
    internal class MasquaradeNamespace
    {
    }
}

namespace Splat
{
    internal class SplatNamespace
    {
    }
}
