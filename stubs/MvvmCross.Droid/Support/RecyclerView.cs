// Stand-in for MvvmCross (working replacement): MvxRecyclerView, its bindable adapter and view holders, and item template selectors.
using System;
using System.Collections;
using System.Collections.Specialized;
using System.Linq;
using System.Windows.Input;
using Android.Content;
using Android.Util;
using Android.Views;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Bindings;
using MvvmCross.Binding.Droid.BindingContext;
using MvvmCross.Binding.Droid.ResourceHelpers;
using MvvmCross.Droid.Support.V7.RecyclerView.ItemTemplates;

namespace MvvmCross.Droid.Support.V7.RecyclerView.ItemTemplates
{
    public interface IMvxTemplateSelector
    {
        int GetItemViewType(object forItemObject);
        int GetItemLayoutId(int fromViewType);
    }

    /// <summary>
    /// One template for every item (the MvxItemTemplate attribute).
    /// </summary>
    public class MvxDefaultTemplateSelector : IMvxTemplateSelector
    {
        public MvxDefaultTemplateSelector(int itemTemplateId)
        {
            ItemTemplateId = itemTemplateId;
        }

        public int ItemTemplateId { get; set; }

        public int GetItemViewType(object forItemObject)
        {
            return 0;
        }

        public int GetItemLayoutId(int fromViewType)
        {
            return ItemTemplateId;
        }
    }

    public abstract class MvxTemplateSelector<TItem> : IMvxTemplateSelector
    {
        public int GetItemViewType(object forItemObject)
        {
            return SelectItemViewType(forItemObject is TItem ? (TItem)forItemObject : default(TItem));
        }

        public abstract int GetItemLayoutId(int fromViewType);

        protected abstract int SelectItemViewType(TItem forItemObject);
    }
}

namespace MvvmCross.Droid.Support.V7.RecyclerView
{
    public class MvxRecyclerViewHolder : Android.Support.V7.Widget.RecyclerView.ViewHolder, IMvxBindingContextOwner
    {
        public MvxRecyclerViewHolder(View itemView, IMvxAndroidBindingContext context)
            : base(itemView)
        {
            BindingContext = context;
            itemView.Click += (sender, args) => Click?.Invoke(this, EventArgs.Empty);
        }

        public IMvxBindingContext BindingContext { get; set; }

        public event EventHandler Click;

        public object DataContext
        {
            get { return BindingContext.DataContext; }
            set { BindingContext.DataContext = value; }
        }
    }

    /// <summary>
    /// Items from ItemsSource, each inflated from the selector's layout and bound to its item.
    /// </summary>
    public class MvxRecyclerAdapter : Android.Support.V7.Widget.RecyclerView.Adapter
    {
        private IEnumerable _itemsSource;

        public MvxRecyclerAdapter()
            : this(MvxAndroidBindingContextHelpers.Current())
        {
        }

        public MvxRecyclerAdapter(IMvxAndroidBindingContext bindingContext)
        {
            BindingContext = bindingContext;
        }

        protected IMvxAndroidBindingContext BindingContext { get; private set; }

        public IMvxTemplateSelector ItemTemplateSelector { get; set; }

        public ICommand ItemClick { get; set; }

        public virtual IEnumerable ItemsSource
        {
            get { return _itemsSource; }
            set
            {
                if (ReferenceEquals(_itemsSource, value))
                    return;
                var oldCollection = _itemsSource as INotifyCollectionChanged;
                if (oldCollection != null)
                    oldCollection.CollectionChanged -= OnItemsSourceCollectionChanged;
                _itemsSource = value;
                var newCollection = _itemsSource as INotifyCollectionChanged;
                if (newCollection != null)
                    newCollection.CollectionChanged += OnItemsSourceCollectionChanged;
                NotifyDataSetChanged();
            }
        }

        private void OnItemsSourceCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Every collection change, whatever its action, redraws the whole list here. The
            // MvvmCross adapter instead turns adds, removes, moves and replaces into the matching
            // item-range notifications.
            MvxBindingSingletons.RunOnUiThread(NotifyDataSetChanged);
        }

        public override int ItemCount
        {
            get
            {
                if (_itemsSource == null)
                    return 0;
                var collection = _itemsSource as ICollection;
                return collection != null ? collection.Count : _itemsSource.Cast<object>().Count();
            }
        }

