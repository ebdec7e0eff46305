/*
 * A bottom-anchored dialog listing the offices grouped under one map point. Each office row is
 * tagged with its Oid. Tapping a row closes the dialog, finds the matching service center in
 * MapViewModel and runs its details command. The constructor is private, so instances come from
 * ServiceCenterInfoBuilder, which also attaches the show handlers. Address and schedule lines
 * appear only when the point holds a single office.
 */
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Support.V4.Content;
using Android.Views;
using Android.Widget;
using CheeseBind;
using SolnoLor.Client.Droid.Views.Base;
using SolnoLor.Common.ViewModels.Entities.MapDecors;
using SolnoLor.Common.ViewModels.Map;
using SolnoLor.Entities.Extensions;
using System;
using System.Linq;
using SolnoLor.Client.Droid.Extensions;

namespace SolnoLor.Client.Droid.Views
{
	internal sealed class ServiceInfoBottomSheet : Dialog, View.IOnClickListener
	{
		private MapGroupedPoint _sc;
		private MapViewModel _mapViewModel;

		[BindView(Resource.Id.service_center_title)]
		TextView TitleTextView;

		[BindView(Resource.Id.service_center_address)]
		TextView AddressTextView;

		[BindView(Resource.Id.service_center_schedule)]
		TextView SchedleTextView;

		private ServiceInfoBottomSheet(Context context, MapGroupedPoint sc, MapViewModel mapViewModel)
			: base(context, Resource.Style.TransparentBottomSheetDialog)
		{
			_mapViewModel = mapViewModel;
			_sc = sc;
			Window.Attributes.WindowAnimations = Resource.Style.DialogAnimation;
			// The no-title feature is requested here, in the constructor, before OnCreate sets the
			// content view.
			RequestWindowFeature((int)WindowFeatures.NoTitle);
		}

		protected override void OnCreate(Bundle savedInstanceState)
		{
			base.OnCreate(savedInstanceState);

			var view = LayoutInflater.Inflate(Resource.Layout.fragment_service_info_bottom_sheet, null, false);
			var parentView = view.FindViewById<LinearLayout>(Resource.Id.parent_layout);

			SetContentView(view);

			var layoutParams = Window.Attributes;
			layoutParams.HorizontalMargin = 0f;
			layoutParams.VerticalMargin = 0f;
			// Pins the dialog to the bottom-left with no margins, so it spans the screen's full
			// width at the bottom.
			layoutParams.Gravity = GravityFlags.Bottom | GravityFlags.Left;
			layoutParams.Flags = WindowManagerFlags.LayoutInScreen;
			Window.Attributes = layoutParams;

			var color = new ColorDrawable(new Android.Graphics.Color(ContextCompat.GetColor(Context, Resource.Color.white)));

			// When logged in, the white background is inset 64dp on the left; otherwise it has no
			// inset.
			int insetsStart = _mapViewModel.IsLogined ? Context.Resources.GetDimensionPixelSize(Resource.Dimension._64dp) : 0;
			Window.SetBackgroundDrawable(new InsetDrawable(color, insetsStart, 0, 0, 0));

			Window.SetLayout(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent);

			bool oneOffice = _sc.Count == 1;
			foreach (var centre in _sc)
			{
				var button = LayoutInflater.Inflate(Resource.Layout.service_build_items, null, false);
				// Rebinds the three text-view fields to the views of this row, so the assignments
				// below fill the current row and not an earlier one.
				Cheeseknife.Bind(this, button);

				TitleTextView.Text = centre.OfficeName;
				AddressTextView.Text = centre.Address;
				// Address and schedule are shown only when the point has exactly one office and
				// the value is non-empty. With two or more offices, each row shows just the office
				// name.
				AddressTextView.SetBooleanVisibility(centre.Address.HasValue() && oneOffice);
				SchedleTextView.Text = centre.Worktime;
				SchedleTextView.SetBooleanVisibility(centre.Worktime.HasValue() && oneOffice);

				// The Oid in the tag is how OnClick later finds the matching service center.
				button.Tag = centre.Oid;
				button.Clickable = true;
				button.SetOnClickListener(this);
				parentView.AddView(button);
			}
		}

		public event EventHandler<bool> OnShowDialog;

		public void OnClick(View v)
		{
			
			// The dialog is closed before the lookup, so it closes even when no matching center is
			// found.
			Dismiss();

			if (v.Tag != null)
			{
				// Compares the tag's string form with each center's Oid and takes the first match.
				// A missing tag or no match leaves just the closed dialog.
				var serviceCenter = _mapViewModel.ServiceCenters.FirstOrDefault(x => x.Oid == v.Tag.ToString());

				if (serviceCenter != null)
				{
					_mapViewModel.ServiceCentreDetailsCommand.Execute(serviceCenter);
				}
			}
		}

		public class ServiceCenterInfoBuilder
		{
			private Context _context;
			private MapViewModel _mapViewModel;

			public ServiceCenterInfoBuilder(Context context, MapViewModel mapViewModel)
			{
				_mapViewModel = mapViewModel;
				_context = context;
			}

			public MapGroupedPoint MapGroupedPoint { get; set; }
			public EventHandler<bool> OnShowDialog { get; set; }
			public EventHandler ShowEvent { get; set; }

			/// <summary>
			/// Returns null when no grouped point is set, so callers must check before showing.
			/// Otherwise it creates the sheet and subscribes the stored handlers to its
			/// OnShowDialog and ShowEvent events.
			/// </summary>
			public ServiceInfoBottomSheet Build()
			{
				if (MapGroupedPoint == null)
					return null;

				var bottomSheet = new ServiceInfoBottomSheet(_context, MapGroupedPoint, _mapViewModel);
				bottomSheet.OnShowDialog += OnShowDialog;
				bottomSheet.ShowEvent += ShowEvent;

				return bottomSheet;
			}
		}

	}
}
