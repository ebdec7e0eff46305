/*
 * Shows the ip registration form with inn and ogrnip inputs, each with an error label under it.
 * The fields are bound from the layout, and copy, cut and paste are blocked on both inputs. The
 * fragment listens to the view model's property changes so that each error label is shown only
 * while its message has text.
 */
using System;
using CheeseBind;
using Android.OS;
using Android.Views;
using Android.Widget;
using Android.Support.Design.Widget;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Droid.BindingContext;
using MvvmCross.Droid.Shared.Attributes;
using SolnoLor.Business.Droid.Views.Base;
using SolnoLor.Common.Extensions;
using SolnoLor.Common.ViewModels;
using SolnoLor.Common.Business.ViewModels.Tutorial.StartWork.RegistrationIP;

namespace SolnoLor.Business.Droid.Views.Tutorial.StartWork.RegistrationIP
{
    [MvxFragment(typeof(UnauthorizedHostViewModel), Resource.Id.content_frame, false, ViewModelType = typeof(RegistrationIpViewModel), AddToBackStack = true, IsCacheableFragment = true)]
    [Android.Runtime.Register("solnolor.business.droid.views.tutorial.startWork.registrationIP.RegistrationIpView")]
    public class RegistrationIpView : BusyCapableMvxFragment<RegistrationIpViewModel>
    {
        [BindView(Resource.Id.inn_error)]
        private TextView tv_inn_error;

        [BindView(Resource.Id.ogrnip_error)]
        private TextView tv_ogrnip_error;

        [BindView(Resource.Id.input_inn)]
        private TextInputEditText et_inn;
        [BindView(Resource.Id.input_ogrnip)]
        private TextInputEditText et_ogrnip;
       

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
              base.OnCreateView(inflater, container, savedInstanceState);

            var ignore = this.BindingInflate(Resource.Layout.RegistrationIpView, null);
            Cheeseknife.Bind(this, ignore);

            // The casts to TextView reach the selection settings. The callback together with
            // SetTextIsSelectable(false) stops the user from selecting text in the fields to copy
            // it or paste over it.
            ViewModel.PropertyChanged += OnPropertyChanged;
              ((TextView)et_inn).CustomSelectionActionModeCallback = new CopyPasteDisabler();
              ((TextView)et_ogrnip).CustomSelectionActionModeCallback = new CopyPasteDisabler();

              ((TextView)et_inn).SetTextIsSelectable(false);
              ((TextView)et_ogrnip).SetTextIsSelectable(false);
              
            return ignore;
        }

        void OnPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
              // Only InnErrorMessage and OgrnipErrorMessage changes are acted on; every other
              // property name falls through the switch.
              switch (e.PropertyName)
            {
                case nameof(ViewModel.InnErrorMessage):
                    // When IsNullOrEmpty reports the message empty, the label is set to Gone and
                    // takes no space. Any message text makes it Visible.
                    tv_inn_error.Visibility = ViewModel.InnErrorMessage.IsNullOrEmpty() ? ViewStates.Gone : ViewStates.Visible;
                    break;
                case nameof(ViewModel.OgrnipErrorMessage):
                    tv_ogrnip_error.Visibility = ViewModel.OgrnipErrorMessage.IsNullOrEmpty() ? ViewStates.Gone : ViewStates.Visible;
                    break;
            }
        }


        /// <summary>
        /// An action mode callback that refuses to start: OnCreateActionMode returns false, which
        /// Android treats as cancelling the mode, so the cut, copy and paste bar does not appear.
        /// It derives from Java.Lang.Object so that it can implement the Java callback interface.
        /// </summary>
        class CopyPasteDisabler : Java.Lang.Object, ActionMode.ICallback
       {
            public bool OnActionItemClicked(ActionMode mode, IMenuItem item)
            {
                return false;
            }

            public bool OnCreateActionMode(ActionMode mode, IMenu menu)
            {
                return false;
            }

            public void OnDestroyActionMode(ActionMode mode)
            {
            }

            public bool OnPrepareActionMode(ActionMode mode, IMenu menu)
            {
                return false;
            }
        }

    }
}
