// Stand-in for MvvmCross (working replacement): namespaces the callers import and use nothing from.
namespace MvvmCross.Droid.Support.V7.AppCompat.EventSource
{
    public static class MvxEventSourceNamespace
    {
    }
}

namespace MvvmCross.Droid.Views.ViewPresenters
{
    public static class MvxViewPresentersNamespace
    {
    }
}

namespace MvvmCross.Droid.Support.Fragment
{
    public static class MvxSupportFragmentNamespace
    {
    }
}

namespace MvvmCross.Binding.Attributes
{
    public static class MvxBindingAttributesNamespace
    {
    }
}

namespace MvvmCross.Binding.Extensions
{
    public static class MvxBindingExtensionsNamespace
    {
    }
}
