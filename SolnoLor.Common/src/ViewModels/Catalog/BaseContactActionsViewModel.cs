/*
 * Base for catalog screens that turn a contact string into a platform action: dialing a phone,
 * composing mail, geocoding an address onto a map, or opening a web page. Each action is a lazily
 * created string command, and the services it needs are resolved through Lazy wrappers, so none is
 * looked up before first use. AutoInformatorCommand inspects the string and hands it to one of the
 * other handlers. When a phone, email or address cannot be handled, a confirm dialog offers to
 * copy the raw string to the clipboard and shows a toast once copied.
 */
using System;
using MvvmCross.Core.ViewModels;
using MvvmCross.Plugins.Email;
using MvvmCross.Plugins.Location;
using MvvmCross.Plugins.PhoneCall;
using MvvmCross.Plugins.WebBrowser;
using MvvmCross.Platform;
using Plugin.Clipboard.Abstractions;
using Acr.UserDialogs;
using SolnoLor.Common.Component;
using SolnoLor.Common.CustomPlugins;
using SolnoLor.Common.Extensions;
using SolnoLor.Common.Helpers;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Input;
using SolnoLor.Common.ViewModels.Base;

namespace SolnoLor.Common.ViewModels.Catalog
{
	public abstract class BaseContactActionsViewModel : BusyCapableViewModel
	{
		private readonly Lazy<IMvxPhoneCallTask> _phoneCallTask;
		private readonly Lazy<IMvxComposeEmailTask> _emailTask;
		private readonly Lazy<IMapComponent> _mapComponent;
		private readonly Lazy<IMvxWebBrowserTask> _webBrowserTask;
		private readonly Lazy<IUserDialogs> _userDialog;
		private readonly Lazy<ISharePlugin> _sharePlugin;

		/// <summary>
		/// Each factory runs Mvx.Resolve only on the first .Value access, so a subclass never
		/// resolves the services its screens don't use.
		/// </summary>
		protected BaseContactActionsViewModel()
		{
			_phoneCallTask = new Lazy<IMvxPhoneCallTask>(() => Mvx.Resolve<IMvxPhoneCallTask>());
			_emailTask = new Lazy<IMvxComposeEmailTask>(() => Mvx.Resolve<IMvxComposeEmailTask>());
			_mapComponent = new Lazy<IMapComponent>(() => Mvx.Resolve<IMapComponent>());
			_webBrowserTask = new Lazy<IMvxWebBrowserTask>(() => Mvx.Resolve<IMvxWebBrowserTask>());
			_userDialog = new Lazy<IUserDialogs>(() => Mvx.Resolve<IUserDialogs>());
			_sharePlugin = new Lazy<ISharePlugin>(() => Mvx.Resolve<ISharePlugin>());
		}

		MvxCommand<string> _callCommand;
		MvxCommand<string> _sendMailCommand;
		MvxCommand<string> _findOnMapCommand;
		MvxCommand<string> _openUrlCommand;
		MvxCommand<string> _autoInformatorCommand;

		public ICommand OpenUrlCommand
		{
			get
			{
				_openUrlCommand = this._openUrlCommand ?? new MvxCommand<string>(DoOpenUrlCommand);

				return _openUrlCommand;
			}
		}

		public ICommand CallCommand
		{
			get
			{
				_callCommand = _callCommand ?? new MvxCommand<string>(DoCallCommand);

				return _callCommand;
			}
		}

		public ICommand SendMailCommand
		{
			get
			{
				_sendMailCommand = _sendMailCommand ?? new MvxCommand<string>(DoSendMail);

				return _sendMailCommand;
			}
		}

		public ICommand FindOnMapCommand
		{
			get
			{
				_findOnMapCommand = _findOnMapCommand ?? new MvxCommand<string>(DoFindOnMapCommand);

				return _findOnMapCommand;
			}
		}

		public ICommand AutoInformatorCommand
		{
			get
			{
				_autoInformatorCommand = _autoInformatorCommand ?? new MvxCommand<string>(DoAutoInformatorCommand);

				return _autoInformatorCommand;
			}
		}

		/// <summary>
		/// Routing order: any "@" means mail. Otherwise a string with no whitespace, not starting
		/// with whitespace or one of /$.?#, and containing letter-dot-letter opens as a URL, so
		/// "example.org" goes to the browser. Otherwise any digit dials, so "8 800 100" calls
		/// because its spaces fail the first pattern. A string matching none of these does nothing.
		/// </summary>
		void DoAutoInformatorCommand(string autoInfString)
		{
			if (autoInfString.Contains("@"))
			{
				DoSendMail(autoInfString);
			}
			else
			{
				const string emailPattern = "^[^\\s/$.?#].[^\\s]*$";
				const string urlPattern = "\\w\\.\\w";

				// пытаемся осмыслить - может, это очепятка, пытаемся аккуратно обработать строку.
				if (Regex.IsMatch(autoInfString, emailPattern) && Regex.IsMatch(autoInfString, urlPattern))
					DoOpenUrlCommand(autoInfString);
				else
					if (Regex.IsMatch(autoInfString, "\\d"))
					DoCallCommand(autoInfString);
			}
		}

