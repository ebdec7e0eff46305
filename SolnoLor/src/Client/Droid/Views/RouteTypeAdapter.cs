/*
 * Adapter for the route-type spinner over a list of key/value pairs. The value is the displayed
 * caption, and GetItemKey returns the code of the chosen position. The closed spinner and its
 * dropdown use the same row layout, and a recycled row is reused when one is passed in.
 */
using System;
using System.Collections.Generic;

using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using SolnoLor.Client.Droid.Extensions;

namespace SolnoLor.Client.Droid.Views {
	public class RouteTypeAdapter : BaseAdapter {

		private readonly Context _context;
		private readonly IList<KeyValuePair<string, string>> _objects;
		/// <summary>
		/// A null list counts as empty, so the spinner shows no entries instead of failing.
		/// </summary>
		public override int Count => _objects?.Count ?? 0;

		public RouteTypeAdapter(Context context, IList<KeyValuePair<string, string>> objects) : base() {
			_context = context;
			_objects = objects;
		}

		public override Java.Lang.Object GetItem(int position)
		{
			return _objects[position].Value;
		}

		public string GetItemKey(int position)
		{
			return _objects[position].Key;
		}

		/// <summary>
		/// Positions act as ids because the list is fixed for the adapter's lifetime.
		/// </summary>
		public override long GetItemId(int position) {
			return position;
		}

		public override View GetDropDownView(int position, View convertView, ViewGroup parent) {
			return GetSpinerView(position, convertView, parent, true);
		}

		public override View GetView(int position, View convertView, ViewGroup parent) {
			return GetSpinerView(position, convertView, parent, false);
		}

		public View GetSpinerView(int position, View convertView,	ViewGroup parent, bool dropdown) {

			var inflater = LayoutInflater.From(parent.Context);
			// A recycled row is only given new text, so it must come from the same
			// spiner_text_item layout.
			View view = convertView ?? inflater.Inflate(Resource.Layout.spiner_text_item, parent, false);

			var textView = view.FindViewById<RobotoTextView>(Resource.Id.spinner_text);
			textView.Text = _objects[position].Value;

			return view;
		}

	}
}
