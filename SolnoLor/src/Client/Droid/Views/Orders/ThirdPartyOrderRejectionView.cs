/*
 * Builds an order withdrawal screen whose description is the view model's HTML InfoText, with its
 * last twelve characters colored and underlined and an icon appended after them. A checkbox writes
 * its state into the view model's IsServiceBlocked. A custom action-bar item runs ReadyCommand
 * when tapped. The description is rebuilt when the view model raises a change for InfoTextDroid.
 */
using System.ComponentModel;
using Android.App;
using Android.Graphics;
using Android.OS;
using Android.Support.V7.Widget;
using Android.Text;
using Android.Text.Method;
using Android.Text.Style;
using Android.Views;
using Android.Widget;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Droid.Shared.Attributes;
using Net.Braremex.Htmlspanner;
using SolnoLor.Client.Droid.Views.Base;
using SolnoLor.Common;
using SolnoLor.Common.ViewModels;
using SolnoLor.Common.ViewModels.Orders;

namespace SolnoLor.Client.Droid.Views.Orders
{
    [MvxFragment(typeof(RootViewModel), Resource.Id.content_frame, false, ViewModelType = typeof(ThirdPartyOrderRejectionViewModel), AddToBackStack = true, IsCacheableFragment = true)]
    public class ThirdPartyOrderRejectionView : BusyCapableMvxFragment<ThirdPartyOrderRejectionViewModel>, View.IOnClickListener, CompoundButton.IOnCheckedChangeListener
    {
        #region Controls

        TextView _saveText;
        TextView _descText;
        AppCompatCheckBox _checkReject;

        #endregion


        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            View view = base.OnCreateView(inflater, container, savedInstanceState);

            view = this.BindingInflate(Resource.Layout.order_withdrawal_view, null);

            _descText = view.FindViewById<TextView>(Resource.Id.stub_order_withdrawal_desc);
            _checkReject = view.FindViewById<AppCompatCheckBox>(Resource.Id.checkBox_reject);
            _checkReject.SetOnCheckedChangeListener(this);
            AddLinkSymbol();

            HasOptionsMenu = true;
            // Rebuilds the description on later changes, since AddLinkSymbol above only uses the
            // text available at creation.
            ViewModel.PropertyChanged += OnViewModelPropertyChanged;

            return view;
        }

        void OnViewModelPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Reacts to the InfoTextDroid notification, but the rebuild reads InfoText.
            if (e.PropertyName == nameof(ViewModel.InfoTextDroid))
                AddLinkSymbol();
        }

        public void OnCheckedChanged(CompoundButton buttonView, bool isChecked)
        {
            // Ignored while no view model is attached.
            if (ViewModel != null)
                ViewModel.IsServiceBlocked = isChecked;
        }

        void AddLinkSymbol()
        {
            if (!string.IsNullOrWhiteSpace(ViewModel.InfoText))
            {
                var htmlHandler = new HtmlSpanner();
                // The appended " #" gives a trailing character that the image span below draws
                // over, with a space before it.
                var builder = htmlHandler.FromHtml(ViewModel.InfoText + " #");

                // With rendered text of length 20, the builder has length 22. The color and
                // underline cover indices 8 to 20, the text's last 12 characters, and the image
                // covers index 21, the "#".
                builder.SetSpan(new ForegroundColorSpan(Color.ParseColor("#0065b1")), builder.Length() - 14, builder.Length() - 2, SpanTypes.InclusiveInclusive);
                builder.SetSpan(new ImageSpan(ParentActivity, Resource.Drawable.reject_link_ico, SpanAlign.Baseline), builder.Length() - 1, builder.Length(), SpanTypes.InclusiveInclusive);
                builder.SetSpan(new UnderlineSpan(), builder.Length() - 14, builder.Length() - 2, SpanTypes.InclusiveInclusive);

                // Link movement lets any link spans produced from the HTML receive taps.
                _descText.MovementMethod = LinkMovementMethod.Instance;
                _descText.TextFormatted = builder;
            }
        }

        public override void OnCreateOptionsMenu(IMenu menu, MenuInflater inflater)
        {
            base.OnCreateOptionsMenu(menu, inflater);
            // The item is titled Save, but its custom action view shows the back string and is
            // always placed in the action bar.
            IMenuItem save = menu.Add(StringResources.Save);
            save.SetActionView(Resource.Layout.options_persik);
            save.SetShowAsAction(ShowAsAction.Always);
            _saveText = save.ActionView.FindViewById<TextView>(Resource.Id.persik_text);
            _saveText.SetText(Resource.String.back);
            // A click listener is registered only when the action view has none yet.
            if (!_saveText.HasOnClickListeners)
                _saveText.SetOnClickListener(this);
        }

        public void OnClick(View v)
        {
            // Only taps on the action-bar text run ReadyCommand.
            if (_saveText == v)
                ViewModel.ReadyCommand.Execute(null);
        }
    }
}
