/*
 * Array adapter whose row count comes from the base objects list while each row's text comes from
 * a separate country list, so both lists must share order and length.
 */
using Android.Content;
using Android.Widget;
using System.Collections.Generic;
using System.Linq;
using Android.Views;
using SolnoLor.Entities.Security;

namespace SolnoLor.Client.Droid.Views.Profile.Verification
{
    class CountriesAdapter : ArrayAdapter
    {
        List<Country> _items = new List<Country>();
        public CountriesAdapter(Context context, int resource, System.Collections.IList objects, List<Country> cs)
            : base(context, resource, objects)
        {
            // Copied, so later changes to the passed list do not shift names; a copy shorter than
            // the base objects throws on the extra rows.
            _items = cs.ToList();
        }

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            var view = base.GetView(position, convertView, parent);
            var text = view.FindViewById<TextView>(Android.Resource.Id.Text1);

            text.Text = _items[position].Name;
            // TextView.TextSize is set in scaled pixels.
            text.TextSize = 14;

            return view;
        }
    }
}
