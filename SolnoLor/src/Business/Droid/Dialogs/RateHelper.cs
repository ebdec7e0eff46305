/*
 * Builds a rating AlertDialog with an image chosen by RateType and one button per RateOption, each
 * running that option's Action. Call Initialize, or set RateType and RateOptions, before
 * GetDialog, because SetupButtons enumerates RateOptions and a null sequence throws. Views are
 * inflated from the application context, while the dialog is built on AppCondition's current
 * activity. Title is stored, but the title view is hidden and Title is never shown here.
 */
using System;
using System.Collections.Generic;
using Acr.UserDialogs;
using Android.App;
using Android.Graphics.Drawables;
using Android.Views;
using Android.Widget;
using MvvmCross.Plugins.Messenger;
using SolnoLor.Common.CustomPlugins;
using SolnoLor.Common.Helpers;

namespace SolnoLor.Business.Droid.Dialogs
{
    public class RateHelper
    {
        private ImageView _imageView;
        private LinearLayout _buttonContainer;
        private AlertDialog _alertDialog;
        private RateType _rateType;
        private IEnumerable<RateOption> _rateOptions;
        private TextView _titleTextView;

        public Dialog GetDialog()
        {
            var inflater = (LayoutInflater)Application.Context.GetSystemService("layout_inflater");
            var view = inflater.Inflate(Resource.Layout.rate_dialog, null);
            _imageView = view.FindViewById<ImageView>(Resource.Id.rate_dialog_image_view);
            _buttonContainer = view.FindViewById<LinearLayout>(Resource.Id.rate_dialog_buttons);
            _titleTextView = view.FindViewById<TextView>(Resource.Id.title);
            Utils.SetBooleanVisibility(_titleTextView, false);
            int resourceId;
            // NPS, Application and any unlisted value all use the NPS image. Service uses the
            // outgoing image and Answer the incoming one.
            switch (RateType)
            {
                case RateType.NPS:
                    resourceId = Resource.Drawable.rater_nps;
                    break;
                case RateType.Service:
                    resourceId = Resource.Drawable.rater_service_outgoing;
                    break;
                case RateType.Answer:
                    resourceId = Resource.Drawable.rater_service_incoming;
                    break;
                case RateType.Application:
                    resourceId = Resource.Drawable.rater_nps;
                    break;
                default:
                    resourceId = Resource.Drawable.rater_nps;
                    break;
            }
            _imageView.SetImageResource(resourceId);

            SetupButtons();

            // The builder takes the current activity rather than the application context, so a
            // current activity must exist when GetDialog runs.
            var builder = new Android.App.AlertDialog.Builder(AppCondition.Instance.CurrentActivity);
            builder.SetView(view);
            _alertDialog = builder.Create();
            return _alertDialog;
        }

        public void Initialize(string title, RateType rateType, IEnumerable<RateOption> rateOptions)
        {
            RateType = rateType;
            RateOptions = rateOptions;
            Title = title;
        }

        public string Title { get; set; }

        public RateType RateType
        {
            get { return _rateType; }
            set { _rateType = value; }
        }

        public IEnumerable<RateOption> RateOptions
        {
            get { return _rateOptions; }
            set { _rateOptions = value; }
        }
        /// <summary>
        /// Clears the container first so a repeated GetDialog call does not add the buttons twice.
        /// Each button is inflated with attachToRoot false so it gets the container's layout
        /// parameters, then added in the order of RateOptions. Only main actions get the emphasis
        /// background and text colours.
        /// </summary>
        private void SetupButtons()
        {
            _buttonContainer.RemoveAllViews();

            var inflater = (LayoutInflater)Application.Context.GetSystemService("layout_inflater");
            foreach (var rateOption in _rateOptions)
            {
                var view = inflater.Inflate(Resource.Layout.rate_dialog_button, _buttonContainer, false);
                var button = view.FindViewById<Button>(Resource.Id.rate_option_title);

                if (rateOption.IsMainAction)
                {
                    button.SetBackgroundResource(Resource.Drawable.button_first_level_emphasis);
                    button.SetTextColor(button.Context.Resources.GetColorStateList(Resource.Color.button_rect_first_level_emphasis_text_color));
                }
                button.Text = rateOption.Title;
                // Each lambda keeps its own rateOption, so every button runs its own action. The
                // click does not close the dialog.
                button.Click += (sender, e) =>
                {
                    rateOption.Action();
                };
                _buttonContainer.AddView(view);
            }
        }
    }
}