        public virtual object GetItem(int viewPosition)
        {
            if (_itemsSource == null || viewPosition < 0)
                return null;
            var list = _itemsSource as IList;
            if (list != null)
                return viewPosition < list.Count ? list[viewPosition] : null;
            return _itemsSource.Cast<object>().ElementAtOrDefault(viewPosition);
        }

        public override int GetItemViewType(int position)
        {
            return ItemTemplateSelector?.GetItemViewType(GetItem(position)) ?? 0;
        }

        public override Android.Support.V7.Widget.RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            var context = new MvxAndroidBindingContext(parent.Context, BindingContext?.LayoutInflaterHolder);
            var layoutId = ItemTemplateSelector?.GetItemLayoutId(viewType) ?? 0;
            // A layout id of 0 gets a plain TextView, which OnBindViewHolder fills with the item's
            // ToString. This fallback exists only in this stub; the MvvmCross adapter always
            // inflates the template layout for the view type.
            View view = layoutId == 0
                ? new Android.Widget.TextView(parent.Context)
                : context.BindingInflate(layoutId, parent, false);
            var holder = new MvxRecyclerViewHolder(view, context);
            holder.Click += (sender, args) => Execute(ItemClick, holder);
            return holder;
        }

        public override void OnBindViewHolder(Android.Support.V7.Widget.RecyclerView.ViewHolder holder, int position)
        {
            var item = GetItem(position);
            var bindable = (MvxRecyclerViewHolder)holder;
            bindable.DataContext = item;
            var text = bindable.ItemView as Android.Widget.TextView;
            if (text != null && ItemTemplateSelector?.GetItemLayoutId(holder.ItemViewType) == 0)
                text.Text = item?.ToString() ?? string.Empty;
        }

        private static void Execute(ICommand command, MvxRecyclerViewHolder holder)
        {
            var item = holder.DataContext;
            if (command != null && item != null && command.CanExecute(item))
                command.Execute(item);
        }
    }

    /// <summary>
    /// A recycler view bound through ItemsSource, with MvxItemTemplate or MvxTemplateSelector ("Type, Assembly") from the layout.
    /// </summary>
    public class MvxRecyclerView : Android.Support.V7.Widget.RecyclerView
    {
        public MvxRecyclerView(Context context, IAttributeSet attrs)
            : this(context, attrs, 0, new MvxRecyclerAdapter())
        {
        }

        public MvxRecyclerView(Context context, IAttributeSet attrs, int defStyle)
            : this(context, attrs, defStyle, new MvxRecyclerAdapter())
        {
        }

        public MvxRecyclerView(Context context, IAttributeSet attrs, int defStyle, MvxRecyclerAdapter adapter)
            : base(context, attrs, defStyle)
        {
            if (adapter == null)
                return;
            var selectorName = attrs?.GetAttributeValue(null, "MvxTemplateSelector");
            var selectorType = string.IsNullOrEmpty(selectorName) ? null : FindType(selectorName);
            adapter.ItemTemplateSelector = selectorType != null
                ? (IMvxTemplateSelector)Activator.CreateInstance(selectorType)
                : new MvxDefaultTemplateSelector(MvxAttributeHelpers.ReadTemplateId(attrs, "MvxItemTemplate"));
            if (GetLayoutManager() == null)
                SetLayoutManager(new Android.Support.V7.Widget.LinearLayoutManager(context));
            Adapter = adapter;
        }

        private static Type FindType(string name)
        {
            var typeName = name.Split(',')[0].Trim();
            return Type.GetType(name.Trim(), false)
                   ?? AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetType(typeName, false)).FirstOrDefault(t => t != null);
        }

        public new MvxRecyclerAdapter Adapter
        {
            get { return GetAdapter() as MvxRecyclerAdapter; }
            set
            {
                var existing = Adapter;
                if (existing == value)
                    return;
                if (existing != null && value != null)
                {
                    value.ItemsSource = existing.ItemsSource;
                    value.ItemTemplateSelector = existing.ItemTemplateSelector;
                    value.ItemClick = existing.ItemClick;
                }
                SetAdapter(value);
            }
        }

        public IEnumerable ItemsSource
        {
            get { return Adapter?.ItemsSource; }
            set { Adapter.ItemsSource = value; }
        }

        public ICommand ItemClick
        {
            get { return Adapter?.ItemClick; }
            set { Adapter.ItemClick = value; }
        }
    }
}
