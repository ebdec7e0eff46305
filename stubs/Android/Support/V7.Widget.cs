// Stand-in for the Android Support v7 AppCompat widgets (plain host stand-in): toolbar, search view (its query in an inner edit text), card view and the AppCompat widget variants.
using System;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;

namespace Android.Support.V7.Widget
{
    using View = Android.Views.View;

    /// <summary>The toolbar shows its title in a text view and its navigation icon as a button (tapping it runs the navigation listener).</summary>
    public class Toolbar : ViewGroup
    {
        View.IOnClickListener navigationListener;
        TextView titleView;
        ImageButton navigationButton;
        Android.Graphics.Drawables.Drawable navigationIcon;

        public Toolbar(Context context) : base(context)
        {
        }

        public Toolbar(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            Title = attrs?.GetAttributeValue("http://schemas.android.com/apk/res-auto", "title");
        }

        public Toolbar(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
        {
        }

        protected Toolbar(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public string Title
        {
            get { return titleView?.Text; }
            set
            {
                if (titleView == null)
                {
                    if (string.IsNullOrEmpty(value))
                    {
                        return;
                    }
                    titleView = new TextView(Context);
                    AddView(titleView, navigationButton == null ? 0 : 1);
                }
                titleView.Text = value;
            }
        }

        public Java.Lang.ICharSequence TitleFormatted
        {
            get { return titleView?.TextFormatted; }
            set { Title = value?.ToString(); }
        }

        public string Subtitle { get; set; }

        public Android.Graphics.Drawables.Drawable NavigationIcon
        {
            get { return navigationIcon; }
            set { SetNavigationIcon(value); }
        }

        public void SetTitle(int resId)
        {
            Title = Context.GetString(resId);
        }

        public void SetNavigationIcon(int resId)
        {
            SetNavigationIcon(resId == 0 ? null : Context.GetDrawable(resId));
            navigationButton?.SetImageResource(resId);
        }

        public void SetNavigationIcon(Android.Graphics.Drawables.Drawable icon)
        {
            navigationIcon = icon;
            if (icon == null)
            {
                if (navigationButton != null)
                {
                    RemoveView(navigationButton);
                    navigationButton = null;
                }
                return;
            }
            if (navigationButton == null)
            {
                navigationButton = new ImageButton(Context) { ContentDescription = "Navigate up" };
                navigationButton.Click += (sender, e) => navigationListener?.OnClick(this);
                AddView(navigationButton, 0);
            }
            navigationButton.SetImageDrawable(icon);
        }

        public void SetNavigationOnClickListener(View.IOnClickListener listener)
        {
            navigationListener = listener;
        }

        protected override void OnLayout(bool changed, int l, int t, int r, int b)
        {
        }
    }

    public class SearchView : LinearLayout
    {
        IOnQueryTextListener queryTextListener;
        bool iconified = true;
        bool settingQuery;
        EditText queryText;

        public SearchView(Context context) : base(context)
        {
            Build();
        }

        public SearchView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            Build();
        }

        public SearchView(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
        {
            Build();
        }

        protected SearchView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
            Build();
        }

        /// <summary>The inner views the AppCompat layout has, with the app's ids of the same names.</summary>
        void Build()
        {
            var editFrame = new LinearLayout(Context) { Id = Appcompat.Resource.Id.search_edit_frame };
            var plate = new LinearLayout(Context) { Id = Appcompat.Resource.Id.search_plate };
            queryText = new EditText(Context) { Id = Appcompat.Resource.Id.search_src_text };
            // The magnifier and close icons have their images, as the AppCompat layout gives them; the
            // magnifier sits in the plate, where the apps' search bars look it up.
            var magIcon = new ImageView(Context) { Id = Appcompat.Resource.Id.search_mag_icon };
            magIcon.SetImageDrawable(new Android.Graphics.Drawables.ColorDrawable());
            plate.AddView(magIcon);
            plate.AddView(queryText);
            var closeButton = new ImageView(Context) { Id = Appcompat.Resource.Id.search_close_btn };
            closeButton.SetImageDrawable(new Android.Graphics.Drawables.ColorDrawable());
            plate.AddView(closeButton);
            editFrame.AddView(plate);
            AddView(editFrame);
            queryText.TextChanged += (sender, e) => OnQueryTextChanged();
            queryText.ImeOptions = Android.Views.InputMethods.ImeAction.Search;
            queryText.EditorAction += (sender, e) => e.Handled = Submit();
        }

        public string Query => queryText.Text;

        public string QueryHint
        {
            get { return queryText.Hint; }
            set { queryText.Hint = value; }
        }

        public bool Iconified
        {
            get { return iconified; }
            set { iconified = value; }
        }

        public int MaxWidth { get; set; }

        public int InputType
        {
            get { return (int)queryText.InputType; }
            set { queryText.InputType = (Android.Text.InputTypes)value; }
        }

        public event EventHandler<QueryTextChangeEventArgs> QueryTextChange;
        public event EventHandler<QueryTextSubmitEventArgs> QueryTextSubmit;

        public void SetIconifiedByDefault(bool iconifiedByDefault)
        {
        }

        public void SetOnQueryTextListener(IOnQueryTextListener listener)
        {
            queryTextListener = listener;
        }

        public void SetQuery(string query, bool submit)
        {
            settingQuery = true;
            queryText.Text = query;
            settingQuery = false;
            OnQueryTextChanged();
            if (submit)
            {
                Submit();
            }
        }

        void OnQueryTextChanged()
        {
            if (settingQuery)
            {
                return;
            }
            var text = queryText.Text;
            if (queryTextListener != null && queryTextListener.OnQueryTextChange(text))
            {
                return;
            }
            QueryTextChange?.Invoke(this, new QueryTextChangeEventArgs(true, text));
        }

        bool Submit()
        {
            var text = queryText.Text;
            if (queryTextListener != null && queryTextListener.OnQueryTextSubmit(text))
            {
                return true;
            }
            var args = new QueryTextSubmitEventArgs(false, text);
            QueryTextSubmit?.Invoke(this, args);
            return args.Handled;
        }

        public interface IOnQueryTextListener : IJavaObject
        {
            bool OnQueryTextChange(string newText);

            bool OnQueryTextSubmit(string query);
        }

        public class QueryTextChangeEventArgs : EventArgs
        {
            public QueryTextChangeEventArgs(bool handled, string newText)
            {
                Handled = handled;
                NewText = newText;
            }

            public bool Handled { get; set; }

            public string NewText { get; }
        }

        public class QueryTextSubmitEventArgs : EventArgs
        {
            public QueryTextSubmitEventArgs(bool handled, string query)
            {
                Handled = handled;
                Query = query;
            }

            public bool Handled { get; set; }

            public string Query { get; }
        }
    }

