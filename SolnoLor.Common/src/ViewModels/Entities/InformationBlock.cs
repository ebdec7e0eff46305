/*
 * Builds the profile banner shown to the user and lets a banner kind be switched off for good.
 * Create asks DefineType to pick one kind from the profile flags and the persisted
 * Settings.InformationBlocksEnabledMask. It then fills the header and text from string resources
 * or hides the block. HideForever clears the current kind's bit in that mask, so later Create
 * calls skip any check gated by that bit. Header, Text, Type and IsVisible raise change
 * notifications for binding.
 */
using MvvmCross.Core.ViewModels;
using SolnoLor.Common.Helpers;
using System;

namespace SolnoLor.Common.ViewModels.Entities
{
    public class InformationBlock : MvxNotifyPropertyChanged
    {
        private string _header;
        private string _text;
        private bool _isVisible;
        private InformationBlockType _type;
        public string Header
        {
            get { return _header; }
            set {
                _header = value;
                RaisePropertyChanged(() => Header);
            }
        }

        public string Text
        {
            get { return _text; }
            set {
                _text = value;
                RaisePropertyChanged(() => Text);
            }
        }

        public InformationBlockType Type
        {
            get { return _type; }
            set {
                _type = value;
                RaisePropertyChanged(() => Type);
            }
        }

        public bool IsVisible
        {
            get { return _isVisible; }
            set
            {
                _isVisible = value;
                RaisePropertyChanged(() => IsVisible);
            }
        }

        /// <summary>
        /// Fixed at false, so bound views never show a hide control.
        /// </summary>
        public bool IsHideButtonVisible
        {
            get { return false; }
        }


        /// <summary>
        /// The first matching check wins, in this order: isInProgressProfile with hasSnils false;
        /// hasSnils false gated by the InputPassportSnils bit; hasInn false gated by InputInn;
        /// isTrusted false with hasSnils true gated by ApproveYourAccount; otherwise None.
        /// </summary>
        private static InformationBlockType DefineType(bool hasSnils, bool verificationInProgress, bool verificationFailed,
            bool hasInn, bool isTrusted, int mask, bool isInProgressProfile)
        {   
            InformationBlockType type;
            // This check ignores the mask, so hiding InProgressProfile does not stop it from being
            // chosen.
            if (isInProgressProfile && !hasSnils)
            {
                type = InformationBlockType.InProgressProfile;
            }
            else if (!hasSnils && (mask & (int)InformationBlockType.InputPassportSnils) == (int)InformationBlockType.InputPassportSnils && !isInProgressProfile)
            {
                // A verification in progress outranks a failed one. Both are reachable only while
                // the InputPassportSnils bit is set, since their own bits are not checked.
                if (verificationInProgress)
                    type = InformationBlockType.VerificationInProgress;
                else if (verificationFailed)
                    type = InformationBlockType.VerificationFailed;
                else
                    type = InformationBlockType.InputPassportSnils;
            }
            else if (!hasInn && (mask & (int)InformationBlockType.InputInn) == (int)InformationBlockType.InputInn)
            {
                // Example: hasSnils false, isInProgressProfile false, hasInn false and mask 0x18.
                // The cleared 0x1 bit skips the previous branch, and the set 0x8 bit selects
                // InputInn.
                type = InformationBlockType.InputInn;
            }
            else if (!isTrusted & hasSnils && (mask & (int)InformationBlockType.ApproveYourAccount) == (int)InformationBlockType.ApproveYourAccount)
            {
                // Both operands are bool, so the single & gives the same result as &&.
                type = InformationBlockType.ApproveYourAccount;
            }
            else
            {
                type = InformationBlockType.None;
            }
            return type;
        }

        /// <summary>
        /// The mask is read from Settings on every call, so HideForever takes effect on the next
        /// Create. Blocks start visible; None and ApproveYourAccount switch visibility off, and an
        /// ApproveYourAccount block still keeps its type.
        /// </summary>
        public static InformationBlock Create(bool hasSnils,
            bool verificationInProgress,
            bool verificationFailed,
            bool hasInn,
            bool isTrusted, Boolean isInProgressProfile)
        {
            var type = DefineType(hasSnils, verificationInProgress, verificationFailed, hasInn, isTrusted,
                Settings.InformationBlocksEnabledMask, isInProgressProfile);

            var block = new InformationBlock {IsVisible = true, Type = type};

            switch (type)
            {
                case InformationBlockType.None:
                    block.IsVisible = false;
                    break;
                case InformationBlockType.InputPassportSnils:
                    block.Header = StringResources.Banner_Text1;
                    block.Text = StringResources.Banner_Text2;
                    break;
                case InformationBlockType.VerificationInProgress:
                    block.Header = StringResources.LevelUpComponent_VerificationInProgress_Header;
                    block.Text = StringResources.LevelUpComponent_VerificationInProgress_Text;
                    break;
                case InformationBlockType.VerificationFailed:
                    // Only a header is set; Text stays null.
                    block.Header = StringResources.InformationBlock_VerificationFailed;
                    break;
                case InformationBlockType.InputInn:
                    block.Header = StringResources.InformationBlock_InputInn_Header;
                    block.Text = StringResources.InformationBlock_InputInn_Text;
                    break;
                case InformationBlockType.ApproveYourAccount:
                    block.IsVisible = false;
                    break;
                case InformationBlockType.InProgressProfile:
                    block.Header = StringResources.LevelProfileNotChangedTitle;
                    block.Text = StringResources.LevelProfileNotChangedText;
                    break;
                default:
                    // DefineType never returns the other enum values, so the current selection
                    // never reaches this throw.
                    throw new ArgumentOutOfRangeException();
            }

            return block;
        }

        public void HideForever()
        {
            // Example: mask 0x19 with Type InputInn (0x8) becomes 0x11. For Type None, ~0 has
            // every bit set and the mask is unchanged.
            Settings.InformationBlocksEnabledMask &= ~((int)Type);
        }
    }

    /// <summary>
    /// Values act as bits of Settings.InformationBlocksEnabledMask; DefineType returns only None
    /// and the six kinds up to 0x20.
    /// </summary>
    [Flags]
    public enum InformationBlockType
    {
        None = 0x0,
        VerificationInProgress = 0x2,
        VerificationFailed = 0x4,
        InputPassportSnils = 0x1,
        InputInn = 0x8,
        ApproveYourAccount = 0x10,
        InProgressProfile = 0x20,
        Info = 0x40,
        Information = 0x80,
        InformationComplete = 0x100,
        Bio = 0x200,
        BioComplete = 0x400,
        Document = 0x800,
        DocumentComplete = 0x1000,
        Attention = 0x2000,
        BankingExpert = 0x4000,
        Organization = 0x8000,
        BankingIdentity = 0x10000,
        MOEX = 0x20000
    }
}
