/*
 * Holds one row of notification settings: three NotificationPlanDecor cells, a Code that can
 * select a localized title, and derived flags that drive a push-or-SMS toggle for the row. The
 * first and third cells work as a pair. IsEnabledPush writes the third cell and, when it is
 * editable, the opposite value into the first; the visibility flags read both cells' values and
 * edit permissions. Changes made through the toggle or EnabledPushSmsCommand are reported to the
 * IMetrica instance resolved in the constructor.
 */
using Newtonsoft.Json;
using SolnoLor.Common.Extensions;
using SolnoLor.Entities.Extensions;
using SolnoLor.Entities.Pushes;
using SolnoLor.Utilities;
using SolnoLor.Utilities.Interfaces;
using System.Windows.Input;
using MvvmCross.Core.ViewModels;
using MvvmCross.Platform;

namespace SolnoLor.Common.ViewModels.Entities.NotificationSettings
{
	public class BaseNotificationSettingsLine : MvxNotifyPropertyChanged
	{
		#region Constants

		/// <summary>
		/// These codes have a fixed localized title; only the first three count as status-code
		/// lines.
		/// </summary>
		const string ORDER_STATUS = "ORDER_STATUS";
		const string PAYMENT_STATUS = "PAYMENT_STATUS";
		const string EQUEUE_NOTIF = "EQUEUE_NOTIF";
		const string GEPS = "GEPS";
		/// <summary>
		/// Notification type of each column, in the same order as FirstItem, SecondItem and
		/// ThirdItem.
		/// </summary>
		protected const NotificationType FIRST_COLUMN_SETTING = NotificationType.Undefined;
		protected const NotificationType SECOND_COLUMN_SETTING = NotificationType.Sms;
		protected const NotificationType THIRD_COLUMN_SETTING = NotificationType.Push;
		/// <summary>
		/// Equals the number of indices the indexer maps to a cell.
		/// </summary>
		public const int MaxItems = 3;

		#endregion

		#region Prоperties

		public NotificationPlanDecor FirstItem { get; set; }

		public NotificationPlanDecor SecondItem { get; set; }

		public NotificationPlanDecor ThirdItem { get; set; }

		public string Code { get; protected set; }

		protected string _title;
		public string Title
		{
			get
			{
				// A known code overrides any assigned title; any other code, including null,
				// returns the stored _title.
				switch (Code)
				{
					case ORDER_STATUS:
						return StringResources.NotificationStatusName_Orders;
					case PAYMENT_STATUS:
						return StringResources.NotificationStatusName_Payments;
					case EQUEUE_NOTIF:
						return StringResources.NotificationStatusName_Appointments;
					case GEPS:
						return StringResources.NotificationStatusName_Geps;
					default:
						return _title;
				}
			}
			set { _title = value; }
		}

		public NotificationPlanDecor this[int index]
		{
			get
			{
				// Indices 0 to 2 map to FirstItem through ThirdItem; any other index returns null
				// rather than throwing.
				switch (index)
				{
					case 0:
						return FirstItem;
					case 1:
						return SecondItem;
					case 2:
						return ThirdItem;
					default:
						return null;
				}
			}
		}

		public bool IsStatusCodeLine
		{
			get
			{
				var code = Code;
				if (code == ORDER_STATUS ||
					code == PAYMENT_STATUS ||
					code == EQUEUE_NOTIF)
				{
					return true;
				}

				return false;
			}
		}

		[JsonIgnore]
		public bool IsEnabledPushAndSmsVisible
		{
			get
			{
				// True only when both paired cells are off and both are editable, which is the
				// state in which the row offers the enable command.
				return this.FirstItem.Value == false
					   && this.ThirdItem.Value == false
					   && this.SwitchPushAndSms;
			}
		}

		protected ICommand _enablePushSmsCommand;

		[JsonIgnore]
		public bool IsEnabledPush
		{
			get
			{
				return ThirdItem.Value && ThirdItem.IsEditAllowed;
			}
			set
			{
				// Reports only when the side being turned on is editable: true with an editable
				// ThirdItem logs TurnOnPush, and false with an editable FirstItem logs TurnOnSms.
				// The line's Code is used as the parameter name.
				if ((value && ThirdItem.IsEditAllowed) || ((!value) && FirstItem.IsEditAllowed))
				{
					ReportMetricaEvent(MetrikaEvents.PushNotificationChanged, value ? MetrikaEvents.Params.TurnOnPush : MetrikaEvents.Params.TurnOnSms, Code);
				}
				// ThirdItem always takes the new value, while FirstItem gets the inverse only when
				// it is editable. For example, true with a locked FirstItem leaves both cells
				// true.
				ThirdItem.Value = value;
				if (FirstItem.IsEditAllowed)
				{
					FirstItem.Value = !value;
				}
				RaisePropertyChanged(() => IsEnabledPush);
			}
		}

		[JsonIgnore]
		public bool SwitchPushAndSms
		{
			get
			{
				return this.FirstItem.IsEditAllowed
					   && this.ThirdItem.IsEditAllowed;
			}
		}

		[JsonIgnore]
		public bool IsPushSmsContentVisible
		{
			get
			{
				// True when neither paired cell is editable.
				return !this.FirstItem.IsEditAllowed
					   && !this.ThirdItem.IsEditAllowed;
			}
		}

		[JsonIgnore]
		public ICommand EnabledPushSmsCommand
		{
			// Created on first read and reused afterwards.
			get { return _enablePushSmsCommand = _enablePushSmsCommand ?? new MvxCommand(DoEnabledPushSmsCommand); }
		}

		/// <summary>
		/// Определеяет последний элемент в списке
		/// </summary>
		[JsonIgnore]
		public bool IsLastInList
		{
			get;
			set;
		}

		#endregion

		protected IMetrica _metrica;

		#region Metrica

		protected void ReportMetricaEvent(string eventName, string singleParameterValue, string parameterName = "parameter")
		{
			// Nothing is sent when eventName fails HasValue.
			if (eventName.HasValue())
			{
				MetricaParameter p = new MetricaParameter();
				// Builds a single-entry parameter map, with parameterName as the key and
				// singleParameterValue as the value.
				p.Parameters.Add(parameterName, singleParameterValue);
				_metrica.ReportEvent(eventName, p);
			}
		}

		#endregion

		#region Commands

		private void DoEnabledPushSmsCommand()
		{
			ReportMetricaEvent(MetrikaEvents.PushNotificationChanged, MetrikaEvents.Params.TurnOn, Code);

			// The setter already raises IsEnabledPush. IsEnabledPushAndSmsVisible has to be raised
			// here because turning ThirdItem on makes it false.
			IsEnabledPush = true;
			RaisePropertyChanged(() => this.IsEnabledPush);
			RaisePropertyChanged(() => this.IsEnabledPushAndSmsVisible);
		}

		#endregion

		#region Constructor

		public BaseNotificationSettingsLine()
		{
			// Every construction resolves IMetrica from the Mvx container, so it must be
			// registered before any line is created.
			_metrica = Mvx.Resolve<IMetrica>();
		}

		#endregion
	}
}
