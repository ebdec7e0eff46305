/*
 * A bindable list view whose adapter mixes group header rows with item rows. A click on a header
 * row runs the GroupClick command, a click on any other row runs the usual item command, and
 * either command receives the row's wrapped item rather than the flat row object.
 */
using System.Windows.Input;
using Android.Content;
using Android.Util;
using MvvmCross.Binding.Droid.ResourceHelpers;
using MvvmCross.Binding.Droid.Views;
using MvvmCross.Platform.Core;
using SolnoLor.Business.Droid.Extensions.Adapters;

namespace SolnoLor.Business.Droid.Extensions {
	
	public class BindableGroupListView : MvxListView {
		public BindableGroupListView(Context context, IAttributeSet attrs)
			: this(context, attrs, new BindableGroupListAdapter(context)) 
		{}

		public BindableGroupListView(Context context, IAttributeSet attrs, BindableGroupListAdapter adapter)
			: base(context, attrs, adapter)
		{
			// The group template is read from attribute index 2 of the list view's styleable set
			// and handed to the adapter, which uses it for header rows.
			var groupTemplateId = MvxAttributeHelpers.ReadAttributeValue(context, attrs,
				MvxSingleton<IMvxAndroidBindingResource>.Instance.ListViewStylableGroupId, 2);
			
			adapter.GroupTemplateId = groupTemplateId;
		}

		public ICommand GroupClick { get; set; }

		protected override void ExecuteCommandOnItem(ICommand command, int position)
		{
			var item = (BindableGroupListAdapter.FlatItem) Adapter.GetRawItem(position);
			if (item == null)
			{
				return;
			}
			if (item.IsGroup)
			{
				command = GroupClick;
			}
			if (command == null)
			{
				return;
			}
			if (!command.CanExecute(item.Item))
			{
				return;
			}
			command.Execute(item.Item);
		}
	}
}
