using System.Collections;
using System.Collections.Generic;
using Android.Content;
using Android.Views;
using MvvmCross.Binding.Droid.Views;

namespace SolnoLor.Business.Droid.Extensions.Adapters
{
    /// <summary>
    /// Shows a list of groups (each group itself a list of items) as one flat list: a group row
    /// drawn with GroupTemplateId, then its item rows drawn with the item template.
    /// </summary>
    public class BindableGroupListAdapter : MvxAdapter
    {
        private IEnumerable _groups;

        public BindableGroupListAdapter(Context context) : base(context)
        {
        }

        public int GroupTemplateId { get; set; }

        /// <summary>
        /// A row of the flat list: a group (IsGroup) or one of its items.
        /// </summary>
        public class FlatItem
        {
            public object Item { get; set; }
            public bool IsGroup { get; set; }
        }

        public override IEnumerable ItemsSource
        {
            get { return _groups; }
            set
            {
                _groups = value;
                var flat = new List<FlatItem>();
                if (value != null)
                {
                    foreach (var group in value)
                    {
                        flat.Add(new FlatItem { Item = group, IsGroup = true });
                        if (group is IEnumerable items && !(group is string))
                        {
                            foreach (var item in items)
                            {
                                flat.Add(new FlatItem { Item = item });
                            }
                        }
                    }
                }
                base.ItemsSource = flat;
            }
        }

        protected override View GetView(int position, View convertView, ViewGroup parent, int templateId)
        {
            var flatItem = (FlatItem)GetRawItem(position);
            if (flatItem == null)
            {
                return null;
            }
            return GetBindableView(convertView, flatItem.Item, parent, flatItem.IsGroup ? GroupTemplateId : templateId);
        }
    }
}
