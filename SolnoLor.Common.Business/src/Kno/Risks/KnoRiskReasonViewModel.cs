/*
 * Shows why a risk was assigned, for a risk passed in as a JSON string from the risk detail
 * screen. Init deserializes that string into the stored item. Activated then rebuilds one section
 * from it: a centered bold title, an optional date, an optional reason heading with the reason
 * text, and a fixed description. BuildItems reads the item's fields directly, so Init must have
 * received a non-empty string before Activated runs.
 */
namespace SolnoLor.Common.Business.ViewModels.Kno.Risks
{
    using SolnoLor.ContentProviders.Face;
    using SolnoLor.Entities.KNO;
    using System.Collections.Generic;
    using SolnoLor.Common.Business.ViewModels.Kno.Base;
    using MvvmCross.Platform;
    using MvvmCross.Platform.Platform;
    using MvvmCross.Platform.UI;
    using SolnoLor.Common.Business.ViewModels.Kno.Requirements;
    using SolnoLor.Utilities.Helpers;
    using SolnoLor.Common.ViewModels.Base;

    /// <summary>
    /// ViewModel, представляющая детальную информацию о причине отнесения к категории риска в разделе "КНО".
    /// </summary>
    public class KnoRiskReasonViewModel : BusyCapableViewModel, IKnoSectionListViewModel
    {
        /// <summary>
        /// Starts empty so bindings read an empty list before Activated runs; BuildItems replaces
        /// it.
        /// </summary>
        private List<SectionItem> _sections = new List<SectionItem>();

        private KnoRiskItem _item;

        /// <summary>
        /// Секции с информацией о причине риска.
        /// </summary>
        public List<SectionItem> Sections
        {
            get
            {
                return _sections;
            }

            set
            {
                _sections = value;
                RaisePropertyChanged(() => Sections);
            }
        }

        /// <summary>
        /// Ответ сервиса
        /// </summary>
        public KnoRiskItem RiskItem => _item;

        /// <summary>
        /// Page title.
        /// </summary>
        public override string PageTitle => StringResources_Business.KNO_RiskDetail_Page_Title;

        /// <summary>
        /// Инициализация вью-модели.
        /// </summary>
        public void Init(Parameter parameter)
        {
            // An empty or null string leaves _item as it was.
            if (!string.IsNullOrEmpty(parameter.Serialized))
            {
                _item = Mvx.Resolve<IMvxJsonConverter>().DeserializeObject<KnoRiskItem>(parameter.Serialized);
            }
        }

        //метод, вызываемый при всплытии экрана в текущий стек навигации (Activity в Android или ViewController в iOS, или просто представления в Windows и WindowsPhone)
        public override void Activated()
        {
            base.Activated();
            // Rows are rebuilt from scratch on each activation, so returning to the screen does
            // not duplicate them.
            BuildItems();
        }

        private void BuildItems()
        {
            // The field is set directly, and the change is raised at the end once all rows are in.
            _sections = new List<SectionItem>();
            SectionItem headerSection = new SectionItem();
            _sections.Add(headerSection);

            headerSection.Rows.Add(
                new TextRow
                {
                    TextAligment = ItemTextAligment.Center,
                    Title = StringResources_Business.KNO_RiskReason_Title,
                    TitleColor = MvxColors.Black,
                    TextSize = TextSize.Large,
                    IsBoldTextStyle = true
                }
            );

            // The date row is added only when the risk has a date, formatted with ToLocalString.
            if (_item.RiskDate.HasValue)
            {
                var DateTimeRow = new WaitingRow
                {
                    Title = StringResources_Business.KNO_RiskReason_ReasonDateRow_Title,
                    TextAligment = ItemTextAligment.Left,
                    TitleColor = Colors.SecondaryTextGray,
                    TimeToWaitColor = MvxColors.Black,
                    TimeToWait = _item.RiskDate.Value.ToLocalString(),
                };

                headerSection.Rows.Add(DateTimeRow);
            }

            // Only null is checked here, so an empty reason still adds the heading and an empty
            // text row.
            if (_item.RiskReason != null)
            {
                headerSection.Rows.Add(
                    new TextRow
                    {
                        Title = StringResources_Business.KNO_RiskReason_ReasonRow_Title,
                        TitleColor = MvxColors.Black
                    }
                );

                headerSection.Rows.Add(
                    new TextRow
                    {
                        Title = _item.RiskReason,
                        TitleColor = Colors.SecondaryTextGray
                    }
                );
            }

            // This fixed text is always added last, whatever the item holds.
            headerSection.Rows.Add(
                new TextRow
                {
                    Title = StringResources_Business.KNO_RiskReason_StaticDescription,
                    TitleColor = Colors.SecondaryTextGray,
                    TextAligment = ItemTextAligment.Left
                }
            );

            RaisePropertyChanged(() => Sections);
            RaisePropertyChanged(() => RiskItem);
        }

        /// <summary>
        /// Navigation parameter that carries the whole risk as one serialized string property.
        /// </summary>
        public class Parameter
        {
            public string Serialized
            {
                get;
                set;
            }
        }
    }
}
