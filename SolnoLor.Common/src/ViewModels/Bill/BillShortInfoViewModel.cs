/*
 * Presents one bill's details: Init turns a JSON string into Bill, and the discount properties
 * search the bill's attribute list by name to decide whether a discount applies, when it ends and
 * what the pre-discount sum was. The quitance command fetches the charge PDF through the payment
 * content provider, builds a file name, and hands the file to the file operations plugin to email,
 * asking for storage permission first on iOS. The duty FAQ command opens the support screen only
 * when a fee discount is present.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using JetBrains.Annotations;
using MvvmCross.Core.ViewModels;
using MvvmCross.Platform;
using SolnoLor.Common.CustomPlugins;
using SolnoLor.Common.Helpers;
using SolnoLor.Common.ViewModels.Support;
using SolnoLor.ContentProviders.Face;
using SolnoLor.Entities.Payment;
using ViewModelBase = SolnoLor.Common.ViewModels.Base.BusyCapableViewModel;
using SolnoLor.Utilities.TargetPlatform;

namespace SolnoLor.Common.ViewModels.Bill
{
    public class BillShortInfoViewModel : ViewModelBase
    {
        private MvxCommand _showBillQuitanceCommand;
        private MvxCommand _showDutyFaqCommand;
        private BillDetails bill;

        public BillShortInfoViewModel()
        {
        }

        [NotNull]
        public BillDetails Bill
        {
            get { return this.bill; }
            set
            {
                this.bill = value;
                RaisePropertyChanged(() => this.Bill);
            }
        }

        /// <summary>
        /// True only when DiscountSize, DiscountDate and OriginalAmount attributes all exist; their
        /// values are not inspected, so any value counts.
        /// </summary>
        public bool HasDiscount
        {
            get {
                var result = false;
                if (Bill != null)
                {
                    if (this.Bill?.Attributes?.Attributes != null && this.Bill.Attributes.Attributes.Any(x=>x.Name=="DiscountSize")
                        && this.Bill.Attributes.Attributes.Any(x=>x.Name=="DiscountDate")
                        && this.Bill.Attributes.Attributes.Any(x=>x.Name=="OriginalAmount"))
                    {
                        result = true;   
                    }
                }
                return result;
            }
        }

        public bool HasDiscountDate
        {
            // When Bill, its attributes or the DiscountDate entry is missing, the chain yields
            // null, which differs from "0", so the result is true; only an entry whose value is
            // exactly "0" gives false.
            get { return this.Bill?.Attributes?.Attributes?.FirstOrDefault(x=>x.Name=="DiscountDate")?.Value != "0"; }
        }

        /// <summary>
        /// Needs both MultiplierSize and OriginalAmount attributes; used to gate the duty FAQ
        /// command and, with HasDiscount, OriginalSum.
        /// </summary>
        public bool HasFeeDiscount
        {
            get
            {
                var result = false;
                if (Bill != null)
                {
                    if (this.Bill?.Attributes?.Attributes != null && this.Bill.Attributes.Attributes.Any(x => x.Name == "MultiplierSize")
                        && this.Bill.Attributes.Attributes.Any(x => x.Name == "OriginalAmount"))
                    {
                        result = true;
                    }
                }
                return result;
            }
        }

        public DateTime? DiscountDateTime
        {
            get
            {
                // HasDiscount guarantees a DiscountDate entry exists, so FirstOrDefault below
                // cannot return null here.
                if (HasDiscount && Bill != null)
                {
                    DateTime discountDateTime;
                    // The value must match yyyy-MM-dd exactly, such as a four-digit year,
                    // two-digit month and two-digit day joined by hyphens; any other form yields
                    // null.
                    if (DateTime.TryParseExact(Bill.Attributes.Attributes.FirstOrDefault(x => x.Name == "DiscountDate").Value,
                        "yyyy-MM-dd", CultureInfo.CurrentUICulture, DateTimeStyles.None, out discountDateTime))
                    {
                        return discountDateTime;
                    }
                }
                return null;
            }
        }

        /// <summary>
        /// Команда нажатия на иконку вопроса по пошлине
        /// </summary>
        public ICommand ShowDutyFaqCommand
        {
            get
            {
                // Created on first access and reused afterwards, so bindings always receive the
                // same command instance.
                _showDutyFaqCommand = _showDutyFaqCommand ?? new MvxCommand(DoShowDutyFaqCommand);
                return _showDutyFaqCommand;
            }
        }

        private void DoShowDutyFaqCommand()
        {
            // Does nothing without a fee discount; otherwise navigates with faq 140 as the
            // parameter.
            if (HasFeeDiscount)
            {
                ShowViewModel<SupportViewModel>(new { faq = 140 });
            }
        }
        /// <summary>
        /// Инициализация страницы
        /// </summary>
        /// <param name="serializedBill">Сериализованное состояние информации по начислению</param>
        public void Init(string serializedBill)
        {
            // The converter is resolved from the container on each call; assigning through the
            // Bill setter raises its change notification.
            Bill = Mvx.Resolve<MvvmCross.Platform.Platform.IMvxJsonConverter>().DeserializeObject<BillDetails>(serializedBill);
        }

        #region implemented abstract members of ViewModelBase

        public override string PageTitle
        {
            get { return StringResources.BillInfo; }
        }

        #endregion

        #region handling Bill Quitance

        /// <summary>
        /// Показать квитанцию на начисление
        /// </summary>
        public ICommand ShowBillQuitanceCommand
        {
            get
            {
                _showBillQuitanceCommand = _showBillQuitanceCommand ?? new MvxCommand(DoShowBillQuitance);
                return _showBillQuitanceCommand;
            }
        }

        public async Task<File> GetChargePdf()
        {
            IsVisible = true;
            // Проверка доступности ресурса
            if (CheckHostReachability(DoShowBillQuitance))
            {
                ShowIndicator();
                // Bill.Id is read here, so Bill must already be set by Init.
                var response = await Mvx.Resolve<IPaymentContentProvider>().GetChargePdf(Bill.Id);
                HideIndicator();
                // The name is built before the response is checked: slashes are removed and ".pdf"
                // is added unless already present in any case, so "12/34" becomes "1234.pdf" while
                // "Bill.PDF" stays unchanged.
                var chargeBillName = Bill.BillName;
                if (chargeBillName.Contains("/"))
                {
                    chargeBillName = chargeBillName.Replace("/", "");
                }
                if (!chargeBillName.EndsWith(".pdf", StringComparison.OrdinalIgnoreCase))
                {
                    chargeBillName = chargeBillName + ".pdf";
                }
                // On success the base64 payload is decoded into the file body with a PDF MIME
                // type; a failed check or unreachable host returns null.
                if (CheckServiceResponse(response, false))
                {
                    return new File()
                    {
                        Body = Convert.FromBase64String(response.Data.Data.DataBase64),
                        Mnemonic = "application/pdf",
                        Name = chargeBillName
                    };
                }
            }

            return null;
        }

        private async void DoShowBillQuitance()
        {
            // On iOS, EmailFile runs through the storage permission helper as its callback; on
            // other platforms it is called directly.
            if (Mvx.Resolve<ITargetPlatform>().Platform==Utilities.TargetPlatform.Platform.iOS)
            {
                await
                    PermissionsCheckHelper.GetInstance()
                        .CheckPermissions(PermissionType.Storage, EmailFile);
            }
            else
            {
                EmailFile();
            }
        }

        /// <summary>
        /// Sends nothing when GetChargePdf returns null.
        /// </summary>
        private async void EmailFile()
        {
            var file = await GetChargePdf();
            if (file != null)
            {
                await
                    Mvx.Resolve<IFileOperationsPlugin>()
                        .EmailFile(file);
            }
        }

        #endregion handling Bill Quitance

        public decimal OriginalSum
        {
            get {
                // The stored original amount is used when either kind of discount applies; for
                // example, with a discount and an OriginalAmount of "1500" the result is 1500.
                if (HasDiscount || HasFeeDiscount)
                {
                    decimal originalSum;
                    originalSum = 0;
                    if (Bill != null)
                    {
                        if (
                            decimal.TryParse(
                                Bill.Attributes.Attributes.FirstOrDefault(x => x.Name == "OriginalAmount")?.Value,
                                out originalSum))
                        {
                            return originalSum;
                        }
                    }
                }
                // Reached when no discount applies or OriginalAmount is missing or does not parse;
                // falls back to the bill's Amount, or 0 when there is no bill.
                return Bill?.Amount ?? 0;
            }
        }
    }
}
