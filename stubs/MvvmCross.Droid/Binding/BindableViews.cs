// Stand-in for MvvmCross (working replacement): bindable list adapters, item views from templates, MvxListView, MvxLinearLayout, MvxImageView and the AppCompat radio group.
using System;
using System.Collections;
using System.Collections.Specialized;
using System.Linq;
using System.Windows.Input;
using Android.Content;
using Android.Util;
using Android.Views;
using Android.Widget;
using MvvmCross.Binding;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Bindings;
using MvvmCross.Binding.Droid.BindingContext;
using MvvmCross.Binding.Droid.ResourceHelpers;
using MvvmCross.Binding.Droid.Target;
using MvvmCross.Binding.Droid.Views;
using MvvmCross.Platform.Droid;

namespace MvvmCross.Platform.Droid
{
    public class MvxJavaContainer : Java.Lang.Object
    {
        public MvxJavaContainer(object theObject)
        {
            Object = theObject;
        }

        public object Object { get; private set; }

        public override string ToString()
        {
            return Object?.ToString();
        }
    }

    public class MvxJavaContainer<T> : MvxJavaContainer
    {
        public MvxJavaContainer(T theObject)
            : base(theObject)
        {
        }

        public new T Object
        {
            get { return (T)base.Object; }
        }
    }
}

namespace MvvmCross.Binding.Droid.Views
{
    public interface IMvxAdapter : IListAdapter, ISpinnerAdapter
    {
        IEnumerable ItemsSource { get; set; }
        int ItemTemplateId { get; set; }
        int DropDownItemTemplateId { get; set; }
        object GetRawItem(int position);
        int GetPosition(object value);
        void NotifyDataSetChanged();
    }

    public interface IMvxListItemView
    {
        int TemplateId { get; }
        object DataContext { get; set; }
    }

    /// <summary>
    /// An item's view: a frame holding its template, bound to the item through its own binding context.
    /// </summary>
    public class MvxListItemView : FrameLayout, IMvxListItemView, IMvxBindingContextOwner
    {
        public MvxListItemView(Context context, IMvxLayoutInflaterHolder layoutInflaterHolder, object dataContext, ViewGroup parent, int templateId)
            : base(context)
        {
            TemplateId = templateId;
            BindingContext = new MvxAndroidBindingContext(context, layoutInflaterHolder, dataContext);
            ((IMvxAndroidBindingContext)BindingContext).BindingInflate(templateId, this, true);
        }

        public IMvxBindingContext BindingContext { get; set; }

        public int TemplateId { get; private set; }

        public View Content
        {
            get { return ChildCount > 0 ? GetChildAt(0) : null; }
        }

        public object DataContext
        {
            get { return BindingContext.DataContext; }
            set { BindingContext.DataContext = value; }
        }
    }

    /// <summary>
    /// Items from ItemsSource (an observable collection is followed), each shown by its item template bound to it.
    /// </summary>
    public class MvxAdapter : BaseAdapter, IMvxAdapter
    {
        private IEnumerable _itemsSource;

        public MvxAdapter(Context context)
            : this(context, MvxAndroidBindingContextHelpers.Current())
        {
        }

        public MvxAdapter(Context context, IMvxAndroidBindingContext bindingContext)
        {
            Context = context;
            // When no binding context is being inflated, this stub makes a fresh one over the
            // context's own inflater; MvvmCross's MvxAdapter throws in that case instead.
            BindingContext = bindingContext ?? new MvxAndroidBindingContext(context, new MvxSimpleLayoutInflaterHolder(LayoutInflater.From(context)));
        }

        protected Context Context { get; private set; }

        protected IMvxAndroidBindingContext BindingContext { get; private set; }

        public int ItemTemplateId { get; set; }

