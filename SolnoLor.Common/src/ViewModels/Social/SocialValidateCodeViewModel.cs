/*
 * Walks the user through confirming a social link by sending a code from inside the channel. The
 * shared SocialContainer raises ChannelTickEvent with a per-channel countdown. Matching ticks mark
 * the data as loaded and drive Seconds, which flips IsActive and with it the page title and the
 * countdown text. While the countdown is active, Discard asks for confirmation and calls
 * DiscardLinkingByChannel; once it reaches zero, Discard simply goes back.
 * CheckSocialHasBeenApproved closes the page only after the user has copied the code and visited
 * the channel page, and the container then reports approval.
 */
namespace SolnoLor.Common.ViewModels.Social
{
    using System.Collections.Generic;
    using System.Threading.Tasks;
    using System.Windows.Input;

    using Acr.UserDialogs;

    using Base;

    using MvvmCross.Core.ViewModels;
    using MvvmCross.Platform;
    using MvvmCross.Plugins.WebBrowser;

    using Plugin.Clipboard;

    using global::SolnoLor.Entities.Extensions;

    using Utilities.TargetPlatform;

    public class SocialValidateCodeViewModel : BusyCapableViewModel
    {
        private string _channel;
        private string _title;
        private string _code;
        private MvxCommand _discardCommand;
        private MvxCommand _copyToClipboardCommand;
        private MvxAsyncCommand _getNewCodeCommand;
        private MvxAsyncCommand _checkSocialHasBeenApprovedCommand;
        private MvxCommand _goToSocialGroupCommand;
        private bool _dataLoaded;
        private global::SolnoLor.Entities.Profile.SocialAddResponse _socialAddResponse;
        private int _seconds;
        /// <summary>
        /// Starts true, so the title reads SocialAdd and Discard asks for confirmation until a tick
        /// of zero arrives.
        /// </summary>
        private bool _isActive = true;
        private readonly SocialContainer _socialContainer;
        /// <summary>
        /// Set when the channel page is opened and cleared by every approval check, so each check
        /// needs a fresh visit.
        /// </summary>
        private bool _fromExternal;
        private bool _codeCopied;
        /// <summary>
        /// Public flag read by the approval check; while true, approval does not navigate back.
        /// </summary>
        public bool GoBackTap;

        public SocialValidateCodeViewModel(SocialContainer socialContainer)
        {
            _socialContainer = socialContainer;
        }

        public void Init(string channel, string title, string code)
        {
            _channel = channel;
            _title = title;
            _code = code;
        }

        /// <summary>
        /// Both the trip out to the channel page and a copy of the current code are required before
        /// the container is asked. _fromExternal is reset whether or not the check ran.
        /// </summary>
        public async Task CheckSocialHasBeenApproved()
        {
            if (_fromExternal && _codeCopied)
            {
                if (await _socialContainer.CheckSocialHasBeenApproved(_channel) && !GoBackTap)
                {
                    GoBackCommand.Execute(null);
                }
            }

            _fromExternal = false;
        }

        public override void ViewLoaded()
        {
            base.ViewLoaded();
            // Subscribes only while the view exists; ViewDestroy removes the handler so ticks stop
            // reaching a destroyed page.
            _socialContainer.ChannelTickEvent += SocialContainerOnChannelTickEvent;
        }

        public override void ViewDestroy()
        {
            base.ViewDestroy();
            _socialContainer.ChannelTickEvent -= SocialContainerOnChannelTickEvent;
        }

        public override string PageTitle => _isActive ? StringResources.SocialAdd : StringResources.SocialApprove;
        /// <summary>
        /// Uses ?. so a null container gives a null URL instead of throwing;
        /// DoGoToSocialGroupCommand calls the container directly.
        /// </summary>
        public string UrlChannel => _socialContainer?.GetSocialUrlByChannel(_channel);

        public string Code
        {
            get { return _code; }
            set
            {
                _code = value;
                RaisePropertyChanged(() => Code);
            }
        }

        public string Title => _title;
        public string Channel => _channel;

        public bool DataLoaded
        {
            get { return _dataLoaded; }
            set
            {
                if (_dataLoaded != value)
                {
                    _dataLoaded = value;
                    RaisePropertyChanged(() => DataLoaded);
                }
            }
        }

        public bool IsActive
        {
            get { return _isActive; }
            set
            {
                if (_isActive != value)
                {
                    _isActive = value;
                    RaisePropertyChanged(() => IsActive);
                    RaisePropertyChanged(() => PageTitle);
                }
            }
        }

        public ICommand DiscardCommand
        {
            get
            {
                _discardCommand = _discardCommand ?? new MvxCommand(DoDiscardCommand);
                return _discardCommand;
            }
        }

        public ICommand GetNewCodeCommand
        {
            get
            {
                _getNewCodeCommand = _getNewCodeCommand ?? new MvxAsyncCommand(DoGetNewCodeCommand);
                return _getNewCodeCommand;
            }
        }

        public ICommand GoToSocialGroupCommand
        {
            get
            {
                _goToSocialGroupCommand = _goToSocialGroupCommand ?? new MvxCommand(DoGoToSocialGroupCommand);
                return _goToSocialGroupCommand;
            }
        }

