/*
 * Routes MvvmCross navigation either to a fragment inside the current top activity or to a new
 * activity, depending on whether the view model is registered as a fragment in the given
 * assemblies. Show and Close pick the path. When the top activity is not the fragment's host,
 * ShowFragment starts that host activity and passes the fragment request serialized in the intent.
 * ChangePresentation handles two hints by popping entries off the support fragment back stack.
 * Session state on Session.Instance decides the intent flags in the PIN refresh case.
 */
using Android.Content;
using Android.OS;
using Android.Support.V4.App;
using Android.Support.V7.App;
using Android.Util;
using MvvmCross.Core.ViewModels;
using MvvmCross.Droid.Shared.Attributes;
using MvvmCross.Droid.Shared.Presenter;
using MvvmCross.Droid.Views;
using MvvmCross.Platform;
using MvvmCross.Platform.Droid.Platform;
using MvvmCross.Platform.Platform;
using SolnoLor.Client.Droid.Views;
using SolnoLor.Client.Droid.Views.Base;
using SolnoLor.Common.Hints;
using SolnoLor.Common.Navigation;
using SolnoLor.Common.ViewModels;
using SolnoLor.Common.ViewModels.CustomServices;
using SolnoLor.SAL.Security;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace SolnoLor.Client.Droid.Helpers
{
    public class CustomFragmentsPresenter : MvxAndroidViewPresenter
    {

        /// <summary>
        /// The same key is used for the fragment bundle and for the intent extra that carries a
        /// fragment request to its host activity.
        /// </summary>
        public const string ViewModelRequestBundleKey = "__mvxViewModelRequest";
        private readonly FragmentHostRegistrationSettings _fragmentHostRegistrationSettings;
        private readonly Lazy<IMvxNavigationSerializer> _lazyNavigationSerializerFactory;
        IEnumerable<Assembly> _ass;
        /// <summary>
        /// Resolved on first use, so the serializer need not be registered in the IoC container
        /// when the presenter is built.
        /// </summary>
        protected IMvxNavigationSerializer Serializer => _lazyNavigationSerializerFactory.Value;
        public CustomFragmentsPresenter(IEnumerable<Assembly> AndroidViewAssemblies)
        {
            _ass = AndroidViewAssemblies;
            _lazyNavigationSerializerFactory = new Lazy<IMvxNavigationSerializer>(Mvx.Resolve<IMvxNavigationSerializer>);
            _fragmentHostRegistrationSettings = new FragmentHostRegistrationSettings(AndroidViewAssemblies);
        }
        /// <summary>
        /// Переход сразу на нужную страницу минуя стек
        /// </summary>
        public override void ChangePresentation(MvxPresentationHint hint)
        {
            // очистка стека до страницы услуг до подтверждения и выбора города
            if (hint is BackNavigationHint)
            {
                if (MvvmCross.Platform.Mvx.Resolve<IMvxAndroidCurrentTopActivity>().Activity is AppCompatActivity act)
                {
                    try
                    {
                        // Walks from the top entry down, popping each entry whose name equals none
                        // of the hint's view model full names; flag 1 is POP_BACK_STACK_INCLUSIVE,
                        // so the named entry goes too. The first matching entry returns, which
                        // skips base.ChangePresentation. With stack Services, A, B and types
                        // {Services}, B and A are popped and Services stays. A null ViewModelTypes
                        // returns at once.
                        for (int i = act.SupportFragmentManager.BackStackEntryCount - 1; i >= 0; i--)
                        {
                            FragmentManager.IBackStackEntry fragBack = act.SupportFragmentManager.GetBackStackEntryAt(i);
                            if (((BackNavigationHint)hint).ViewModelTypes != null && ((BackNavigationHint)hint).ViewModelTypes.All(x => x.FullName != fragBack.Name))
                                act.SupportFragmentManager.PopBackStackImmediate(fragBack.Name, 1);
                            else
                                return;
                        }
                    }
                    catch (Exception e)
                    {
                        // Failures are only traced, and base.ChangePresentation still runs.
                        Mvx.Trace("Не удалось очистить стек \r\n" + e);
                    }
                }
            }
            // открытие выбранного пункта интернет приемной
            if (hint is OpenMenuItemHint openHint)
            {
                if (MvvmCross.Platform.Mvx.Resolve<IMvxAndroidCurrentTopActivity>().Activity is AppCompatActivity act)
                {
                    try
                    {
                        // The comparison with true also covers null Params; deep-link requests
                        // keep the stack as it is.
                        if(((OpenMenuItemHint)hint).Params?.ContainsKey(NavigationKeys.FROM_DEEPLINK) != true)
                        {
                            // Pops entries above the Services entry and stops there. An entry
                            // already named after the target view model, or a null target type,
                            // returns without showing anything.
                            for (int i = act.SupportFragmentManager.BackStackEntryCount - 1; i >= 0; i--)
                            {
                                FragmentManager.IBackStackEntry fragBack = act.SupportFragmentManager.GetBackStackEntryAt(i);
                                if (fragBack.Name == typeof(ServicesViewModel).FullName)
                                    break;

                                if (((OpenMenuItemHint)hint).ViewModelType != null && ((OpenMenuItemHint)hint).ViewModelType.FullName != fragBack.Name)
                                    act.SupportFragmentManager.PopBackStackImmediate(fragBack.Name, 1);
                                else
                                    return;
                            }
                        }

                        // Reached after the walk stops at Services or runs out of entries.
                        ShowFragment(new MvxViewModelRequest()
                        {
                            ParameterValues = ((OpenMenuItemHint)hint).Params,
                            ViewModelType = ((OpenMenuItemHint)hint).ViewModelType
                        });
                    }
                    catch (Exception e)
                    {
                        Mvx.Trace("Не удалось очистить стек \r\n" + e);
                    }
                }
            }
            // Every hint that does not return early also goes to the base presenter.
            base.ChangePresentation(hint);
        }

        public sealed override async void Show(MvxViewModelRequest request)
        {
            // Only while the current activity is a BusyCapableView does a Debts request get a
            // "ticks" parameter holding the current time; the parameter dictionary is created if
            // it is null.
            if (AppCondition.Instance.CurrentActivity is BusyCapableView)
            {
                var vm = AppCondition.Instance.CurrentActivity;
                if (request.ViewModelType == typeof(DebtsViewModel))
                {
                    if (request.ParameterValues == null)
                        request.ParameterValues = new Dictionary<string, string>();
                    request.ParameterValues.Add(new KeyValuePair<string, string>("ticks", DateTime.Now.Ticks.ToString()));
                }
            }
            // Registered view models go to a fragment, and all others go to an activity.
            if (_fragmentHostRegistrationSettings.IsTypeRegisteredAsFragment(request.ViewModelType))
            {
                ShowFragment(request);
            }
            else
            {
                ShowActivity(request);
            }
        }

        protected virtual void ShowActivity(MvxViewModelRequest request, MvxViewModelRequest fragmentRequest = null)
        {
            bool IsForUserCheck = false;
            if (MvvmCross.Platform.Mvx.Resolve<IMvxAndroidCurrentTopActivity>().Activity is AppCompatActivity act)
            {
                // True only for a UserPincodeViewModel fragment request whose parameters contain
                // IS_REFRESH_CALL. In that case a top RootView is kept; in any other case it is
                // finished before the next activity starts.
                IsForUserCheck = fragmentRequest?.ViewModelType == typeof(UserPincodeViewModel) ? fragmentRequest?.ParameterValues?.ContainsKey(NavigationKeys.IS_REFRESH_CALL) == true ? true : false : false;
                if (act != null && act is RootView && !IsForUserCheck)
                {
                    act.Finish();
                }

            }
            // Without a fragment request, the base presenter builds and starts the intent.
            if (fragmentRequest == null)
                base.Show(request);
            else
                Show(request, fragmentRequest);
        }

        public void Show(MvxViewModelRequest request, MvxViewModelRequest fragmentRequest)
        {
            var intent = CreateIntentForRequest(request);
            bool IsForUserCheck = fragmentRequest?.ViewModelType == typeof(UserPincodeViewModel) ? fragmentRequest?.ParameterValues?.ContainsKey(NavigationKeys.IS_REFRESH_CALL) == true ? true : false : false;
            // With no session id and no pending session clear, a refresh call is downgraded to an
            // ordinary one, and its key is removed before the request is serialized.
            if (string.IsNullOrEmpty(Session.Instance.SessionId) && IsForUserCheck && Session.Instance.NeedClearSession == false)
            {
                IsForUserCheck = false;
                fragmentRequest.ParameterValues.Remove(NavigationKeys.IS_REFRESH_CALL);
            }
            // A pending session clear drops the session id here, before the activity starts.
            if (Session.Instance.NeedClearSession)
            {
                Session.Instance.SessionId = null;

            }
            if (fragmentRequest != null)
            {
                var serializedRequest = MvvmCross.Platform.Mvx.Resolve<IMvxNavigationSerializer>().Serializer.SerializeObject(fragmentRequest);
                intent.PutExtra(ViewModelRequestBundleKey, serializedRequest);
            }

            // SetFlags replaces any flags CreateIntentForRequest put on the intent: NewTask for a
            // refresh call, SingleTop otherwise.
            if (IsForUserCheck)
            {
                intent.SetFlags(ActivityFlags.NewTask);
            }
            else
            {
                intent.SetFlags(ActivityFlags.SingleTop);
            }
            Show(intent);
        }

        protected override void Show(Intent intent)
        {
            // Starts the intent from the top activity; with none, only a warning is traced and
            // nothing opens.
            var currentTopActivity = Activity;
            if (currentTopActivity == null)
            {
                MvxTrace.Warning("Cannot Resolve current top activity");
                return;
            }
            currentTopActivity.StartActivity(intent);
        }

        protected virtual void ShowFragment(MvxViewModelRequest request)
        {
            var bundle = new Bundle();
            var serializedRequest = Serializer.Serializer.SerializeObject(request);
            bundle.PutString(ViewModelRequestBundleKey, serializedRequest);
            try
            {
                // When the top activity is not the host registered for this fragment, the host's
                // view model is shown as an activity with this request attached, and the fragment
                // is not shown here.
                if (!_fragmentHostRegistrationSettings.IsActualHostValid(request.ViewModelType))
                {
                    var defRequest = MvxViewModelRequest.GetDefaultRequest(_fragmentHostRegistrationSettings.GetFragmentHostViewModelType(request.ViewModelType));
                    ShowActivity(defRequest, request);
                    return;
                }
                var attribute = _fragmentHostRegistrationSettings.GetMvxFragmentAttributeAssociatedWithCurrentHost(request.ViewModelType);
                var fragmentType = _fragmentHostRegistrationSettings.GetFragmentTypeAssociatedWith(request.ViewModelType);

                // Showing Services clears the whole back stack first, reading the top activity
                // again on each pass.
                if (request.ViewModelType == typeof(ServicesViewModel))
                {
                    while (MvvmCross.Platform.Mvx.Resolve<IMvxAndroidCurrentTopActivity>().Activity is AppCompatActivity act && act.SupportFragmentManager.BackStackEntryCount > 0)
                    {
                        act.SupportFragmentManager.PopBackStackImmediate();
                    }
                }

                GetActualFragmentHost().Show(request, bundle, fragmentType, attribute);
            }
            catch (Exception ex)
            {
                // Any exception, including the one GetActualFragmentHost throws, is logged by its
                // message alone, and the navigation is dropped.
                Log.Info("CustomPresenter.ShowFragment", ex.Message);
            }
        }

        public sealed override void Close(IMvxViewModel viewModel)
        {

            // Mirrors Show: fragment view models close through the host activity, and all others
            // through the base presenter.
            if (_fragmentHostRegistrationSettings.IsTypeRegisteredAsFragment(viewModel.GetType()))
            {
                CloseFragment(viewModel);
            }
            else
            {
                CloseActivity(viewModel);
            }
        }

        protected virtual void CloseActivity(IMvxViewModel viewModel)
        {
            base.Close(viewModel);
        }

        protected virtual void CloseFragment(IMvxViewModel viewModel)
        {
            GetActualFragmentHost().Close(viewModel);
        }

        /// <summary>
        /// Throws InvalidOperationException when the top activity does not implement
        /// IMvxFragmentHost.
        /// </summary>
        protected IMvxFragmentHost GetActualFragmentHost()
        {
            var currentTopActivity = MvvmCross.Platform.Mvx.Resolve<IMvxAndroidCurrentTopActivity>().Activity;
            if (!(currentTopActivity is IMvxFragmentHost activityHost))
            {
                throw new InvalidOperationException(
                    $"You are trying to close ViewModel associated with Fragment when currently top Activity ({currentTopActivity.GetType()} does not implement IMvxFragmentHost interface!");
            }

            return activityHost;
        }

    }
}
