/*
 * Filters the adapter's mixed list of catalog categories and passports by a case-insensitive
 * substring of their titles. PerformFiltering builds the matches from the list given at
 * construction and wraps each one in a Java object. PublishResults unwraps them into the owning
 * adapter's Items and notifies the adapter. This class never reassigns originalData, so each new
 * query starts from the full list rather than from the previous result.
 */
using System.Collections.Generic;
using System.Linq;
using Android.Runtime;
using Android.Widget;
using Java.Lang;
using MvvmCross.Platform.Droid;
using SolnoLor.Entities.Catalog;

namespace SolnoLor.Client.Droid.Views
{
    class CatalogCategoryServicesFilter : Filter
    {
        private readonly CatalogCategoryServicesRecyclerAdapter _owner;
        private List<object> filteredData;
        /// <summary>
        /// Holds the list the adapter passed in. Publishing gives the adapter a new list, so this
        /// reference keeps the unfiltered items.
        /// </summary>
        public List<object> originalData;
        private string TAG = "CatalogCategoryServicesView";

        public CatalogCategoryServicesFilter(CatalogCategoryServicesRecyclerAdapter owner, List<object> data)
        {
            _owner = owner;
            filteredData = data;
            originalData = data;
        }

        /// <summary>
        /// Android calls this off the UI thread, so it builds a result object instead of changing
        /// the adapter directly.
        /// </summary>
        protected override FilterResults PerformFiltering(ICharSequence constraint)
        {
            try
            {
                // A null constraint becomes empty text, and every title contains the empty string,
                // so all items pass. Example: the query "pas" matches the title "Passport" once
                // both are lowered.
                var searchText = constraint == null ? string.Empty : constraint.ToString();

                filteredData = new List<object>();
                foreach (object item in originalData)
                {
                    if (item is CatalogCategory)
                    {
                        if (((CatalogCategory)item).Title.ToLower().Contains(searchText.ToLower()))
                        {
                            filteredData.Add(item);
                        }
                    }
                    else
                    {
                        // Any item that is not a CatalogCategory is cast to Passport.
                        if (((Passport)item).Title.ToLower().Contains(searchText.ToLower()))
                        {
                            filteredData.Add(item);
                        }
                    }
                }

                // FilterResults.Values must hold Java objects, so each .NET item is wrapped here.
                // PublishResults unwraps them with ToNetObject.
                var javaObjects = new Object[filteredData.Count];
                for (int i = 0; i < filteredData.Count; ++i)
                {
                    javaObjects[i] = filteredData[i].ToJavaObject();
                }

                var result = new FilterResults();
                result.Count = filteredData.Count;
                result.Values = javaObjects;

                constraint?.Dispose();

                return result;
            }
            catch (System.Exception e)
            {
                // Any exception is logged with its stack trace, and an empty result is returned,
                // which empties the list when it is published.
                Android.Util.Log.Debug(TAG, e.StackTrace);
                return new FilterResults { Count = 0, Values = new Object[0] };
            }
        }

        protected override void PublishResults(ICharSequence constraint, FilterResults results)
        {
            using (var value = results.Values)
            {
                _owner.Items = value.ToArray<Object>().Select(r => r.ToNetObject<object>())
                                                                .ToList();
            }
            // The whole list is redrawn, because rows may have been added, removed or reordered.
            _owner.NotifyDataSetChanged();

            // Don't do this and see GREF counts rising
            constraint?.Dispose();
            results.Dispose();
        }

        public override ICharSequence ConvertResultToStringFormatted(Object resultValue)
        {
            // Items wrapped by ToJavaObject arrive here as MvxJavaContainer, and the wrapped
            // object's ToString supplies the text. Any other value falls back to the base
            // conversion.
            var container = resultValue as MvxJavaContainer;
            if (container != null)
            {
                Java.Lang.ICharSequence str = new Java.Lang.String(container.Object.ToString());
                return str;
            }
            return base.ConvertResultToStringFormatted(resultValue);
        }
    }
}
