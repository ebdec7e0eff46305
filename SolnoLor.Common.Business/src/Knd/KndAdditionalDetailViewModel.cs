/*
 * Screen view model that receives its data through a navigation parameter holding JSON strings.
 * Init deserializes the original item and, if present, a selected inspection object or violation.
 * It then builds a KndAdditionalDetailItem and passes itself as the owning view model. The
 * placeholder, complaint button and complaint command all read through Item, so they depend on
 * Init having built it. Item stays null when no serialized item is supplied.
 */
using System;
using MvvmCross.Core.ViewModels;
using MvvmCross.Platform;
using MvvmCross.Platform.Platform;
using SolnoLor.Entities.KND;
using SolnoLor.Common.ViewModels.Base;
using SolnoLor.Utilities.Helpers;

namespace SolnoLor.Common.Business.ViewModels.Knd
{
    public class KndAdditionalDetailViewModel : BusyCapableViewModel
    {
        #region Types

        public enum KndAdditionalBackGroundColor
        {
            White,
            BrandDarkBlue
        }

        /// <summary>
        /// Complex objects arrive as JSON strings so they can travel as simple navigation values;
        /// null members are skipped in Init.
        /// </summary>
        public class Parameter
        {
            public KndAdditionalDetailItemType Type { get; set; }
            public string SerializedItem { get; set; }
            public string SelectedInspObject { get; set; }
            public string SelectedViolation { get; set; }
            public string PageTitle { get; set; }
            public KndAdditionalBackGroundColor BackGroundColor { get; set; }
        }

        #endregion


        #region Fields

        KndItemNew _orignItem;
        InspObject _selectedInspObject;
        Violation _selectedViolation;
        string _pageTitle;

        /// <summary>
        /// Public field rather than a property, so changing it after Init raises no change
        /// notification.
        /// </summary>
        public KndAdditionalBackGroundColor BackGroundColor;

        #endregion


        #region Properties

        public KndAdditionalDetailItemType Type { get; set; }

        public KndAdditionalDetailItem Item { get; set; }

        /// <summary>
        /// A title passed in the parameter overrides the default resource title.
        /// </summary>
        public override string PageTitle => _pageTitle ?? StringResources_Business.KndDetail_AdditionalInfo;

        /// <summary>
        /// These pass-through members dereference Item, so they must not be read before Init has
        /// built it.
        /// </summary>
        public override string PlaceholderImagePath => Item.PlaceholderImagePath;
        public override string PlaceholderText => Item.PlaceholderText;
        public override bool PlaceholderHidden => Item.PlaceHolderHidden;

        public bool ShowComplaintButton => Item.ShowComplaintButton;
        public string ComplaintButtonTitle => Item.ComplaintButtonTitle;

        IMvxCommand _sendComplainCommand;
        /// <summary>
        /// The command is created on first read and bound to the Item of that moment; assigning a
        /// new Item later does not rebind it.
        /// </summary>
        public IMvxCommand SendComplainCommand => _sendComplainCommand ?? (_sendComplainCommand = new MvxCommand(Item.SendComplaint));

        #endregion


        #region Methods

        public void Init(Parameter param)
        {
            Type = param.Type;

            if (param?.PageTitle != null)
            {
                _pageTitle = param.PageTitle;
            }

            if (param != null)
            {
                BackGroundColor = param.BackGroundColor;
            }

            if (param?.SerializedItem != null)
            {
                var orignItem = Mvx.Resolve<IMvxJsonConverter>().DeserializeObject<KndItemNew>(param.SerializedItem);
                _orignItem = orignItem;
            }

            if (param?.SelectedInspObject != null)
            {
                var selectedInspObject = Mvx.Resolve<IMvxJsonConverter>().DeserializeObject<InspObject>(param.SelectedInspObject);
                _selectedInspObject = selectedInspObject;
            }

            if (param?.SelectedViolation != null)
            {
                var selectedViolation = Mvx.Resolve<IMvxJsonConverter>().DeserializeObject<Violation>(param.SelectedViolation);
                _selectedViolation = selectedViolation;
            }

            // Without the original item nothing is built, even if a selection was deserialized.
            if (_orignItem == null)
            {
                return;
            }

            // When both selections are given, the inspection object wins and the violation is
            // ignored; only one selection is ever passed to the item.
            if (_selectedInspObject != null)
            {
                Item = new KndAdditionalDetailItem(param.Type, _orignItem, this, _selectedInspObject);
            }
            else if (_selectedViolation != null)
            {
                Item = new KndAdditionalDetailItem(param.Type, _orignItem, this, null, _selectedViolation);
            }
            else
            {
                Item = new KndAdditionalDetailItem(param.Type, _orignItem, this);
            }
        }

        #endregion
    }
}