        public int DropDownItemTemplateId { get; set; }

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
                // The handler is attached directly here, so the collection keeps this adapter
                // alive until ItemsSource is replaced; MvvmCross's adapter subscribes weakly.
                if (newCollection != null)
                    newCollection.CollectionChanged += OnItemsSourceCollectionChanged;
                NotifyDataSetChanged();
            }
        }

        protected virtual void OnItemsSourceCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            MvxBindingSingletons.RunOnUiThread(() => NotifyDataSetChanged(e));
        }

        public override void NotifyDataSetChanged()
        {
            NotifyDataSetChanged(null);
        }

        public virtual void NotifyDataSetChanged(NotifyCollectionChangedEventArgs e)
        {
            base.NotifyDataSetChanged();
        }

        public override int Count
        {
            get
            {
                if (_itemsSource == null)
                    return 0;
                var collection = _itemsSource as ICollection;
                return collection != null ? collection.Count : _itemsSource.Cast<object>().Count();
            }
        }

        public virtual object GetRawItem(int position)
        {
            if (_itemsSource == null || position < 0)
                return null;
            var list = _itemsSource as IList;
            if (list != null)
                return position < list.Count ? list[position] : null;
            return _itemsSource.Cast<object>().ElementAtOrDefault(position);
        }

        public virtual int GetPosition(object value)
        {
            if (_itemsSource == null)
                return -1;
            var index = 0;
            foreach (var item in _itemsSource)
            {
                if (Equals(item, value))
                    return index;
                index++;
            }
            return -1;
        }

        public override Java.Lang.Object GetItem(int position)
        {
            return new MvxJavaContainer<object>(GetRawItem(position));
        }

        public override long GetItemId(int position)
        {
            return position;
        }

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            return GetView(position, convertView, parent, ItemTemplateId);
        }

        public override View GetDropDownView(int position, View convertView, ViewGroup parent)
        {
            return GetView(position, convertView, parent, DropDownItemTemplateId != 0 ? DropDownItemTemplateId : ItemTemplateId);
        }

        protected virtual View GetView(int position, View convertView, ViewGroup parent, int templateId)
        {
            if (_itemsSource == null)
                return null;
            return GetBindableView(convertView, GetRawItem(position), parent, templateId);
        }

        protected virtual View GetBindableView(View convertView, object dataContext, int templateId)
        {
            return GetBindableView(convertView, dataContext, null, templateId);
        }

        /// <summary>
        /// With no template the item's text is shown; a view made for the same template is reused.
        /// </summary>
        protected virtual View GetBindableView(View convertView, object dataContext, ViewGroup parent, int templateId)
        {
            if (templateId == 0)
                return new TextView(Context) { Text = dataContext?.ToString() ?? string.Empty };
            var itemView = convertView as IMvxListItemView;
            if (itemView != null && itemView.TemplateId == templateId)
            {
                itemView.DataContext = dataContext;
                return convertView;
            }
            return CreateBindableView(dataContext, parent, templateId);
        }

        protected virtual View CreateBindableView(object dataContext, ViewGroup parent, int templateId)
        {
            return new MvxListItemView(Context, BindingContext.LayoutInflaterHolder, dataContext, parent, templateId);
        }
    }

    public class MvxAdapterWithChangedEvent : MvxAdapter
    {
        public MvxAdapterWithChangedEvent(Context context)
            : base(context)
        {
        }

        public MvxAdapterWithChangedEvent(Context context, IMvxAndroidBindingContext bindingContext)
            : base(context, bindingContext)
        {
        }

        public event EventHandler<NotifyCollectionChangedEventArgs> DataSetChanged;

        public override void NotifyDataSetChanged(NotifyCollectionChangedEventArgs e)
        {
            base.NotifyDataSetChanged(e);
            DataSetChanged?.Invoke(this, e);
        }
    }

    /// <summary>
    /// A list whose items come from ItemsSource through MvxItemTemplate; ItemClick runs with the item.
    /// </summary>
    public class MvxListView : ListView
    {
        public MvxListView(Context context, IAttributeSet attrs)
            : this(context, attrs, new MvxAdapter(context))
        {
        }

        public MvxListView(Context context, IAttributeSet attrs, IMvxAdapter adapter)
            : base(context, attrs)
        {
            if (adapter != null)
            {
                adapter.ItemTemplateId = MvxAttributeHelpers.ReadTemplateId(attrs, "MvxItemTemplate");
                adapter.DropDownItemTemplateId = MvxAttributeHelpers.ReadTemplateId(attrs, "MvxDropDownItemTemplate");
            }
            Adapter = adapter;
            ((AdapterView)this).ItemClick += (sender, args) => ExecuteCommandOnItem(ItemClick, args.Position);
        }

        public new IMvxAdapter Adapter
        {
            get { return base.Adapter as IMvxAdapter; }
            set
            {
                var existing = Adapter;
                if (existing == value)
                    return;
                if (existing != null && value != null)
                {
                    value.ItemsSource = existing.ItemsSource;
                    value.ItemTemplateId = existing.ItemTemplateId;
                }
                base.Adapter = value;
            }
        }

        public IEnumerable ItemsSource
        {
            get { return Adapter?.ItemsSource; }
            set { Adapter.ItemsSource = value; }
        }

        public new ICommand ItemClick { get; set; }

        protected virtual void ExecuteCommandOnItem(ICommand command, int position)
        {
            if (command == null)
                return;
            var item = Adapter.GetRawItem(position);
            if (item == null || !command.CanExecute(item))
                return;
            command.Execute(item);
        }
    }

    /// <summary>
    /// A linear layout holding one child per item of ItemsSource, made from MvxItemTemplate.
    /// </summary>
    public class MvxLinearLayout : LinearLayout
    {
        private MvxAdapterWithChangedEvent _adapter;

        public MvxLinearLayout(Context context, IAttributeSet attrs)
            : this(context, attrs, new MvxAdapterWithChangedEvent(context))
        {
        }

        public MvxLinearLayout(Context context, IAttributeSet attrs, MvxAdapterWithChangedEvent adapter)
            : base(context, attrs)
        {
            if (adapter != null)
                adapter.ItemTemplateId = MvxAttributeHelpers.ReadTemplateId(attrs, "MvxItemTemplate");
            Adapter = adapter;
        }

        public MvxAdapterWithChangedEvent Adapter
        {
            get { return _adapter; }
            set
            {
                if (_adapter == value)
                    return;
                if (_adapter != null)
                    _adapter.DataSetChanged -= OnDataSetChanged;
                if (_adapter != null && value != null)
                {
                    value.ItemTemplateId = _adapter.ItemTemplateId;
                    value.ItemsSource = _adapter.ItemsSource;
                }
                _adapter = value;
                if (_adapter != null)
                    _adapter.DataSetChanged += OnDataSetChanged;
                Rebuild();
            }
        }

        public IEnumerable ItemsSource
        {
            get { return Adapter?.ItemsSource; }
            set { Adapter.ItemsSource = value; }
        }

        private void OnDataSetChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            Rebuild();
        }

        protected virtual void Rebuild()
        {
            // Every data-set change removes and recreates all children here. MvvmCross's
            // MvxLinearLayout applies an add, remove or replace change to its existing children
            // and recreates them all only on a reset.
            RemoveAllViews();
            if (_adapter == null)
                return;
            for (var position = 0; position < _adapter.Count; position++)
            {
                var view = _adapter.GetView(position, null, this);
                if (view == null)
                    continue;
                var item = _adapter.GetRawItem(position);
                view.Click += (sender, e) =>
                {
                    if (ItemClick != null && ItemClick.CanExecute(item))
                        ItemClick.Execute(item);
                };
                AddView(view);
            }
        }

        /// <summary>
        /// Runs with the item whose view was clicked.
        /// </summary>
        public ICommand ItemClick { get; set; }
    }

    public class MvxImageView : ImageView
    {
        public MvxImageView(Context context, IAttributeSet attrs)
            : base(context, attrs)
        {
        }

        public MvxImageView(Context context)
            : base(context)
        {
        }

        /// <summary>
        /// The stand-in keeps the address; nothing is downloaded.
        /// </summary>
        public string ImageUrl { get; set; }

        public string DefaultImagePath { get; set; }

        public string ErrorImagePath { get; set; }
    }
}

