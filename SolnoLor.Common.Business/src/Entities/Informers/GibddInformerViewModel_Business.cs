/*
 * Turns a fines informer response into display state for a view model. SetResponse stores the
 * response, builds the sorted list of visible fines, sets discount, total and last-update values,
 * and then starts SetFinesGroups. SetFinesGroups reads the stored Response and the Debts list that
 * SetResponse set just before it, and fills two group lists: one for fines not selected by the
 * white list and one for regional fines. InfoString picks the informer caption from Status.
 * InformerSelect reports a metric event and opens the debts screen filtered to this debt type.
 */
using MvvmCross.Platform;
using MvvmCross.Platform.IoC;
using SolnoLor.Common.Business.Extensions;
using SolnoLor.Common.Component;
using SolnoLor.Common.Extensions;
using SolnoLor.Common.Helpers;
using SolnoLor.Common.ViewModels.CustomServices;
using SolnoLor.Common.ViewModels.Entities;
using SolnoLor.Common.ViewModels.Entities.Informers;
using SolnoLor.Entities;
using SolnoLor.Entities.CustomServices;
using SolnoLor.Entities.Extensions;
using SolnoLor.Entities.Informers;
using SolnoLor.Utilities;
using SolnoLor.Utilities.Helpers;
using SolnoLor.Utilities.Interfaces;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace SolnoLor.Common.Business.ViewModels.Entities.Informers
{
	public class GibddInformerViewModel_Business : GibddInformerViewModel
	{
		public override void InformerSelect(bool withFilter = true)
		{
			// The event carries one parameter that marks navigation as starting from the main
			// screen.
			var metricaParameter = new MetricaParameter
			{
				Parameters =
					{
						{MetrikaEvents.Params.Navigated, MetrikaEvents.Params.Main}
					}
			};

			Mvx.Resolve<IMetrica>().ReportEvent(MetrikaEvents.InformerAuto, metricaParameter);
			// The anonymous object passes debtType as the navigation parameter, so DebtsViewModel
			// opens with only this debt type.
			ShowViewModel<DebtsViewModel>(new
			{
				debtType = DebtType.Gibdd
			});
		}

		public override async Task<bool> CheckParamsChanged()
		{
			return false;
		}

		public override string InfoString
		{
			get
			{
				// Any status not listed here gives an empty caption.
				switch (this.Status)
				{
					case ServiceInformerStatus.HasInfo:
						return $"{TextHelper.SumToStringFrendly(Total, round: false)} ₽";
					case ServiceInformerStatus.NoInfo:
						// NoCars turns "no info" into a prompt to add a car rather than a
						// not-found message.
						if (NoCars)
							return StringResources.AddCar;
						else
							return StringResources.Informers_NotFound;
					case ServiceInformerStatus.DataError:
						return StringResources_Business.DataError;
					case ServiceInformerStatus.GibddNotActivated:
						return StringResources.Informers_GibddNotActive;
					default:
						return string.Empty;
				}
			}
		}

		public override void SetResponse(GibddFinesInformerResult response)
		{
			try
			{
				// The response is stored even when it is null, and in that case nothing else below
				// changes. SetFinesGroups reads this field, so it must be set first.
				this.Response = response;

				if (this.Response != null)
				{
					// This query is lazy, so each later enumeration wraps the items again in new
					// GibddFineDecor objects.
					IEnumerable<GibddFineDecor> decorationItems = response?.Content?.Form?.Items?.Select(dec => new GibddFineDecor(dec)) ?? Enumerable.Empty<GibddFineDecor>();
					// OrderBy on HasValue puts undated fines first, because false sorts before
					// true. Dated fines follow, newest first. Hidden fines are dropped.
					this.Debts = decorationItems.OrderBy(x => x.DebtDate.HasValue)
												.ThenByDescending(x => x.DebtDate)
												.Where(x => x.IsVisible)
												.Cast<IDebt>()
												.ToList();

                    // SetFinesGroups is async void and is not awaited. The discount and total
                    // lines below run as soon as it reaches its first unfinished await, so the
                    // group lists may be assigned after SetResponse returns.
                    SetFinesGroups();

					
					if (decorationItems != null)
					{
						// A discount is shown only when at least one visible fine has an original
						// sum and the form also carries an original total.
						if (decorationItems.Any(x => x.IsVisible && x.OriginalSum.HasValue) &&
						    response.Content.Form.OriginalTotal != null)
						{
							this.HasDiscount = true;
							this.OriginalTotal = response.Content.Form.OriginalTotal.Value;
							// The discount date is the earliest discount deadline that is still in
							// the future, taken among visible, unpaid, discounted fines.
							this.DiscountDate = decorationItems.Where(x => x.IsVisible && x.IsPaid == false && x.HasDiscount && x.DiscountDateTime > DateTime.Now).Min(y => y.DiscountDateTime);

						}
						else
						{
							HasDiscount = false;
						}
					}

					// A missing form or total gives 0.
					Total = response?.Content?.Form?.Total ?? 0;

					// A single request date wins. Otherwise the latest date across all keyed
					// request parameters is used. If neither exists, LastUpdate keeps its previous
					// value.
					if (response?.Content?.Form?.RequestParams?.LastUpdate != null)
					{
						this.LastUpdate = response.Content.Form.RequestParams.LastUpdate.Value;
					}
					else if (response?.Content?.Form?.KeyedRequestParams != null && response.Content.Form.KeyedRequestParams.Any())
					{
						this.LastUpdate = response.Content.Form.KeyedRequestParams.Max(x => x.Value.LastUpdate);
					}
				}
			}
			catch (Exception ex)
			{
				// Any exception in the steps above is only traced. Values assigned before the
				// failure stay in place.
				Mvx.Trace("Unable validate informer");
			}
		}

        private async void SetFinesGroups()
        {            
            var finesGroups = new List<FinesGroup>();

            // The personal data result is discarded. The call only has to finish before grouping
            // starts.
            await Mvx.Resolve<IProfileComponent>().GetPersonalData();

            if (Response?.Content?.Form?.Items?.Any() == true)
            {
                if (Response?.Content?.Form?.KeyedRequestParams?.Any() == true)
                {
                    var decorationItems = Response?.Content?.Form?.Items.Select(dec => new GibddFineDecor(dec));

                    //Create groups for cars
                    foreach (var item in Response.Content.Form.KeyedRequestParams)
                    {
                        // One group is made per keyed parameter whose Type is set. A new group is
                        // skipped when an existing group key equals that Type, ignoring case. A
                        // Status of "5" marks the group as having an incorrect registration
                        // certificate or plate number.
                        if (item.Value?.Type?.HasValue() == true && !finesGroups.Any(x => x.Key?.ToLower() == item.Value?.Type?.ToLower()))
                        {
                            finesGroups.Add(new FinesGroup
                            {
                                LinkedParams = item.Value,
                                Key = item.Key,
                                EmptyMessage = StringResources.FineEmptyGroupMessage,
                                IsStsOrNumberIncorrect = item.Value?.Status == "5"
                            });
                        }
                    }

                    // Only visible fines not selected by the white list are placed here, using the
                    // same undated-first, newest-first order as Debts.
                    foreach (var item in decorationItems.Where(x => x.IsVisible && !x.SelectedByWhiteList).OrderBy(x => x.DebtDate.HasValue).ThenByDescending(x => x.DebtDate))
                    {
                        // Matching ignores case and the substring "mode"; a group whose key equals
                        // the ParamsKey wins, else the first group in insertion order whose key
                        // contains it. A fine without a ParamsKey joins no group.
                        var it = item.ParamsKey == null ? null
                            : finesGroups.FirstOrDefault(x => x.Key?.ToLower().Replace("mode", "") == item.ParamsKey.ToLower().Replace("mode", ""))
                              ?? finesGroups.FirstOrDefault(x => (x.Key?.ToLower().Replace("mode", "").Contains(item.ParamsKey.ToLower().Replace("mode", ""))) ?? false);

                        if (it != null)
                        {
                            it.Add(item);
                        }
                    }
                }
            }


            // Groups whose linked parameters share a registration certificate number are merged.
            // The absorbed group is collected here and removed after the loop, so the list is not
            // changed while it is being enumerated.
            var distelGroups = new List<FinesGroup>();

            foreach (var grp in finesGroups)
            {
                // A group that was already absorbed is skipped, so in each matching pair only the
                // first group met merges the other one.
                if (grp.LinkedParams.CarNumber.HasValue()
                    && grp.LinkedParams.StsNumber.HasValue()
                    && !distelGroups.Contains(grp))
                {
                    // The car model comes from the first fine in the group that has one, and it is
                    // written back into the shared linked parameters.
                    grp.LinkedParams.CarModel = grp.FirstOrDefault(x => x.CarModel.HasValue())?.CarModel;

                    // Only the first other group with the same certificate is merged. For example,
                    // groups A, B and C sharing one certificate leave A with B's fines, while C
                    // stays separate.
                    var distel = finesGroups.FirstOrDefault(x => x.Key != grp.Key && grp.LinkedParams.StsNumber == x.LinkedParams.StsNumber);

                    if (distel != null)
                    {
                        grp.AddRange(distel);
                        distelGroups.Add(distel);
                    }
                }
            }

            foreach (var rem in distelGroups)
            {
                finesGroups.Remove(rem);
            }

            // Groups flagged as incorrect come first, then the others by total in descending
            // order.
            FinesGroups = finesGroups.OrderByDescending(x => x.IsStsOrNumberIncorrect)
                                    .ThenByDescending(x => x.Total).Cast<IGrouping<string, GibddFineDecor>>().ToList();

            Settings.IsDebtsListGrouped = FinesGroups.Count > 3;
            finesGroups = new List<FinesGroup>();


            if (Response?.Content?.Form?.Items?.Any() == true)
            {
                if (Response?.Content?.Form?.KeyedRequestParams?.Any() == true)
                {
                    var decorationItemsRegional = Response?.Content?.Form?.Items.Select(dec => new GibddFineDecor(dec));

                    foreach (var item in Response.Content.Form.KeyedRequestParams)
                    {
                        // Unlike the first pass, any non-empty key creates a group, whatever its
                        // Type.
                        if (item.Key?.HasValue() == true && !finesGroups.Any(x => x.Key == item.Key?.ToLower()))
                        {
                            finesGroups.Add(new FinesGroup
                            {
                                LinkedParams = item.Value,
                                Key = item.Key,
                                EmptyMessage = StringResources.FineEmptyGroupMessage,
                                IsStsOrNumberIncorrect = item.Value?.Status == "5"
                            });
                        }
                    }

                    // This second pass takes only visible fines that the white list selected, and
                    // matches them to groups by key in the same way as the first pass.
                    foreach (var item in decorationItemsRegional.Where(x => x.IsVisible && x.SelectedByWhiteList).OrderBy(x => x.DebtDate.HasValue).ThenByDescending(x => x.DebtDate))
                    {
                        var it = item.ParamsKey == null ? null
                            : finesGroups.FirstOrDefault(x => x.Key.ToLower().Replace("mode", "") == item.ParamsKey.ToLower().Replace("mode", ""))
                              ?? finesGroups.FirstOrDefault(x => x.Key.ToLower().Replace("mode", "").Contains(item.ParamsKey.ToLower().Replace("mode", "")));

                        if (it != null)
                        {
                            it.Add(item);
                        }
                    }
                }
            }


            distelGroups = new List<FinesGroup>();

            foreach (var grp in finesGroups)
            {
                if (grp.LinkedParams.CarNumber.HasValue() && grp.LinkedParams.StsNumber.HasValue()
                    && !distelGroups.Contains(grp))
                {
                    var distel = finesGroups.FirstOrDefault(x => x.Key != grp.Key && grp.LinkedParams.StsNumber == x.LinkedParams.StsNumber);

                    if (distel != null)
                    {
                        grp.AddRange(distel);
                        distelGroups.Add(distel);
                    }
                }
            }

            foreach (var rem in distelGroups)
            {
                finesGroups.Remove(rem);
            }

            // This reads the already filtered and sorted Debts list. It takes white-listed fines
            // that have an INN but no car number, whichever keyed group they joined above.
            var regionalItems = this.Debts.OfType<GibddFineDecor>().Where(x => x.SelectedByWhiteList && x.Inn.HasValue() && !x.CarNumber.HasValue());
            var regionalGroups = new Dictionary<string, FinesGroup>();

            foreach (var item in regionalItems)
            {
                if (regionalGroups.ContainsKey(item.Inn))
                {
                    regionalGroups[item.Inn].Add(item);
                }
                else
                {
                    // A fine with a new INN opens a group keyed by that INN. The group is always
                    // flagged as incorrect and its linked parameters carry only the INN. Later
                    // fines with the same INN are appended to it.
                    var grp = new FinesGroup
                    {
                        Key = item.Inn, 
                        EmptyMessage = StringResources.FineEmptyGroupMessage, 
                        IsStsOrNumberIncorrect = true,
                        LinkedParams = new GibddFinesFormParams()
                        {
                            Inn = item.Inn
                        }
                    };

                    grp.Add(item);
                    regionalGroups.Add(item.Inn, grp);
                }
            }

            if (regionalGroups.Count > 0)
            {
                finesGroups.AddRange(regionalGroups.Values);
            }

            // Regional groups are ordered by total alone, in descending order, with no priority
            // for incorrect groups.
            RegionalFinesGroups = finesGroups.OrderByDescending(x => x.Total).Cast<IGrouping<string, GibddFineDecor>>().ToList();
            Settings.IsDebtsListGrouped = RegionalFinesGroups.Count > 3;
        }
    }
}
