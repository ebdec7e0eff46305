/*
 * Drives a fixed two-tab bar made of two TextViews in an existing layout, marking one tab as
 * selected and telling a listener. A click maps the tab view back to its index by view Id and then
 * goes through SelectTab, just like selection from code.
 */
using Android.Views;
using Android.Widget;
using System;
using System.Collections.Generic;

namespace SolnoLor.Business.Droid.Views.CustomView
{
    public class FixedTabLayout
    {
		private List<TextView> _tabs = new List<TextView>();

		private IOnTabSelectedListener _tabSelectedListener;

		private int _currentTabIndex;
		public int CurrenTabIndex
		{
			get { return _currentTabIndex; }
			// Setting the index selects the tab and notifies the listener.
			set { SelectTab(value); }
		}

		public FixedTabLayout(int tabLayoutResourceId, View view)
		{
			View layout = view.FindViewById(tabLayoutResourceId);
			if (layout != null)
			{
				_tabs.Add(layout.FindViewById<TextView>(Resource.Id.tab_fixed_0));
				_tabs.Add(layout.FindViewById<TextView>(Resource.Id.tab_fixed_1));
			}

			foreach (TextView item in _tabs)
			{
				item.Click += (sender, e) =>
				{
					onTabClick(sender as TextView);
				};
			}
		}

		public void InitTab(int index, string title)
		{
			// Only indexes 0 and 1 are accepted; any other index is ignored.
			if (index < 0 || index >= 2)
				return;
			_tabs[index].Text = title;
		}

		public void SelectTab(int index)
		{
			if (index < 0 || index >= 2)
				return;

			foreach (TextView item in _tabs)
			{
				item.Selected = false;
			}

			_tabs[index].Selected = true;

			if (_tabSelectedListener != null)
			{
				// The old index is compared before it is updated, so selecting the current tab
				// reports a reselect; _currentTabIndex starts at 0, so the first SelectTab(0)
				// calls OnTabReselected.
				if (_currentTabIndex == index)
				{
					_tabSelectedListener.OnTabReselected(index);
				}
				else
				{
					_tabSelectedListener.OnTabSelected(index);
				}
			}

			_currentTabIndex = index;
		}

		#region - EventHandler

		public interface IOnTabSelectedListener
		{
			void OnTabReselected(int index);
			void OnTabSelected(int index);
		}

		public void SetOnTabSelectedListener(IOnTabSelectedListener listener)
		{
			_tabSelectedListener = listener;
		}

		public void RemoveOnTabSelectedListener()
		{
			_tabSelectedListener = null;
		}

		#endregion

		#region - Methodes

		void onTabClick(TextView selTab)
		{
			int selTabIndex = -1;
			int i = 0;

			foreach (TextView item in _tabs)
			{
				if (item.Id == selTab.Id)
				{
					selTabIndex = i;
					break;
				}
				i++;
			}

			// A view that is not one of the tabs leaves selTabIndex at -1 and is ignored.
			if (selTabIndex >= 0)
				SelectTab(selTabIndex);
		}

		#endregion
	}
}
