/*
 * A ListView that, when created from layout attributes, builds itself in the hosting view's parent
 * activity and attaches a DepartmentServicesAdapter bound to that view's view model.
 */
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Widget;
using MvvmCross.Binding.Droid.BindingContext;
using SolnoLor.Entities.OfflineServices;
using SolnoLor.Business.Droid.Views;
using MvvmCross.Binding.Droid.Views;
using MvvmCross.Droid.Support.V4;
using MvvmCross.Platform;
using SolnoLor.Common;
using MvvmCross.Droid.Views;
using SolnoLor.Common.ViewModels.Catalog;
using Android.Views;
using Android.Graphics;
using Android.Text;
using Android.Text.Style;


namespace SolnoLor.Business.Droid.Extensions
{
	public class DepartmentServicesListView : ListView
	{
		public DepartmentServicesListView(CatalogDepartmentServicesView context, IAttributeSet attrs) : base(context.ParentActivity, attrs)
		{
            Adapter = new DepartmentServicesAdapter(context);
		}
	}
}
