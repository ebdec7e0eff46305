/*
 * Serves as the adapter for a debt-filter spinner over a dictionary that maps each DebtType to an
 * ActionSheetOption. Positions map to entries by their enumeration order through ElementAt, and
 * GetItemKey turns a selected position back into its DebtType. The closed view and the drop-down
 * rows share one layout through GetSpinerView. The drop-down marks the selected row, using a
 * callback that is read again for each row.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Graphics;
using Android.Views;
using Android.Widget;
using SolnoLor.Business.Droid.Helpers;
using SolnoLor.Common.ViewModels.CustomServices;
using Acr.UserDialogs;

namespace SolnoLor.Business.Droid.Extensions.Adapters
{
    public class DebtsFilterAdapter : BaseAdapter, ISpinnerAdapter
    {
        /// <summary>
        /// This is called once per drop-down row, so the check mark always follows the current
        /// selection.
        /// </summary>
        Func<int> _selectedPosFunc;
        private Dictionary<DebtType, ActionSheetOption> _objects;        
        public Dictionary<DebtType, ActionSheetOption> Objects
        {
            get { return this._objects; }
        }

        public DebtsFilterAdapter(Func<int> selectedPosFunc, Dictionary<DebtType, ActionSheetOption> objects)
        {
            _selectedPosFunc = selectedPosFunc;
            _objects = objects;
        }

        /// <summary>
        /// This is raised with the row's MeasuredHeight each time a row is built.
        /// </summary>
        public Action<double> ItemHeightChanged
        {
            get;
            set;
        }
        public View GetSpinerView(int position, View convertView, ViewGroup parent, bool dropdown)
        {
            var item = this._objects.ElementAt(position);

            LayoutInflater inflater = LayoutInflater.From(parent.Context);

            // A recycled convertView is reused as is; a new row is inflated only when none is
            // given.
            View row = convertView == null ? inflater.Inflate(Resource.Layout.DebtsFilterSpinerLayout, parent, false) : convertView;

            var label = row.FindViewById<TextView>(Resource.Id.group_crit_text);

            label.Text = _objects.ElementAt(position).Value.Text;

            var backGr = row.FindViewById(Resource.Id.group_crit_back_gr);

            if (dropdown)
            {
                var icon = row.FindViewById<ImageView>(Resource.Id.group_crit_icon);
                // Invisible rather than Gone keeps the icon's space, so labels stay aligned
                // whether or not a row is selected.
                icon.Visibility = position == _selectedPosFunc() ? ViewStates.Visible : ViewStates.Invisible;
            }
            else
                backGr.SetBooleanVisibility(true);
            
            CustomFontHelper.ChangeStandartFont(label, "fonts/Roboto-Regular.ttf", TypefaceStyle.Normal);

            ItemHeightChanged?.Invoke(row.MeasuredHeight);

            return row;
        }

        public override int Count
        {
            get { return this._objects == null ? 0 : this._objects.Count; }
        }

        public override Java.Lang.Object GetItem(int position)
        {
            // Returns the option's display text, not the DebtType key.
            return _objects.ElementAt(position).Value.Text;
        }

        public override long GetItemId(int position)
        {
            return position;
        }

        public override View GetDropDownView(int position, View convertView, ViewGroup parent)
        {
            return GetSpinerView(position, convertView, parent, true);
        }

        public DebtType GetItemKey(int position)
        {
            // Maps a position to its key in the dictionary's enumeration order, the same order the
            // rows use.
            return _objects.ElementAt(position).Key;
        }

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            return GetSpinerView(position, convertView, parent, false);
        }      
    }
}
