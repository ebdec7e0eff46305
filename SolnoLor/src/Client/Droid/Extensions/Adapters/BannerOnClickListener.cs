using System.Windows.Input;
using Android.Content;
using Android.Views;
using MvvmCross.Platform;
using SolnoLor.Common.ViewModels.Banners;
using SolnoLor.Entities.Banners;

namespace SolnoLor.Client.Droid.Extensions.Adapters
{
    /// <summary>
    /// Click on a banner card, its close button or its action text. With a command the command
    /// runs with the banner; without one (the action text) a subscribable banner not yet subscribed
    /// is subscribed, any other banner is selected.
    /// </summary>
    public class BannerOnClickListener : Java.Lang.Object, View.IOnClickListener
    {
        private readonly Banner _banner;
        private readonly ICommand _command;
        private readonly Context _context;
        private readonly bool _isClose;

        public BannerOnClickListener(Banner banner, ICommand command, Context context, bool isClose)
        {
            _banner = banner;
            _command = command;
            _context = context;
            _isClose = isClose;
        }

        public BannerOnClickListener(Banner banner, Context context, bool isClose)
            : this(banner, null, context, isClose)
        {
        }

        public void OnClick(View v)
        {
            var command = _command;
            if (command == null)
            {
                var container = Mvx.Resolve<BannersContainer>();
                command = !_isClose && _banner.CanSubscribe && !_banner.IsSubscribed
                    ? container.BannerSubscribeCommand
                    : _isClose ? container.BannersCloseCommand : container.BannerSelectCommand;
            }
            if (command.CanExecute(_banner))
            {
                command.Execute(_banner);
            }
        }
    }
}
