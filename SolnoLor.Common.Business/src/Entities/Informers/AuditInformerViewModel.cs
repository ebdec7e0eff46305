/*
 * A dashboard tile view model for inspections. It holds the counts of past, current and upcoming
 * inspections and a selected inspection type, and exposes them as labelled strings for binding.
 * SetResponse copies the three counts from a loaded AuditInformerResult and then invokes the
 * InformerUpdated callback. SetTypeResponse separately fetches the type through the content
 * provider resolved in the constructor. InformerSelect reports a metrics event and navigates to
 * the inspection tab list, passing whatever counts and type both loads have set by the time of the
 * tap.
 */
using System.Threading.Tasks;
using SolnoLor.Common.ViewModels.Entities;
using SolnoLor.Entities.Informers;
using System;
using SolnoLor.Common.Business.ViewModels.Knd;
using SolnoLor.ContentProviders.Face;
using SolnoLor.Common.ViewModels.CustomServices;
using SolnoLor.Entities.KND;
using MvvmCross.Platform;
using SolnoLor.Utilities.Interfaces;

namespace SolnoLor.Common.Business.ViewModels.Entities.Informers
{
    public class AuditInformerViewModel : InformerEntityViewModel<AuditInformerResult>
    {
        private int _past;
        private int _current;
        private int _upcoming;
        private KndType _type;
        private readonly IKndContentProvider _kndContentProvider;

        public AuditInformerViewModel()
        {
            // Resolved once from the MvvmCross container, so IKndContentProvider must be
            // registered before this view model is constructed; SetTypeResponse uses it.
            _kndContentProvider = Mvx.Resolve<IKndContentProvider>();
        }

        public int TotalLast
        {
            get
            {
                return _past;
            }
            set
            {
                // TotalLast stores into _past, the same field PastString reads.
                _past = value;
                RaisePropertyChanged(() => TotalLast);
            }
        }

        public int TotalCurrent
        {
            get { return _current; }
            set
            {
                _current = value;
                RaisePropertyChanged(() => TotalCurrent);
            }
        }

        public int TotalUpcoming
        {
            get { return _upcoming; }
            set
            {
                _upcoming = value;
                RaisePropertyChanged(() => TotalUpcoming);
            }
        }

        public KndType Type
        {
            get { return _type; }
            set
            {
                _type = value;
                RaisePropertyChanged(() => Type);
                // KndTypeString is computed from _type, so it is notified alongside Type.
                RaisePropertyChanged(() => KndTypeString);
            }
        }

        public string PastString
        {
            // Produces the label, a colon and a space, then the count; a count of 3 gives
            // "<label>: 3".
            get { return string.Format("{0}: {1}", StringResources_Business.Knd_Past, _past); }
        }

        public string CurrentString
        {
            get
            {
                return string.Format("{0}: {1}", StringResources_Business.Knd_Current, _current);
            }
        }

        public string UpcomingString
        {
            get
            {
                return string.Format("{0}: {1}", StringResources_Business.Knd_Upcoming, _upcoming);
            }
        }

        public string KndTypeString
        {
            get
            {
                // Only the three listed types map to singular labels; any other value yields an
                // empty string.
                switch (_type)
                {
                    case KndType.Current:
                        return StringResources_Business.Knd_Current_Single;
                    case KndType.Past:
                        return StringResources_Business.Knd_Past_Single;
                    case KndType.Upcoming:
                        return StringResources_Business.Knd_Upcoming_Single;
                    default:
                        return "";
                }
            }
        }

        public override async Task<bool> CheckNotActive()
        {
            // Returns false unconditionally; with no await in the body, the returned task is
            // already completed.
            return false;
        }

        public override async Task<bool> CheckParamsChanged()
        {
            return false;
        }

        public override string Title
        {
            get
            {
                return StringResources_Business.Audit_Informer;
            }
        }

        public override void InformerSelect(bool withFilter = true)
        {
            // The metrics event is reported before navigation starts.
            Mvx.Resolve<IMetrica>().ReportEvent(string.Format(MetrikaEvents.InformerKnd, MetrikaEvents.Params.Main, MetrikaEvents.Params.Navigated));
            // The parameter carries a snapshot of the counts and Type at the moment of the tap,
            // with no Id and the current local time in ticks as Date.
            ShowViewModel<KndTabListViewModel>(new KndTabListViewModel.Parameter()
            {
                SelectedType = Type,
                Id = null,
                TotalLast = TotalLast,
                TotalCurrent = TotalCurrent,
                TotalUpcoming = TotalUpcoming,
                Date = DateTime.Now.Ticks
            });
        }

        public override DebtType InformerType
        {
            get { return DebtType.Audit; }
        }

        /// <summary>
        /// The container hides the tile by setting Hidden; the inspections tile stays ahead of the
        /// debt tiles.
        /// </summary>
        public override bool IsVisible
        {
            get { return Status != ServiceInformerStatus.Hidden; }
        }

        public override int SortIndex
        {
            // A constant 0 places this tile first when tiles are ordered by SortIndex.
            get { return 0; }
        }

        public override AuditInformerResult Response
        {
            get;
            // The setter is protected, and in this class only SetResponse assigns Response.
            protected set;
        }

        public Action InformerUpdated
        {
            get;
            set;
        }

        public override void SetResponse(AuditInformerResult response)
        {
            Response = response;
            // A null response is stored, but the previous counts stay and the callback is skipped.
            if (Response != null)
            {
                // A non-null response must carry non-null Content.
                TotalLast = Response.Content.TotalLast;
                TotalCurrent = Response.Content.TotalCurrent;
                TotalUpcoming = Response.Content.TotalUpcoming;

                // The callback runs once, after all three counts are assigned, so a listener sees
                // a consistent set of totals.
                if (InformerUpdated != null)
                    InformerUpdated();
            }
        }

        public async Task SetTypeResponse()
        {
            // If the provider returns null, Type keeps its previous value; a non-null result must
            // have non-null Data.
            var request = await _kndContentProvider.GetInformerTypeContent();
            if (request != null)
            {
                Type = request.Data.Type;
            }
        }

        public override string InfoString
        {
            get
            {
                // In the Data status the inherited Total is shown. NoContent and Error show
                // resource messages, and every other status shows an empty string.
                switch (Status)
                {
                    case ServiceInformerStatus.Data:
                        return Total.ToString();
                    case ServiceInformerStatus.NoContent:
                        return StringResources.Informers_NotFound;
                    case ServiceInformerStatus.Error:
                        return StringResources_Business.DataError;
                    default:
                        return string.Empty;
                }
            }
        }

        /// <summary>
        /// Maps 1 to 12 to month names, January through December; any other index returns an empty
        /// string.
        /// </summary>
        private string MonthNameByIndex(int index)
        {
            switch (index)
            {
                case 1:
                    return StringResources_Business.Month_Jan;
                case 2:
                    return StringResources_Business.Month_Feb;
                case 3:
                    return StringResources_Business.Month_Mar;
                case 4:
                    return StringResources_Business.Month_Apr;
                case 5:
                    return StringResources_Business.Month_May;
                case 6:
                    return StringResources_Business.Month_Jun;
                case 7:
                    return StringResources_Business.Month_Jul;
                case 8:
                    return StringResources_Business.Month_Aug;
                case 9:
                    return StringResources_Business.Month_Sep;
                case 10:
                    return StringResources_Business.Month_Oct;
                case 11:
                    return StringResources_Business.Month_Nov;
                case 12:
                    return StringResources_Business.Month_Dec;
                default:
                    return "";
            }
        }
    }
}
