/*
 * Shows the code-validation step for a social group in RootViewModel's content frame. Tapping the
 * short-URL text opens the view model's UrlChannel through an app chooser. Each time the fragment
 * resumes, it asks the view model to check whether the social link has been approved. A
 * PropertyChanged subscription, added when the view model is set and removed in OnDestroy, reacts
 * to PageTitle changes by calling PrepareTitle.
 */
using System;
using System.ComponentModel;

using Android.Content;
using Android.Content.PM;
using Android.Net;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using CheeseBind;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Droid.BindingContext;
using MvvmCross.Droid.Shared.Attributes;
using SolnoLor.Client.Droid.Views.Base;
using SolnoLor.Common;
using SolnoLor.Common.Services;
using SolnoLor.Common.ViewModels;
using SolnoLor.Common.ViewModels.Social;
using SolnoLor.Utilities;

namespace SolnoLor.Client.Droid.Views.Social
{
    [MvxFragment(typeof(RootViewModel), Resource.Id.content_frame, AddToBackStack = true, ViewModelType = typeof(SocialValidateCodeViewModel), IsCacheableFragment=true)]
    [Register("solnolor.client.droid.views.social.socialvalidatecodeview")]
    public class SocialValidateCodeView : BusyCapableMvxFragment<SocialValidateCodeViewModel>
    {
        
        [BindView(Resource.Id.fragment_validate_social_code_text_view)]
        private TextView CodeTextView;

        [BindView(Resource.Id.fragment_validate_social_short_url)]
        private TextView SocialGroupText;

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = base.OnCreateView(inflater, container, savedInstanceState);
            
            view = this.BindingInflate(Resource.Layout.fragment_social_validate_code, null);
            
            Cheeseknife.Bind(this, view);

            // This click handler is removed again in OnDestroy, not in OnDestroyView.
            SocialGroupText.Click += OpenChooser;

            return view;
        }

        public override void OnViewModelSet()
        {
            base.OnViewModelSet();

            ViewModel.PropertyChanged += ViewModelOnPropertyChanged;
        }

        public void OpenChooser(object sender, EventArgs e)
        {
            string url = ViewModel.UrlChannel;

            // The intent carries GrantReadUriPermission, NewTask and the parsed channel URL. It is
            // wrapped in a system chooser, and the chooser intent is the one that gets started.
            var intent = new Intent(Intent.ActionView);
            intent.SetFlags(ActivityFlags.GrantReadUriPermission);

            Intent chooserIntent = Intent.CreateChooser(intent, "Выберите приложение");
            intent.SetData(Android.Net.Uri.Parse(url));
            intent.AddFlags(ActivityFlags.NewTask);
            Context.StartActivity(chooserIntent);
        }

        public override void OnDestroy()
        {
            base.OnDestroy();
            SocialGroupText.Click -= OpenChooser;
            ViewModel.PropertyChanged -= ViewModelOnPropertyChanged;
        }

        private void ViewModelOnPropertyChanged(object sender,
                                                PropertyChangedEventArgs e)
        {
            // Only PageTitle changes are handled, by calling PrepareTitle.
            if (e.PropertyName.Equals(nameof(ViewModel.PageTitle)))
            {
                PrepareTitle();
            }
        }

        public override void OnResume()
        {
            base.OnResume();
            // Runs on every resume, including when the user comes back after the app picked in the
            // chooser. The null-conditional skips the check when no view model is set yet.
            ViewModel?.CheckSocialHasBeenApproved();
        }
    }
}
