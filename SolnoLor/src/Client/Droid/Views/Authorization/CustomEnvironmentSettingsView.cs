/*
 * A fragment hosted in the unauthorized host's content frame lets the user edit custom environment
 * settings, bound to CustomEnvironmentSettingsViewModel through MvvmCross. It inflates its bound
 * layout, adds a Save action to the toolbar, and routes taps on that action to the view model's
 * SaveCommand. The fragment is its own click listener, so OnClick is the single entry point for
 * the toolbar button.
 */
using Android.App;
using Android.OS;
using Android.Runtime;
using Android.Support.V4.App;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using CheeseBind;
using MvvmCross.Droid.Shared.Attributes;
using MvvmCross.Binding.Droid.BindingContext;
using MvvmCross.Core.ViewModels;
using MvvmCross.Droid.Support.V7.RecyclerView;
using SolnoLor.Client.Droid.Navigation;
using SolnoLor.Client.Droid.Views.Base;
using SolnoLor.Common;
using SolnoLor.Common.ViewModels;
using SolnoLor.Common.ViewModels.Entities;
using SolnoLor.Entities;
using Android.Graphics;

namespace SolnoLor.Client.Droid.Views.Authorization
{
    [MvxFragment(typeof(UnauthorizedHostViewModel), Resource.Id.content_frame, addToBackStack: true, isCacheableFragment: true, ViewModelType = typeof(CustomEnvironmentSettingsViewModel))]
    [Register("solnolor.client.droid.views.authorization.CustomEnviromentSetingsView")]
    public class CustomEnvironmentSettingsView : BusyCapableMvxFragment<CustomEnvironmentSettingsViewModel>, View.IOnClickListener
    {
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);
            // BindingInflate with a null parent builds the layout with its MvvmCross bindings tied
            // to this fragment's view model.
            var view = this.BindingInflate(Resource.Layout.custom_env_settings_fragment, null);

            // AdjustResize is set on the host activity's window and is not reset when this
            // fragment goes away.
            Activity.Window.SetSoftInputMode(SoftInput.AdjustResize);
            HasOptionsMenu = true; //To allow fragment support Toolbar menu item handling

            return view;
        }

        public override void OnCreateOptionsMenu(IMenu menu, MenuInflater inflater)
        {
            base.OnCreateOptionsMenu(menu, inflater);

            var actionItemSave = menu.Add(StringResources.Save);
            actionItemSave.SetActionView(Resource.Layout.toolbar_action_item);
            actionItemSave.SetShowAsAction(ShowAsAction.Always);

            // The text view inside the action view is the real tap target, and its id is what
            // OnClick matches.
            var saveButton = actionItemSave.ActionView.FindViewById<TextView>(Resource.Id.toolbar_action_item_text);
            saveButton.Enabled = true;
            saveButton.SetText(Resource.String.menu_save);
            if (!saveButton.HasOnClickListeners)
            {
                saveButton.SetOnClickListener(this);
            }
        }

        public void OnClick(View v)
        {
            switch (v.Id)
            {
                // Only the save item's id is handled; clicks from any other view are ignored.
                case Resource.Id.toolbar_action_item_text:
                    ViewModel.SaveCommand.Execute(null);
                    break;
            }

        }
    }
}
