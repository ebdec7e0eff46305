using System;
using System.Collections.Generic;
using System.Linq;
using Acr.UserDialogs;
using Android.Graphics;
using Android.Views;
using Android.Widget;
using SolnoLor.Client.Droid.Helpers;
using SolnoLor.Entities.Feed;

namespace SolnoLor.Client.Droid.Extensions.Adapters
{
    public class FeedFilterAdapter : BaseAdapter
    {
        Func<int> _selectedPosFunc;
        Dictionary<FeedType, ActionSheetOption> _objects;
        public Dictionary<FeedType, ActionSheetOption> Objects
        {
            get { return _objects; }
            // Replacing the dictionary refreshes the spinner right away. Changing the existing
            // dictionary in place does not.
            set { _objects = value; NotifyDataSetChanged(); }
        }
        public FeedFilterAdapter(Func<int> selectedPosFunc, Dictionary<FeedType, ActionSheetOption> objects)
        {
            _objects = objects;
            _selectedPosFunc = selectedPosFunc;
        }

        public Action<double> ItemHeightChanged { get; set; }

        public View GetSpinerView(int position, View convertView, ViewGroup parent, bool dropdown)
        {
            // ElementAt walks the dictionary in its enumeration order, so positions match the
            // order the entries were added, as long as no entries are removed. Each call is a
            // linear scan.
            var item = _objects.ElementAt(position);
            LayoutInflater inflater = LayoutInflater.From(parent.Context);
            var myView = convertView ?? inflater.Inflate(Resource.Layout.item_selector, parent, false);

            var tv = myView.FindViewById<TextView>(Resource.Id.tv_cat);
            tv.Text = _objects.ElementAt(position).Value.Text;

            var divider = myView.FindViewById(Resource.Id.divider);

            if (dropdown)
            {
                var imgSel = myView.FindViewById<ImageView>(Resource.Id.img_sel);
                // The check mark is only shown in the drop-down list. The selected position is
                // read on every bind, so it follows changes without the adapter being notified.
                imgSel.Visibility = position == _selectedPosFunc() ? ViewStates.Visible : ViewStates.Invisible;
            }
            else
            {
                // The collapsed view shows the divider. A recycled drop-down view keeps whatever
                // visibility it already had for its check mark and divider.
                divider.SetBooleanVisibility(true);
            }

            tv.ChangeStandartFont("fonts/Roboto-Regular.ttf");

            // MeasuredHeight is zero for a freshly inflated view until layout measures it, so
            // listeners can receive 0.
            ItemHeightChanged?.Invoke(myView.MeasuredHeight);

            return myView;
        }

        public override int Count
        {
            get
            {
                if (_objects != null)
                    return _objects.Count;
                return 0;
            }
        }

        public override Java.Lang.Object GetItem(int position)
        {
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

        public FeedType GetItemKey(int position)
        {
            return _objects.ElementAt(position).Key;
        }

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            return GetSpinerView(position, convertView, parent, false);
        }
    }
}
