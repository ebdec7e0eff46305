/*
 * Spinner adapter over a dictionary from DebtType to ActionSheetOption that shows each option's
 * Text in the debts_filter_spinner layout. A position is turned into an entry through ElementAt
 * over the dictionary's enumeration order, both for the shown text and in GetItemKey, so the same
 * index gives back the DebtType of the chosen row. The closed view and drop-down rows both go
 * through GetSpinerView, and each call can report a row height through ItemHeightChanged.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Acr.UserDialogs;
using Android.Content;
using Android.Graphics;
using Android.Views;
using Android.Widget;
using SolnoLor.Client.Droid.Helpers;
using SolnoLor.Common.ViewModels.CustomServices;

namespace SolnoLor.Client.Droid.Extensions.Adapters
{
    public class DebtsFilterAdapter : BaseAdapter
    {
        Context _context;
        Dictionary<DebtType, ActionSheetOption> _objects;

        public Dictionary<DebtType, ActionSheetOption> Objects => _objects;

        public DebtsFilterAdapter(Context context, Dictionary<DebtType, ActionSheetOption> objects)
        {
            _context = context;
            _objects = objects;
        }

        public Action<double> ItemHeightChanged { get; set; }

        public View GetSpinerView(int position, View convertView, ViewGroup parent, bool dropdown)
        {
            var item = _objects.ElementAt(position);
            var inflator = LayoutInflater.From(parent.Context);
            // A recycled convertView is reused, and a new row is inflated only when none is
            // supplied.
            var view = convertView ?? inflator.Inflate(Resource.Layout.debts_filter_spinner, parent, false);

            var text = view.FindViewById<TextView>(Resource.Id.debts_filter_spinner_title);
            text.Text = _objects.ElementAt(position).Value.Text;
            text.ChangeStandartFont("fonts/Roboto-Regular.ttf", TypefaceStyle.Normal);

            // The reported height is whatever the last measure pass set, which is 0 for a row that
            // has just been inflated and not yet measured.
            if (ItemHeightChanged != null)
            {
                ItemHeightChanged(view.MeasuredHeight);
            }

            return view;
        }

        public override int Count
        {
            get
            {
                // A null dictionary counts as zero rows.
                if (_objects != null)
                {
                    return _objects.Count;
                }

                return 0;
            }
        }

        public override Java.Lang.Object GetItem(int position)
        {
            // The text is wrapped in a Java string, because the Android adapter API returns Java
            // objects.
            return new Java.Lang.String(_objects.ElementAt(position).Value.Text);
        }

        public override long GetItemId(int position)
        {
            // Row ids are the positions, so they change if the dictionary's order changes.
            return position;
        }

        public override View GetDropDownView(int position, View convertView, ViewGroup parent)
        {
            return GetSpinerView(position, convertView, parent, true);
        }

        public DebtType GetItemKey(int position)
        {
            // Uses the same ElementAt indexing as the shown text, keeping key and label aligned
            // for a position.
            return _objects.ElementAt(position).Key;
        }

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            return GetSpinerView(position, convertView, parent, false);
        }
    }
}