		/// <summary>
		/// Used as the display name passed to MakePhoneCall; subclasses may override it.
		/// </summary>
		protected virtual string PhoneCallName => StringResources.Support;

		private void DoCallCommand(string phone)
		{
			if (string.IsNullOrWhiteSpace(phone))
				return;

			// Skips leading spaces and looks only at the first other character, so a '+' that
			// appears after anything else is not kept.
			bool startWithPlus = false;
			for (int i = 0; i < phone.Length; i++)
			{
				if (phone[i] == ' ')
				{
					continue;
				}

				if (phone[i] == '+')
				{
					startWithPlus = true;
				}
				else
				{
					startWithPlus = false;
				}

				break;
			}

			// All non-digits are dropped, and only 5 to 13 digits are dialed. For example "+7
			// (812) 555-12-34" becomes "78125551234", 11 digits, and then "+78125551234"; a
			// 4-digit extension falls to the copy dialog, which copies the original text.
			var correctPhone = Regex.Replace(phone, @"\D", string.Empty);

			if (correctPhone.Length < 5 || correctPhone.Length > 13)
			{
				_userDialog.Value.Confirm(new ConfirmConfig
				{
					Message = StringResources.BaseCatalogDepartment_CantParsePhone,
					OkText = StringResources.Copy,
					CancelText = StringResources.Close,
					OnAction = (bool isOk) =>
					{
						if (isOk)
						{
						    _sharePlugin.Value.CopyToClipboard(phone);

							_userDialog.Value.Toast(StringResources.BaseCatalogDepartment_PhoneCopied);
						}
					}
				});
				return;
			}

			if (startWithPlus)
			{
				correctPhone = "+" + correctPhone;
			}

			try
			{
				_phoneCallTask.Value.MakePhoneCall(PhoneCallName, correctPhone);
			}
			catch
			{
				// здесь когда-то возникали ошибки...
			}
		}

		private void DoSendMail(string email)
		{
			if (!email.Contains("@"))
			{
				_userDialog.Value.Confirm(new ConfirmConfig
				{
					Message = StringResources.BaseCatalogDepartment_CantParseEmail,
					OkText = StringResources.Copy,
					CancelText = StringResources.Close,
					OnAction = (bool isOk) =>
					{
						if (isOk)
						{
						    _sharePlugin.Value.CopyToClipboard(email);

						    _userDialog.Value.Toast(StringResources.BaseCatalogDepartment_AddressCopied);
						}
					}
				});
				return;
			}

			try
			{
				_emailTask.Value.ComposeEmail(email, string.Empty, StringResources.Support, string.Empty);
			}
			catch
			{
				// на винде были какие-то непонятные ошибки,
				// поэтому пришлось поставить обработчик
			}
		}

		/// <summary>
		/// Runs as async void from the command, so failures of the geocoding call are caught and
		/// traced here. An exception and an empty result both leave firstLocation null and lead to
		/// the copy dialog. The indicator is hidden in finally either way.
		/// </summary>
		private async void DoFindOnMapCommand(string addressString)
		{
			if (string.IsNullOrEmpty(addressString))
				return;

			ShowIndicator();
			MvxCoordinates firstLocation = null;
			try
			{
				var addressLocations = await _mapComponent.Value.GetCoordinatesFromAddressString(addressString);
				firstLocation = addressLocations.FirstOrDefault();
			}
			catch (Exception ex)
			{
				Mvx.Trace(ex.Message);
			}
			finally
			{
				HideIndicator();
			}

			if (firstLocation != null)
			{
				// The map screen receives a JSON list of coordinates, here holding only the first
				// geocoded match.
				var geoPoint = SerializeHelper.SerializeToJson(new List<MvxCoordinates> { firstLocation });
				ShowViewModel<MapPointsViewModel>(new MapPointsViewModel.NavObject(geoPoint));
			}
			else
			{
				_userDialog.Value.Confirm(new ConfirmConfig
				{
					Message = StringResources.BaseCatalogDepartment_CantParseAddress,
					OkText = StringResources.Copy,
					CancelText = StringResources.Close,
					OnAction = (bool isOk) =>
					{
						if (isOk)
						{
						    _sharePlugin.Value.CopyToClipboard(addressString);

						    _userDialog.Value.Toast(StringResources.BaseCatalogDepartment_AddressCopied);
						}
					}
				});
			}
		}

		private void DoOpenUrlCommand(string urlString)
		{
			if (string.IsNullOrWhiteSpace(urlString))
				return;

			var url = urlString.Trim();

			if (!url.StartsWith("http"))
			{
				if (!url.StartsWith("www"))
					url = "www." + url;
				url = "http://" + url;
			}

			try
			{
				_webBrowserTask.Value.ShowWebPage(url);
			}
			catch (System.Exception ex)
			{
				Mvx.Trace(ex.Message);
			}
		}
	}
}
