/*
 * MvxListView of service centres whose adapter makes each bound row clickable.
 * ServiceCentersAdapter registers itself as the row's click listener, where OnClick does nothing,
 * and adds a Click handler that logs the event arguments under the adapter's name.
 */
using MvvmCross.Binding.Droid.Views;
using Android.Content;
using Android.Util;
using SolnoLor.Entities.OfflineServices;
using Android.Widget;
using MvvmCross.Binding.Droid.BindingContext;
using Android.Views;
using System;
using SolnoLor.Client.Droid.Views;

namespace SolnoLor.Client.Droid.Extensions
{
    public class ServiceCentersListView : MvxListView
    {
        /// <summary>
        /// The adapter is passed to the base constructor, so the list uses it from creation.
        /// </summary>
        public ServiceCentersListView(Context context, IAttributeSet attrs) : base(context, attrs, new ServiceCentersAdapter(context))
        {
        }
    }

    public class ServiceCentersAdapter : MvxAdapterWithChangedEvent, View.IOnClickListener
    {
        private ServiceListFragment _serviceListFragment;
        private Context _context;

        public void OnClick(View v)
        {
        }

        public ServiceCentersAdapter(Context context) : base(context)
        {
            _context = context;
        }

        protected override View GetBindableView(View convertView, object dataContext, ViewGroup parent, int templateId)
        {
            // The click setup below is applied to every view the base returns, whether newly
            // inflated or reused.
            var view = base.GetBindableView(convertView, dataContext, parent, templateId);

            view.SetOnClickListener(this);
            view.Clickable = true;

            view.Click += (object sender, EventArgs e) =>
            {
                Log.Info(nameof(ServiceCentersAdapter), e.ToString());
            };
            return view;
        }

        private void HandleClick(object sender, EventArgs e)
        {

        }
    }
}
