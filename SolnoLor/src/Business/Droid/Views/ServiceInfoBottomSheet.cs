/*
 * Shows a service center's name, address and opening hours in a dialog pinned to the bottom of the
 * screen. Its button reports back through OnShowDialog and closes the dialog. Instances come only
 * from ServiceCenterInfoBuilder, whose Build copies the builder's two handlers onto the new dialog
 * and returns null when no service center was given.
 */
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Support.V7.App;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using SolnoLor.Business.Droid.Extensions;
using SolnoLor.Business.Droid.Views.Base;
using SolnoLor.Common;
using SolnoLor.Common.Business;
using SolnoLor.Common.ViewModels;
using SolnoLor.Entities.Map;
using System;
using System.Timers;
using Debug = System.Diagnostics.Debug;

namespace SolnoLor.Business.Droid.Views
{
    sealed class ServiceInfoBottomSheet : Dialog, View.IOnClickListener
    {
        private ServiceCenter _sc = null;

        public static ServiceCenterInfoBuilder Builder(Context context)
        {
            return new ServiceCenterInfoBuilder(context);
        }

        /// <summary>
        /// This constructor is private. It sets the dialog animation and requests the no-title
        /// feature before OnCreate installs the content view, because window features must be
        /// requested before content is added.
        /// </summary>
        ServiceInfoBottomSheet(Context context, ServiceCenter sc) : base(context, Resource.Style.DialogStyle)
        {
            _sc = sc;
            Window.Attributes.WindowAnimations = Resource.Style.DialogAnimation;
            RequestWindowFeature((int)WindowFeatures.NoTitle);
        }

        protected override void OnCreate(Android.OS.Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.ServiceCenterInfoBottomSheet);
            var param = Window.Attributes;
            param.HorizontalMargin = 0;
            param.VerticalMargin = 0;
            param.Gravity = GravityFlags.Bottom | GravityFlags.CenterHorizontal;
            // Assigning Flags replaces any flags already on the window with LayoutInScreen alone.
            param.Flags = WindowManagerFlags.LayoutInScreen;
            Window.Attributes = param;
            Window.SetLayout(WindowManagerLayoutParams.WrapContent, WindowManagerLayoutParams.WrapContent);

            var textName = FindViewById<TextView>(Resource.Id.serviceCenterNameTextView);
            var textAddress = FindViewById<TextView>(Resource.Id.serviceCenterAddressTextView);
            var textTime = FindViewById<TextView>(Resource.Id.serviceCenterTimeTextView);
            var textDistance = FindViewById<TextView>(Resource.Id.serviceCenterDistanceTextView);

            textName.Text = _sc.Name;
            // The address joins ZipCode, AddressStr and House with commas; for example, zip
            // 101000, street Main St and house 5 give "101000, Main St, 5".
            textAddress.Text = $"{_sc.Address.ZipCode}, {_sc.Address.AddressStr}, {_sc.Address.House}";
            textTime.Text = _sc.OperationTime;

            var buttonToOrder = FindViewById<Button>(Resource.Id.toOrderServiceCenterButton);
            buttonToOrder.SetOnClickListener(this);
        }

        public class ServiceCenterInfoBuilder
        {
            Context _context;
            public ServiceCenterInfoBuilder(Context context)
            {
                _context = context;
            }
            /// <summary>
            /// Required: Build returns null while this is null.
            /// </summary>
            public ServiceCenter SeviceCenterInfo { get; set; }
            public EventHandler<bool> OnShowDialog { get; set; }
            public EventHandler ShowEvent { get; set; }
            /// <summary>
            /// Create instance of ServiceInfoBottomSheet
            /// </summary>
            /// <returns>Instance of ServiceInfoBottomSheet or null if Content null</returns>
            public ServiceInfoBottomSheet Build()
            {
                if (SeviceCenterInfo != null)
                {
                    var dialog = new ServiceInfoBottomSheet(_context, SeviceCenterInfo);
                    // Handlers are copied at build time, so changing the builder's properties
                    // afterwards does not affect a dialog already built.
                    dialog.OnShowDialog += OnShowDialog;
                    dialog.ShowEvent += ShowEvent;
                    return dialog;
                }
                return null;
            }
        }

        public event EventHandler<bool> OnShowDialog;
        public void OnClick(View v)
        {
            // OnShowDialog is raised without a null check, so a handler must be set on the builder
            // before Build. The flag is true whenever a service center is held, which Build
            // guarantees.
            OnShowDialog(this, _sc != null);
            Dismiss();
        }
    }
}