        public ICommand CopyToClipboardCommand
        {
            get
            {
                _copyToClipboardCommand = _copyToClipboardCommand ?? new MvxCommand(DoCopyToClipboardCommand);
                return _copyToClipboardCommand;
            }
        }

        /// <summary>
        /// Formats the remaining seconds into SocialCountDownText; it is refreshed each time
        /// Seconds is set.
        /// </summary>
        public string CountdownText => string.Format(StringResources.SocialCountDownText, Seconds);


        /// <summary>
        /// The channel must be one of the dictionary's keys "vk", "ok" or "vb"; any other key
        /// throws KeyNotFoundException on read.
        /// </summary>
        public string SendCodeText => _secondStepByChannelDictionary[_channel];

        private readonly Dictionary<string, string> _secondStepByChannelDictionary = new Dictionary<string, string>
                                                                   {
                                                                       { "vk", StringResources.SendVkCode },
                                                                       { "ok", StringResources.SendOkCode },
                                                                       { "vb", StringResources.SendViberCode }
                                                                   };

        /// <summary>
        /// Each set also recomputes IsActive. For example, ticks of 2, 1, 0 keep IsActive true
        /// until the 0, which switches PageTitle to SocialApprove and makes Discard go straight
        /// back.
        /// </summary>
        private int Seconds
        {
            get { return _seconds; }
            set
            {
                _seconds = value;
                IsActive = _seconds != 0;
                RaisePropertyChanged(() => CountdownText);
            }
        }

        /// <summary>
        /// Header text for the discard dialog; for "ok" and "vb" a fixed word is placed before the
        /// name, while "vk" uses the plain name.
        /// </summary>
        private readonly Dictionary<string, string> _discardDialogHeaderByChannelDictionary =
            new Dictionary<string, string>
                {
                    { "vk", StringResources.VKontakte },
                    { "ok", $"в {StringResources.Odnoklassniki}" },
                    { "vb", $"в {StringResources.Viber}" }
                };


        /// <summary>
        /// Body text for the discard dialog uses the bare channel name for every key.
        /// </summary>
        private readonly Dictionary<string, string> _discardDialogBodyByChannelDictionary =
            new Dictionary<string, string>
                {
                    { "vk", StringResources.VKontakte },
                    { "ok", StringResources.Odnoklassniki },
                    { "vb", StringResources.Viber }
                };

        private void SocialContainerOnChannelTickEvent(object sender, ChannelTickEventArgs e)
        {
            // The container is shared, so ticks for other channels are ignored.
            if (e.Channel == _channel)
            {
                DataLoaded = true;
                Seconds = e.Tick;
            }
        }

        private void DoDiscardCommand()
        {
            // While the countdown runs, the link is still pending and discarding needs
            // confirmation; afterwards the page just closes.
            if (IsActive)
            {
                var userDialogs = Mvx.Resolve<IUserDialogs>();
                userDialogs.Confirm(new ConfirmConfig
                                        {
                                            Title = string.Format(StringResources.DiscardLinkHeader, _discardDialogHeaderByChannelDictionary[_channel]),
                                            Message = string.Format(StringResources.DiscardLinkBody, _discardDialogBodyByChannelDictionary[_channel]),
                                            OkText = StringResources.Yes,
                                            CancelText = StringResources.Cancel,
                                            OnAction = OnAction
                                        });
            }
            else
            {
                GoBackCommand.Execute(null);
            }
        }

        private async void OnAction(bool discardConfirmed)
        {
            // Because of the short-circuit, the container is called only when the user confirmed.
            // If the discard fails, the page stays open.
            if (discardConfirmed && await _socialContainer.DiscardLinkingByChannel(_channel))
            {
                GoBackCommand.Execute(null);
            }
        }


        private async Task DoGetNewCodeCommand()
        {
            var newCode = await _socialContainer.AddSocial(_channel);
            if (!string.IsNullOrEmpty(newCode))
            {
                Code = newCode;
                // A new code has to be copied again before the approval check counts.
                _codeCopied = false;
            }
        }

        private void DoGoToSocialGroupCommand()
        {
            var socialUrl = _socialContainer.GetSocialUrlByChannel(_channel);
            // When the container has no URL that passes HasValue, nothing happens and no flags are
            // set.
            if (socialUrl.HasValue())
            {
                _fromExternal = true;
                // Marks the return for CheckSocialHasBeenApproved and sets the container's
                // ShouldUpdate.
                _socialContainer.ShouldUpdate = true;
                // The browser is opened here only when the platform is Platform.Idiom; on other
                // platforms the flags are still set.
                if (Mvx.Resolve<ITargetPlatform>().Platform == Platform.Idiom)
                {
                    Mvx.Resolve<IMvxWebBrowserTask>().ShowWebPage(socialUrl);
                }
            }
        }

        private void DoCopyToClipboardCommand()
        {
            CrossClipboard.Current.SetText(Code);
            // This is the second condition CheckSocialHasBeenApproved needs, next to
            // _fromExternal.
            _codeCopied = true;
            // Confirms the copy with a fixed alert; the texts are literals, not StringResources.
            Mvx.Resolve<IUserDialogs>().Alert("Код скопирован", null, "Готово");
        }
    }
}
