using SolnoLor.Common.Helpers;

namespace SolnoLor.Common.ViewModels
{
    public enum ViewModelMarker
    {
        Geps
    }

    /// <summary>
    /// Tells the screens that show a kind of data that it changed, so they load it again.
    /// </summary>
    public static class ViewModelContentHelper
    {
        public static void NotifyViewModelsToUpdateData(ViewModelMarker marker)
        {
            switch (marker)
            {
                case ViewModelMarker.Geps:
                    // Mail messages are listed in the feed.
                    Settings.NeedFeedUpdate = true;
                    break;
            }
        }
    }
}
