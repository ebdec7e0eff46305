/*
 * Wraps a CoreMessage for display. It exposes the message text as styled HTML, next to a
 * status-history decor and attachment decors that callers assign after construction.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using SolnoLor.Common.Helpers;
using SolnoLor.Common.ViewModels.Entities.Base;
using SolnoLor.Common.ViewModels.Entities.DecoratedEntities;
using SolnoLor.Common.ViewModels.Geps;
using SolnoLor.Entities.Geps;

namespace SolnoLor.Common.ViewModels.Entities
{
	/// <summary>
	/// Обертка для сообщения
	/// </summary>
	public class GepsMessageWrapper : BaseDecoratedEntity<CoreMessage>
	{
		/// <summary>
		/// Leaves Entity unset, so MainMessageTextAsHtml must not be read until Entity has been
		/// assigned.
		/// </summary>
		protected GepsMessageWrapper()
		{ }

		public GepsMessageWrapper(CoreMessage message)
		{
			Entity = message;
		}

		#region Properties

		/// <summary>
		/// Текст сообщения в виде стилизованного html для отображения
		/// </summary>
		public string MainMessageTextAsHtml
		{
			get
			{
				// Recomputed from Entity.Text on every read; the result is not cached.
				return HtmlHelper.GetStyledHtml(Entity.Text);
			}
		}

		public GepsStatusHistoryDecor Status { get; set; }

		public List<GepsAttachmentDecor> Attachments { get; set; }

		#endregion
	}
}
