/*
 * Wraps the button of a Button row and attaches one click handler at construction; that handler
 * calls whatever OnAction holds at click time, so rebinding only has to replace OnAction.
 */
using System;
using Android.Views;
using Android.Widget;
using Android.Support.V7.Widget;
using Android.Content;
using Android.Runtime;
using Android.Util;
using CheeseBind;

namespace SolnoLor.Business.Droid.Extensions.Adapters.KND.ViewHolders {
	internal class KndButtonHolderView : RecyclerView.ViewHolder {
		public Action OnAction;

		public Button Button { get; private set; }

		public KndButtonHolderView (View itemView) : base(itemView)
		{
			Button = itemView.FindViewById<Button> (Resource.Id.Button);
			Button.Click += (sender, args) => {
				OnAction?.Invoke ();
			};
		}
	}
}
