/*
 * Click listener for a retry button on an error display. It runs the supplied action if one was
 * given, otherwise hides the blocking view, and then calls the decor's OnRepeat when one is set.
 */
using System;
using Android.Support.Design.Widget;
using Android.Views;
using SolnoLor.Business.Droid.Views.Base;
using SolnoLor.Common.ViewModels.Entities.DecoratedEntities;

namespace SolnoLor.Business.Droid.Extensions {
	
	public class ErrorRepeatListener : Java.Lang.Object, View.IOnClickListener
	{
		private CommonErrorDecor _decor;
		private BusyCapableView _view;
		private Action _action;
		protected ErrorRepeatListener()
		{
		}

		public ErrorRepeatListener(CommonErrorDecor decor, BusyCapableView view)
		{
			_view = view;
			_decor = decor;
		}

		public ErrorRepeatListener(CommonErrorDecor decor, Action action)
		{
			_action = action;
			_decor = decor;
		}

		public void OnClick(View v)
		{
			if (_action != null)
				_action();
			else
				_view.HideBlockingView();
			if (_decor != null && _decor.OnRepeat != null)
				_decor.OnRepeat();
		}
	}
}
