/*
 * Lets the user pay a bill by a UIN, typed in or read from a scanned code. A typed value is
 * checked against a regex to drive CanPay, and PayCommand then asks the payment provider for the
 * bill. Scanning first checks camera permission, then runs the barcode scanner under a 20-second
 * timer; the scanned text is parsed by the provider into attributes, which are sent for a bill.
 * Both paths go through CheckBillResponse, which either allows navigation to BillViewModel or
 * shows an alert. _scanner and _scanTimer are shared by DoScanUin, CancelTimer, OnTimerCallback
 * and Activated.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Text.RegularExpressions;

using Newtonsoft.Json;

using MvvmCross.Core.ViewModels;
using MvvmCross.Platform;
using MvvmCross.Platform.Platform;
using Acr.UserDialogs;

using SolnoLor.Entities;
using SolnoLor.Entities.Base;
using SolnoLor.Entities.Payment;

using SolnoLor.ContentProviders;
using SolnoLor.ContentProviders.Face;

using SolnoLor.Utilities;
using SolnoLor.Utilities.TargetPlatform;

using SolnoLor.Common.CustomPlugins;
using SolnoLor.Common.Extensions;
using SolnoLor.Common.Helpers;
using SolnoLor.Common.ViewModels.Base;
using SolnoLor.Common.ViewModels.Profile;
using SolnoLor.Common.ViewModels.CustomServices;

using ICommand = System.Windows.Input.ICommand;


namespace SolnoLor.Common.ViewModels.CustomServices
{
	public class UINPaymentViewModel : BusyCapableViewModel
	{
		/// <summary>
		/// Used both to parse scanned code data and to look up bills.
		/// </summary>
		private IPaymentContentProvider _paymentContentProvider;

		private ICommand _aboutCommand;
		private ICommand _scanUinCommand;
		private ICommand _payCommand;

		/// <summary>
		/// Set when a scan starts and closed by CancelTimer or the timeout callback.
		/// </summary>
		private IBarcodeScannerPlugin _scanner;
		private Platform _platform;
		/// <summary>
		/// Non-null only while a scan is awaited; null means no timeout is pending.
		/// </summary>
		private Timer _scanTimer;

		private string _uin;

		public override string PageTitle { get { return StringResources.PayByUINTitle; } }

		public ICommand AboutCommand
		{
			// Created on first access and then reused.
			get { return _aboutCommand = _aboutCommand ?? new MvxCommand(DoAboutCommand); }
		}

		public ICommand ScanUinCommand
		{
			get { return _scanUinCommand = _scanUinCommand ?? new MvxCommand(DoScanUinCommand); }
		}

		public ICommand PayCommand
		{
			get { return _payCommand = _payCommand ?? new MvxCommand(DoPayCommand); }
		}

		public string Uin
		{
			get { return _uin; }
			// CanPay is derived from _uin, so every change also notifies CanPay.
			set
			{
				_uin = value;
				RaisePropertyChanged(() => Uin);
				RaisePropertyChanged(() => CanPay);
			}
		}

		/// <summary>
		/// Accepts exactly 25 or exactly 20 word characters (letters, digits, underscore); a
		/// 21-character value fails.
		/// </summary>
		private string _pattern = @"^([\d\w]{25}|[\d\w]{20})$";

		/// <summary>
		/// For example, 20 digits gives true; an empty value, or one containing a space or hyphen,
		/// gives false.
		/// </summary>
		public bool CanPay { get { return !string.IsNullOrEmpty(_uin) && Regex.IsMatch(_uin, _pattern); } }

		public UINPaymentViewModel(IPaymentContentProvider paymentContentProvider)
		{
			_paymentContentProvider = paymentContentProvider;
			_platform = Mvx.Resolve<ITargetPlatform>().Platform;
		}

		void DoAboutCommand() => ShowViewModel<UINPaymentAboutViewModel>();

		/// <summary>
		/// DoScanUin runs as the callback of the camera permission check.
		/// </summary>
		async void DoScanUinCommand() => await PermissionsCheckHelper.GetInstance().CheckPermissions(PermissionType.Camera, DoScanUin);

		private async void DoScanUin()
		{
			try
			{
				ReportMetricaEvent(MetrikaEvents.UINPayScanButton);

				// If no scanner can be resolved, the method ends without any message.
				if (Mvx.TryResolve<IBarcodeScannerPlugin>(out _scanner))
				{
					// The first tick comes after 20000 ms, and OnTimerCallback closes the scanner
					// and cancels the timer.
					_scanTimer = new Timer(OnTimerCallback, null, 20000, 20000);

					string result = await _scanner.Scan();

					// Stops the timer once a result arrives, so the timeout cannot fire after the
					// scan has finished.
					CancelTimer();

					// A null or empty result offers another scan instead of a lookup.
					if (string.IsNullOrEmpty(result))
					{
						ShowScanUinConfirmRepeat();
					}
					else
					{
						ShowIndicator();
						var qrResponse = await _paymentContentProvider.ParseQRcodeData(result);
						HideIndicator();
						// Proceeds only when Data exists, has at least one attribute, and HasError
						// is explicitly false.
						if (qrResponse?.Data?.Attrs?.Any() == true && qrResponse?.Data?.HasError == false)
						{
							ShowIndicator();
							// Marks the request as coming from a scan; the mark also ends up in
							// the navigation string built below.
							qrResponse.Data.Attrs.Add(PaymentConstants.SenderTypeCode, PaymentConstants.SenderTypeCode_QR);
							var billResponse = await _paymentContentProvider.BillByParams(qrResponse.Data.Attrs);
							HideIndicator();

							if (!billResponse.HasError)
							{
								ReportMetricaEvent(MetrikaEvents.QrCode,
									new MetricaParameter()
									{
										Parameters =
										{
											{
												MetrikaEvents.Params.Param, MetrikaEvents.Params.SuccessRequisites
											}
										}
									});
							}

							if (CheckBillResponse(billResponse, true))
							{
								// For example, attributes {A=1, B=2} become "A=1&B=2"; values are
								// joined without encoding.
								var parameters = string.Join("&", qrResponse.Data.Attrs.Select(x => $"{x.Key}={x.Value}"));
								ShowViewModel<BillViewModel>(new
								{
									requisitesString = parameters,
									fromQr = true,
									backTitle = StringResources.UIN
								});
							}
						}
						else
						{
							// Error code "9" gets the requisites alert. Every other failure offers
							// manual entry or support.
							if (qrResponse?.Data?.HasError != false && qrResponse.Data.Error.Code.Equals("9"))
							{
								ReportMetricaEvent(MetrikaEvents.QrCode,
									new MetricaParameter()
									{
										Parameters =
										{
											{
												MetrikaEvents.Params.Param, MetrikaEvents.Params.RequisitesError
											}
										}
									});
								ShowAlert(CommonStrings.ServiceNotAvailable_BillOptions_26, StringResources.Close, null,
									CommonStrings.ServiceNotAvailable_BillOptions_26_title);
							}
							else
							{
								ReportMetricaEvent(MetrikaEvents.QrCode,
									new MetricaParameter()
									{
										Parameters =
										{
											{
												MetrikaEvents.Params.Param, MetrikaEvents.Params.ScanError
											}
										}
									});
								ShowScanUinConfirm();
							}
						}
					}
				}
			}
			catch
			{
				// Any exception in the flow stops the scanner and timer and offers a retry.
				CancelTimer();
				ShowScanUinConfirmRepeat();
			}
		}

		/// <summary>
		/// Closes the scanner and drops the timer. Failures are only traced, and both calls are
		/// skipped when their fields are null.
		/// </summary>
		private void CancelTimer()
		{
			try
			{
				_scanner?.Close();
				_scanTimer?.Cancel();
				_scanTimer = null;
			}
			catch (Exception e)
			{
				Mvx.Trace(e.Message);
			}
		}

		public override void Activated()
		{
			base.Activated();
			// Resetting Uin makes CanPay false, and any scan left running from before is stopped.
			Uin = string.Empty;
			CancelTimer();
		}

		/// <summary>
		/// Returns the text between "docIdx" plus one following character and the next "|". For
		/// example, "a|docIdx=123|b" gives start 2+6+1=9 and the next "|" at 12, so the result is
		/// "123". With no later "|", the length is negative, Substring throws, and the input is
		/// returned unchanged.
		/// </summary>
		private string GetZENDATRADocIndexIfAvailable(string result)
		{
			try
			{
				string docIdx = "docIdx";
				if (result.Contains(docIdx))
				{
					var start = result.IndexOf(docIdx, StringComparison.CurrentCultureIgnoreCase) + docIdx.Length + 1;
					var length = result.IndexOf("|", start, StringComparison.CurrentCultureIgnoreCase) - start;
					result = result.Substring(start, length);
				}
			}
			catch (Exception)
			{
				Mvx.Trace(MvxTraceLevel.Error, "Unable to parse uin scan result for zendatra document index. Unparsed data: {0}", result);
			}
			return result;
		}

		/// <summary>
		/// Runs on the timer's thread; the timer is cancelled and cleared first, so it acts only
		/// once.
		/// </summary>
		async void OnTimerCallback(object state)
		{
			try
			{
				if (_scanTimer != null)
				{
					_scanTimer.Cancel();
					_scanTimer = null;
				}

				if (_scanner == null)
					return;

				_scanner.Close();
				// Waits 400 ms after closing the scanner before reporting the timeout and offering
				// a retry.
				await Task.Delay(400);
				ReportMetricaEvent(MetrikaEvents.UINPayScanTimeout);
				ShowScanUinConfirmRepeat();
			}
			catch (Exception e)
			{
				Mvx.Trace(e.Message);
			}
		}

		private void ShowScanUinConfirm()
		{
			// Marshalled to the main thread because callers include the timer callback.
			InvokeOnMainThread(() =>
			{
				Mvx.Resolve<IUserDialogs>().Confirm(new ConfirmConfig()
				{
					Title = StringResources.UINScanError,
					Message = StringResources.UINScanErrorDescription,
					OkText = StringResources.UINEnterDocumentNumber,
					CancelText = StringResources.UINWriteToSupport,
					OnAction = result =>
					{
						// The cancel button ("write to support") opens a support request tagged
						// "UINPayment". The OK button only closes the dialog, leaving manual
						// entry.
						if (!result)
							DoWriteToSupportCommand("UINPayment");
					}
				});
			});
		}

		private void ShowScanUinConfirmRepeat()
		{
			InvokeOnMainThread(() =>
			{
				Mvx.Resolve<IUserDialogs>().Confirm(new ConfirmConfig()
				{
					Title = StringResources.UINScanError,
					Message = StringResources.UINScanErrorDescriptionRepeat,
					OkText = StringResources.UINScanRepeat,
					CancelText = StringResources.UINEnterDocumentNumber,
					OnAction = result =>
					{
						// OK restarts scanning through the permission check. Cancel leaves the
						// user on the entry screen.
						if (result)
							DoScanUinCommand();
					}
				});
			});
		}

		/// <summary>
		/// Returns true only when the caller may navigate to the bill. Error codes 20, 21 and 22
		/// return true at once, skipping every later check. Codes with no case here fall through to
		/// CheckServiceResponse.
		/// </summary>
		private bool CheckBillResponse(BaseServiceResponse<BillResponse> billResponse, bool isFromQrScanner = false)
		{
			if (billResponse.HasError && billResponse?.Data?.Error?.Code != null)
			{
				switch (billResponse.Data.Error.Code)
				{
					case "20":
					case "21":
					case "22":
						return true;
					case "2":
					case "802":
						ShowAlert(CommonStrings.ServiceNotAvailable_BillOptions_2, StringResources.Close);
						return false;
					case "25":
					case "26":
						ReportMetricaEvent(MetrikaEvents.QrCode,
							new MetricaParameter()
							{
								Parameters =
								{
									{
										MetrikaEvents.Params.Param, MetrikaEvents.Params.RequisitesError
									}
								}
							});
						ShowAlert(CommonStrings.ServiceNotAvailable_BillOptions_26, StringResources.Close, null,
							CommonStrings.ServiceNotAvailable_BillOptions_26_title);
						return false;
					case "30":
						// The typed _uin takes precedence over the bill's number. For example,
						// "123" yields the prefix "№123 ", and no number yields an empty prefix.
						var billNumber = _uin ?? billResponse.Data.Bill?.BillNumber;
						ShowAlert(
							string.Format(StringResources.UINCancelledError,
								string.IsNullOrEmpty(billNumber) ? string.Empty : $"№{billNumber} "),
							StringResources.Close, null,
							StringResources.UINUnableToPayError);
						return false;
					case "6000":
						ShowAlert(StringResources.AddBillV3GisGmpUnavailableText, StringResources.Close, null, StringResources.AddBillV3GisGmpUnavailableTitle);
						return false;
				}
			}

			// Returns false if CheckServiceResponse rejects the response or there is no Data.
			if (!CheckServiceResponse(billResponse) || billResponse.Data == null)
			{
				return false;
			}

			// A status code of "paid", in any letter case, blocks payment.
			if (billResponse.Data.Bill.BillStatus != null &&
			    billResponse.Data.Bill.BillStatus.Code.Equals("paid", StringComparison.CurrentCultureIgnoreCase))
			{
				ShowAlert(StringResources.UINPayedDescription, StringResources.Continue, null,
					StringResources.UINPayed);
				return false;
			}

			var supplierErrorCode =
				billResponse?.Data?.Bill?.Attributes?.Attributes?.FirstOrDefault(x => x.Name == "errorCode")?.Value;
			var supplierName =
				billResponse?.Data?.Bill?.Attributes?.Attributes?.FirstOrDefault(x => x.Name == "SupplierFullName")
					?.Value;
			// Supplier error "01" with an unsupported supplier shows an alert that closes this
			// view on dismiss. Execution then continues into the next block, which returns false.
			if (supplierErrorCode != null && supplierErrorCode == "01" && billResponse.Data.IsSupplierNotSupported)
			{
				ShowAlert(
					billResponse.Data.Bill.Attributes.Attributes.Any(x => x.Name == "SupplierFullName") &&
					!string.IsNullOrEmpty(supplierName)
						? string.Format(StringResources
							.GibddFineDetails_IsRequisitesIsNotCorrectError_001, supplierName)
						: StringResources
							.GibddFineDetails_IsRequisitesIsNotCorrectEror_001,
					StringResources.Close, () => { Close(this); },
					StringResources.UINUnableToPayError);
			}

			if (billResponse.Data.IsSupplierNotSupported)
			{
				// A scan shows an extra alert; a typed UIN only reports metrics.
				if (isFromQrScanner)
				{
					ReportMetricaEvent(MetrikaEvents.UINPaySupplierNotSupported);
					ReportMetricaEvent(MetrikaEvents.QrCode, MetrikaEvents.Params.RequisitesError,
						MetrikaEvents.Params.Param);
					ShowSupplierNotSupportedConfirm();
				}
				else
				{
					ReportMetricaEvent(MetrikaEvents.UINPaySupplierNotSupported);
					ReportMetricaEvent(MetrikaEvents.QrCode,
						new MetricaParameter()
						{
							Parameters =
							{
								{
									MetrikaEvents.Params.Param, MetrikaEvents.Params.RequisitesError
								}
							}
						});
				}

				return false;
			}

			// A missing user address blocks payment and offers to open the profile.
			if (!billResponse.Data.IsUserHasAddress)
			{
				ShowAddressConfirm();
				return false;
			}

			return true;
		}

		private async void DoPayCommand()
		{
			ReportMetricaEvent(MetrikaEvents.UINPayButton);

			ShowIndicator();

			// Sends the typed _uin tagged with the UIN sender type.
			var billResponse = await _paymentContentProvider.BillByParams(new Dictionary<string, string>()
			{
				{ PaymentConstants.BillNumber, _uin },
				{ PaymentConstants.SenderTypeCode, PaymentConstants.SenderTypeCode_UIN }
			});

			HideIndicator();

			if (CheckBillResponse(billResponse))
			{
				var bill = billResponse.Data.Bill;
				// Navigates with the bill number from the response, not with the typed value.
				ShowViewModel<BillViewModel>(new
				{
					requisitesString = $"{PaymentConstants.SenderTypeCode}={PaymentConstants.SenderTypeCode_UIN}",
					uin = bill.BillNumber,
					backTitle = StringResources.UIN,
					fromQr = false
				});
			}
		}

		protected override void OnError(global::SolnoLor.Entities.Error error, Action onError = null)
		{
			// Codes "2" and "5" are handled here with their own alerts; any other code goes to the
			// base handler.
			if (error.Code == "2")
			{
				ShowAlert(CommonStrings.ServiceNotAvailable_BillOptions_2, null, null, StringResources.Close);
				return;
			}
			else if (error.Code == "5")
			{
				ReportMetricaEvent(MetrikaEvents.UINPayNoDebtFound);
				ShowAlert(StringResources.UINNoDebtDisclaimer, StringResources.Continue, null, StringResources.UINNoDebt);
				return;
			}

			base.OnError(error, onError);
		}

		private void ShowSupplierNotSupportedConfirm()
		{
			Dispatcher.RequestMainThreadAction(() =>
			{
				Mvx.Resolve<IUserDialogs>().Alert(new AlertConfig()
				{
					Title = CommonStrings.ServiceNotAvailable_BillOptions_26_title,
					Message = CommonStrings.ServiceNotAvailable_BillOptions_26,
					OkText = StringResources.Close
				});
			});
		}

		private void ShowAddressConfirm()
		{
			var config = new ConfirmConfig();
			config.Message = StringResources.BillRegistrationAddressError;
			config.CancelText = StringResources.Cancel;
			config.OkText = StringResources.Profile;
			config.OnAction = (isConfirmed) =>
			{
				if (isConfirmed)
				{
					ShowViewModel<ContactsViewModel>();
				}
			};

			// The dialog is shown only while this view is visible; otherwise the prompt is
			// dropped.
			if (this.IsVisible)
			{
				Dispatcher.RequestMainThreadAction(() =>
				{
					var userDialog = Mvx.Resolve<IUserDialogs>();
					userDialog.Confirm(config);
				});
			}
		}
	}

	/// <summary>
	/// A page that only supplies its own title.
	/// </summary>
	public class UINPaymentAboutViewModel : BusyCapableViewModel
	{
		public override string PageTitle { get { return StringResources.UINAboutTitle; } }
	}
}
