/*
 * Supplies a spinner with string key/value pairs. The closed view and the dropdown rows both show
 * an item's value in a RobotoTextView. GetItemKey returns the matching key, so callers can map a
 * selected position back to an identifier. Positions also serve as item IDs.
 */
using Android.Content;
using Android.Gms.Maps;
using Android.Gms.Maps.Model;
using Android.Support.V7.App;
using Android.Support.V7.Widget;
using Android.Util;
using Android.Views;
using Android.Widget;
using Com.Tinkoff.Decoro.Watchers;
using MvvmCross.Plugins.PictureChooser;
using SolnoLor.Business.Droid.Converters;
using SolnoLor.Business.Droid.Extensions;
using SolnoLor.Business.Droid.Views.Base;
using SolnoLor.Business.Droid.Views.Interface;
using SolnoLor.Common;
using SolnoLor.Common.Business;
using SolnoLor.Common.ViewModels;
using SolnoLor.Entities.Map;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Timers;

namespace SolnoLor.Business.Droid.Views
{
    public class RouteTypeAdapter : BaseAdapter, ISpinnerAdapter
    {
        Context _context;
        /// <summary>
        /// The order of this list defines the spinner positions: position n shows
        /// _objects[n].Value, and GetItemKey(n) returns _objects[n].Key.
        /// </summary>
        IList<KeyValuePair<string, string>> _objects;

        public RouteTypeAdapter(Context context, IList< KeyValuePair<string, string>> objects)
        {
            _context = context;
            _objects = objects;
        }

        public override Java.Lang.Object GetItem(int position)
        {
            // Returns the display value, not the key; the string converts implicitly to a Java
            // object.
            return _objects[position].Value;
        }

        public string GetItemKey(int position)
        {
            return _objects[position].Key;
        }

        public override long GetItemId(int position)
        {
            return position;
        }

        public override View GetDropDownView(int position, View convertView, ViewGroup parent)
        {
            return GetSpinerView(position, convertView, parent, true);
        }

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            return GetSpinerView(position, convertView, parent, false);
        }

        public View GetSpinerView(int position, View convertView, ViewGroup parent, bool dropdown)
        {
            var item = _objects.ElementAt(position);
            var inflater = LayoutInflater.From(parent.Context);
            // A recycled convertView is reused as it is, so only its text is reset. A new view is
            // inflated from RouteSpinnerItem only when none is given.
            var view = convertView ?? inflater.Inflate(Resource.Layout.RouteSpinnerItem, parent, false);
            var itemTextView = view.FindViewById<RobotoTextView>(Resource.Id.routeSpinnerItemTextView);
            itemTextView.Text = _objects[position].Value;
            return view;
        }

        public override int Count
        {
            get
            {
                // A null list reports zero items, so the spinner shows nothing instead of failing.
                if (_objects != null)
                    return _objects.Count();
                else return 0;
            }
        }
    }
}
