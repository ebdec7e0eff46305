/*
 * Shows the custom environment settings form bound to CustomEnvironmentSettingsViewModel. It puts
 * one action item in the toolbar, and tapping that item runs the view model's SaveCommand.
 */
using System;
using Android.OS;
using Android.Runtime;
using Android.Views;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Droid.BindingContext;
using MvvmCross.Droid.Shared.Attributes;
using SolnoLor.Business.Droid.Views.Base;
using SolnoLor.Common;
using SolnoLor.Common.ViewModels;
using Android.Widget;
using SolnoLor.Common.CustomPlugins;
using SolnoLor.Entities.Extensions;

namespace SolnoLor.Business.Droid.Views.Authorization
{
    [MvxFragment(typeof(UnauthorizedHostViewModel), Resource.Id.content_frame, false, ViewModelType = typeof (CustomEnvironmentSettingsViewModel), AddToBackStack = true, IsCacheableFragment = true)]
    [Register("solnolor.business.droid.views.authorization.CustomEnviromentSetingsView")]
    public class CustomEnvironmentSettingsView : BusyCapableMvxFragment<CustomEnvironmentSettingsViewModel>, View.IOnClickListener
    {
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);
            // The bound layout is inflated without a parent and returned instead of the base
            // result. AdjustPan pans the window so the focused field stays visible when the
            // keyboard opens. HasOptionsMenu makes Android call OnCreateOptionsMenu.
            var ignore = this.BindingInflate(Resource.Layout.view_customenv_setings, null);
            Activity.Window.SetSoftInputMode(SoftInput.AdjustPan);
            HasOptionsMenu = true;
            return ignore;
        }
        
        public override void OnCreateOptionsMenu(IMenu menu, MenuInflater inflater)
        {
            base.OnCreateOptionsMenu(menu, inflater);
            // The item is added with the Save title but shows a custom action view. That view's
            // text is then replaced with the "next" string resource, so the label the user sees
            // comes from the resource.
            var item = menu.Add(StringResources.Save);
            item.SetActionView(Resource.Layout.view_custom_settings);
            item.SetShowAsAction(ShowAsAction.Always);
            TextView tv = item.ActionView.FindViewById<TextView>(Resource.Id.tv_add);
            tv.Enabled = true;
            tv.SetText(Resource.String.next);
            // The fragment itself handles the tap, and OnClick reacts only to the tv_add id. The
            // check avoids replacing a listener that the text view already has.
            if (!tv.HasOnClickListeners)
            {
                tv.SetOnClickListener(this);
            }
        }
        public void OnClick(View v)
        {
            if (v.Id == Resource.Id.tv_add)
            {
                ViewModel.SaveCommand.Execute(null);
            }
        }
    }
}
