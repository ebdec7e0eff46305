/*
 * Wraps a feed message for display: the constructor rewrites the message text once, the
 * pass-through properties read entity fields, IsExpanded and FormattedText hold view state that
 * raises change notifications, and the remaining properties read named extra parameters through
 * GetAddParam.
 */
using System.Windows.Input;
using SolnoLor.Common.ViewModels.Entities.Base;
using SolnoLor.Entities.Feed;

namespace SolnoLor.Common.ViewModels.Entities.Geps
{
    public class GepsMessageDecor : BaseDecoratedEntity<Message>
    {
        private bool _isExpanded;
        private string _formattedText;

        public GepsMessageDecor(Message entity) : base(entity)
        {
            // The text is rewritten on the wrapped entity itself, so anything holding the same
            // message sees the converted version; null or empty text becomes an empty string.
            if (!string.IsNullOrEmpty(Entity.Text))
            {
                Entity.Text = Entity.Text.Replace("\n", "<br>");

                // The fine-information phrase is swapped for a line break, while the disagreement
                // phrase is removed entirely.
                if (Entity.Text.Contains(StringResources.PaymentDetailsView_InformationAboutFine))
                    Entity.Text = Entity.Text.Replace(StringResources.PaymentDetailsView_InformationAboutFine, "<br>");
                if (Entity.Text.Contains(StringResources.DoNotAgreeWithFine))
                    Entity.Text = Entity.Text.Replace(StringResources.DoNotAgreeWithFine, string.Empty);
            }
            else
                Entity.Text = string.Empty;
        }

        public bool IsExpanded
        {
            get { return _isExpanded; }
            set
            {
                _isExpanded = value;
                RaisePropertyChanged(() => IsExpanded);
            }
        }

        /// <summary>
        /// True only when IsRead compares equal to false; a null entity gives false.
        /// </summary>
        public bool IsUnread => Entity?.IsRead == false;
        public bool IsMarkVisible => Entity.IsLegal;
        public string DirectionCode => Entity.DirectionCode;
        public long MessageId => Entity.MessageId;
        public string SendDate => Entity.SendDate;
        public string FromName => Entity.FromName;
        public string Subject => Entity.Subject;
        public string Text => Entity.Text;

        public string FormattedText
        {
            get { return _formattedText; }
            set
            {
                _formattedText = value;
                RaisePropertyChanged(() => FormattedText);
            }
        }

        /// <summary>
        /// Lower-casing makes the match case-insensitive; a missing parameter gives false.
        /// </summary>
        public bool IsGibdd => GetAddParam("service_template_new_bill")?.ToLower().Contains("gibdd") == true;
        public string LinksFkNumber => GetAddParam("linksFkNumber");
        public string FkNumber => GetAddParam("fknumber");
        public string Uin => GetAddParam("uin");
        public string FkNumberHash => GetAddParam("fknumberHash");
        public System.Collections.Generic.List<global::SolnoLor.Entities.Geps.GepsAttachment> Attachments => Entity.Attachments;

        public ICommand ShowFaqAppealCommand { get; set; }

        /// <summary>
        /// Yields null when the entity, its AddParams dictionary or the key is absent, e.g. Uin is
        /// null for a message without a "uin" entry.
        /// </summary>
        public string GetAddParam(string name) => Entity?.AddParams?.ContainsKey(name) == true ? Entity.AddParams[name] : null;
    }
}