namespace MvvmCross.Droid.Support.V7.AppCompat.Widget
{
    /// <summary>
    /// A radio group with one item view per item of ItemsSource; SelectedItem is the item whose radio button is checked.
    /// </summary>
    public class MvxAppCompatRadioGroup : RadioGroup
    {
        private readonly MvxAdapterWithChangedEvent _adapter;
        private object _selectedItem;

        public MvxAppCompatRadioGroup(Context context, IAttributeSet attrs)
            : this(context, attrs, new MvxAdapterWithChangedEvent(context))
        {
        }

        public MvxAppCompatRadioGroup(Context context, IAttributeSet attrs, MvxAdapterWithChangedEvent adapter)
            : base(context, attrs)
        {
            _adapter = adapter;
            _adapter.ItemTemplateId = MvxAttributeHelpers.ReadTemplateId(attrs, "MvxItemTemplate");
            _adapter.DataSetChanged += (sender, args) => Rebuild();
        }

        public event EventHandler SelectedItemChanged;

        public MvxAdapterWithChangedEvent Adapter
        {
            get { return _adapter; }
        }

        public IEnumerable ItemsSource
        {
            get { return _adapter.ItemsSource; }
            set { _adapter.ItemsSource = value; }
        }

        public object SelectedItem
        {
            get { return _selectedItem; }
            set
            {
                _selectedItem = value;
                var position = _adapter.GetPosition(value);
                for (var i = 0; i < ChildCount; i++)
                {
                    var button = FindRadioButton(GetChildAt(i));
                    if (button != null && button.Checked != (i == position))
                        button.Checked = i == position;
                }
            }
        }

