using System;
using System.Windows.Input;
using Acr.UserDialogs;
using MvvmCross.Core.ViewModels;
using MvvmCross.Platform;
using SolnoLor.Common.CustomPlugins;
using SolnoLor.Common.ViewModels.Base;
using SolnoLor.ContentProviders;
using SolnoLor.ContentProviders.Face;
using SolnoLor.Entities.Base;
using SolnoLor.Entities.Feed;
using SolnoLor.SAL.Security;
using SolnoLor.Utilities.Interfaces;
using SolnoLor.Utilities.TargetPlatform;

namespace SolnoLor.Common.ViewModels.Common
{
    public class MenuViewModel : MvxNotifyPropertyChanged
    {
        public MenuViewModel()
        {
            ShouldAlwaysRaiseInpcOnUserInterfaceThread(true);

            _badgeContainer = Mvx.Resolve<BadgeContainer>();
            if (_badgeContainer != null)
            {
                _badgeContainer.BadgeUpdated += OnBadgeUpdated;
            }
        }

        private void OnBadgeUpdated(Section arg1, int? arg2)
        {
            if (Section == arg1)
            {
                NotificationCountInt = arg2;
            }
        }

        private Section _section;
        private Platform? _targetPlatform;
        private BadgeContainer _badgeContainer;
        private int _id;

        public int Id
        {
            get { return _id; }
            set
            {
                _id = value;
                RaisePropertyChanged(() => Id);
            }
        }

        public Section Section
        {
            get { return _section; }
            set
            {
                _section = value;
                Id = (int)_section;
                RaisePropertyChanged(() => Section);
            }
        }

        public string Title
        {
            get { return _title; }
            set
            {
                _title = value;
                RaisePropertyChanged(() => Title);
            }
        }

        private int? _notificationCountInt = null;

        public int? NotificationCountInt
        {
            get { return _notificationCountInt; }
            set
            {
                _notificationCountInt = value;
                //raise string changed
                RaisePropertyChanged(() => NotificationCount);
            }
        }

        public string NotificationCount
        {
            get
            {
                if (!NotificationCountInt.HasValue || NotificationCountInt.Value == 0)
                {
                    return null;
                }

                if (NotificationCountInt.Value < 100)
                {
                    return NotificationCountInt.ToString();
                }

                return "99+";
            }
        }

        public Platform? TargetPlatform
        {
            get { return _targetPlatform; }
            set
            {
                _targetPlatform = value;
                RaisePropertyChanged(() => TargetPlatform);
            }
        }

        private bool _isSelected = false;

        public bool IsSelected
        {
            get { return _isSelected; }
            set
            {
                if (_isSelected != value)
                {
                    _isSelected = value;
                    RaisePropertyChanged(() => IsSelected);
                }
            }
        }

        public ICommand ItemSelectedCommand { get; set; }
        public ICommand BadgeSelectedCommand { get; set; }
        private string _title;

        public BusyCapableViewModel ViewModel { get; set; }

        public Type ViewModelType { get; set; }
    }
}
