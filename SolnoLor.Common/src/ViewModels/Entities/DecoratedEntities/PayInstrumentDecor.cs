/*
 * Wraps a stored payment instrument for display, exposing its id, its card type code and its name
 * as the shown card number. Card type codes VISA and MASTER_CARD are kept as constants.
 */
using SolnoLor.Common.ViewModels.Entities.Base;
using SolnoLor.Entities.Profile;

namespace SolnoLor.Common.ViewModels.Entities.DecoratedEntities
{
    public class PayInstrumentDecor : BaseDecoratedEntity<PayInstrument>
    {
        public const string VISA = "VISA";
        public const string MASTER_CARD = "MASTER_CARD";

        private string _cardNumber;
        private string _type;
        private int _instrumentId;

        public PayInstrumentDecor()
        {
        }

        public PayInstrumentDecor(PayInstrument data) : base(data)
        {
        }

        public string Type
        {
            get
            {
                // Instruments without card info report an empty type rather than failing.
                if (Entity.CardInfo == null)
                {
                    return string.Empty;
                }
                return Entity.CardInfo.CardTypeCode;
            }
        }

        public int Id
        {
            get
            {
                return Entity.InstrumentId;
            }
        }

        public string CardNumber
        {
            get
            {
                // A missing entity gives an empty string; the instrument name serves as the
                // displayed card number.
                if (Entity == null)
                {
                    return string.Empty;
                }
                return Entity.InstrumentName;
            }
        }
    }
}