        private void Rebuild()
        {
            RemoveAllViews();
            for (var position = 0; position < _adapter.Count; position++)
            {
                var view = _adapter.GetView(position, null, this);
                if (view == null)
                    continue;
                AddView(view);
                var button = FindRadioButton(view);
                if (button == null)
                    continue;
                var item = _adapter.GetRawItem(position);
                button.Checked = Equals(item, _selectedItem);
                button.CheckedChange += (sender, args) =>
                {
                    if (!args.IsChecked)
                        return;
                    SelectedItem = item;
                    SelectedItemChanged?.Invoke(this, EventArgs.Empty);
                };
            }
        }

        private static RadioButton FindRadioButton(View view)
        {
            var button = view as RadioButton;
            if (button != null)
                return button;
            var group = view as ViewGroup;
            for (var i = 0; group != null && i < group.ChildCount; i++)
            {
                button = FindRadioButton(group.GetChildAt(i));
                if (button != null)
                    return button;
            }
            return null;
        }
    }

    public class MvxAppCompatRadioGroupSelectedItemBinding : MvxAndroidTargetBinding
    {
        private bool _subscribed;

        public MvxAppCompatRadioGroupSelectedItemBinding(MvxAppCompatRadioGroup radioGroup)
            : base(radioGroup)
        {
        }

        public override Type TargetType
        {
            get { return typeof(object); }
        }

        public override MvxBindingMode DefaultMode
        {
            get { return MvxBindingMode.TwoWay; }
        }

        protected override void SetValueImpl(object target, object value)
        {
            ((MvxAppCompatRadioGroup)target).SelectedItem = value;
        }

        public override void SubscribeToEvents()
        {
            var radioGroup = Target as MvxAppCompatRadioGroup;
            if (radioGroup == null || _subscribed)
                return;
            _subscribed = true;
            radioGroup.SelectedItemChanged += OnSelectedItemChanged;
        }

        private void OnSelectedItemChanged(object sender, EventArgs args)
        {
            FireValueChanged(((MvxAppCompatRadioGroup)Target).SelectedItem);
        }

        protected override void Dispose(bool isDisposing)
        {
            var radioGroup = Target as MvxAppCompatRadioGroup;
            if (isDisposing && radioGroup != null && _subscribed)
                radioGroup.SelectedItemChanged -= OnSelectedItemChanged;
        }
    }
}