    public class CardView : FrameLayout
    {
        public CardView(Context context) : base(context)
        {
        }

        public CardView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public CardView(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
        {
        }

        protected CardView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }
    }

    public class SwitchCompat : CompoundButton
    {
        public SwitchCompat(Context context) : base(context)
        {
        }

        public SwitchCompat(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public SwitchCompat(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
        {
        }

        protected SwitchCompat(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }
    }

    public class AppCompatCheckBox : CheckBox
    {
        public AppCompatCheckBox(Context context) : base(context)
        {
        }

        public AppCompatCheckBox(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public AppCompatCheckBox(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
        {
        }

        protected AppCompatCheckBox(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }
    }

    public class AppCompatEditText : EditText
    {
        public AppCompatEditText(Context context) : base(context)
        {
        }

        public AppCompatEditText(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public AppCompatEditText(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
        {
        }

        protected AppCompatEditText(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }
    }

    public class AppCompatTextView : TextView
    {
        public AppCompatTextView(Context context) : base(context)
        {
        }

        public AppCompatTextView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public AppCompatTextView(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
        {
        }

        protected AppCompatTextView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }
    }

    public class AppCompatImageView : ImageView
    {
        public AppCompatImageView(Context context) : base(context)
        {
        }

        public AppCompatImageView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public AppCompatImageView(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
        {
        }

        protected AppCompatImageView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }
    }

    public class AppCompatImageButton : ImageButton
    {
        public AppCompatImageButton(Context context) : base(context)
        {
        }

        public AppCompatImageButton(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public AppCompatImageButton(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
        {
        }

        protected AppCompatImageButton(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }
    }
}

namespace Android.Support.V7.Widget.Helper
{
    internal class HelperNamespace
    {
    }
}

namespace Android.Support.V7.View.Menu
{
    /// <summary>The menu item class of AppCompat menus.</summary>
    public class MenuItemImpl : Android.Views.MenuItem
    {
        public MenuItemImpl(Context context, int groupId, int itemId, int order, Java.Lang.ICharSequence title, ISubMenu subMenu)
            : base(context, groupId, itemId, order, title, subMenu)
        {
        }

        public string Title => TitleFormatted?.ToString();
    }
}

namespace Android.Support.V7.AppCompat
{
    internal class AppCompatNamespace
    {
    }
}

namespace Android.Support.V7.Appcompat
{
    /// <summary>The AppCompat library's resource ids: the app's ids of the same names (the app merges them).</summary>
    public partial class Resource
    {
        public partial class Id
        {
            static int Lookup(string name)
            {
                return Android.App.Application.Context?.Resources?.GetIdentifier(name, "id", null) ?? 0;
            }

            public static int search_edit_frame => Lookup("search_edit_frame");
            public static int search_plate => Lookup("search_plate");
            public static int search_src_text => Lookup("search_src_text");
            public static int search_close_btn => Lookup("search_close_btn");
            public static int search_mag_icon => Lookup("search_mag_icon");
        }
    }
}
