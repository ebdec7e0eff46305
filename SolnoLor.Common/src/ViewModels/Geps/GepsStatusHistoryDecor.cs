/*
 * Wraps a status history entity for display. Date, comments, originator and raw status read and
 * write straight through to the wrapped Entity. The status mnemonic is kept on the decorator
 * itself and is turned into a fixed Russian label.
 */
using System;
using SolnoLor.Common.ViewModels.Entities.Base;
using SolnoLor.Entities.Geps;

namespace SolnoLor.Common.ViewModels.Geps
{
	/// <summary>
	/// Декоратор для статусов
	/// </summary>
	public class GepsStatusHistoryDecor : BaseDecoratedEntity<GepsStatusHistory>
	{
		/// <summary>
		/// Leaves StatusMnemonic null, so StatusFriendlyName returns the fallback label.
		/// </summary>
		public GepsStatusHistoryDecor(GepsStatusHistory e) : base(e)
		{
		}

		public GepsStatusHistoryDecor(GepsStatusHistory e, string mnemonic) : base(e)
		{
			StatusMnemonic = mnemonic;
		}

		/// <summary>
		/// Расширенное наименование статуса
		/// </summary>
		public string StatusMnemonic { get; private set; }

		/// <summary>
		/// Человеческое наименование статуса
		/// </summary>
		public string StatusFriendlyName
		{
			get
			{
				// Matching is exact and case-sensitive, so any other value, including null, gives
				// the fallback text.
				switch (StatusMnemonic)
				{
					case "PROCESSED":
						return "Обработано";

					case "DELIVERED_TO_USER":
						return "Доставлено";
				}

				return "Неопределено";
			}
		}

		/// <summary>
		/// Дата
		/// </summary>
		public DateTime? CreateDate { get { return Entity.CreateDate; } set { Entity.CreateDate = value; } }

		public string CreateDateFormatted
		{
			get
			{
				// A missing date shows as an empty string instead of throwing on Value.
				if (CreateDate == null) return string.Empty;

				return CreateDate.Value.ToString("dd.MM.yyyy HH:mm");
			}
		}

		/// <summary>
		/// Комментарий
		/// </summary>
		public string Comments { get { return Entity.Comments; } set { Entity.Comments = value; } }

		/// <summary>
		/// Инициатор изменения статуса
		/// </summary>
		public string Originator { get { return Entity.Originator; } set { Entity.Originator = value; } }

		/// <summary>
		/// This is the entity's own status, separate from StatusMnemonic, so changing it leaves
		/// StatusFriendlyName unchanged.
		/// </summary>
		public string StatusOriginalName { get { return Entity.Status; } set { Entity.Status = value; } }
	}
}
