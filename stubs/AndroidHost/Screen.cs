// Stand-in for the Android device (host program): the screen read-out (view tree, menu, dialogs, toast) and the user's input on it.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using Android.App;
using Android.Content;
using Android.Support.Design.Widget;
using Android.Support.V4.View;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;

namespace AndroidHost
{
    public partial class Device
    {
        Dictionary<int, string> idNames;
        readonly Dictionary<string, int> idValues = new Dictionary<string, int>();

        /// <summary>The app's Resource.Id constants by value.</summary>
        Dictionary<int, string> IdNames
        {
            get
            {
                if (idNames != null)
                    return idNames;
                idNames = new Dictionary<int, string>();
                foreach (var type in Types(app).Where(t => t.Name == "Resource" && t.DeclaringType == null).Select(t => t.GetNestedType("Id")).Where(t => t != null))
                    foreach (var constant in type.GetFields(BindingFlags.Public | BindingFlags.Static).Where(f => f.FieldType == typeof(int)))
                        idNames[idValues[constant.Name] = (int)constant.GetValue(null)] = constant.Name;
                return idNames;
            }
        }

        /// <summary>The view the user sees first: the newest dialog, else the top activity's window.</summary>
        View InputRoot
        {
            get
            {
                var dialog = Application.ShowingDialogs.LastOrDefault();
                return dialog != null ? dialog.Window.DecorView : Activity?.Window.DecorView;
            }
        }

        string Screen()
        {
            var text = new StringBuilder();
            var activity = Activity;
            if (activity == null)
            {
                text.AppendLine("no activity (the app has closed)");
            }
            else
            {
                text.AppendLine("activity " + activity.GetType().Name + (string.IsNullOrEmpty(activity.Title) ? string.Empty : " " + Quote(activity.Title)));
                Tree(text, activity.Window.DecorView, 1);
                var items = MenuItems(activity.OptionsMenu).Where(i => i.IsVisible).Select(i => Quote(i.TitleFormatted?.ToString())).ToList();
                if (items.Count > 0)
                    text.AppendLine("  menu " + string.Join(" ", items));
                foreach (var actionView in ActionViews(activity))
                {
                    text.AppendLine("  menu action view");
                    Tree(text, actionView, 2);
                }
            }
            foreach (var dialog in Application.ShowingDialogs.ToList())
            {
                text.AppendLine("dialog");
                Tree(text, dialog.Window.DecorView, 1);
            }
            Notifications(text);
            if (Toast.LastShownText != null)
                text.AppendLine("toast " + Quote(Toast.LastShownText));
            foreach (var intent in external)
                text.AppendLine(DescribeIntent(intent));
            if (choice != null && !external.Contains(choice.Intent))
                text.AppendLine(DescribeIntent(choice.Intent));
            if (choice != null)
                text.AppendLine("waiting for pick");
            if (ZXing.Mobile.MobileBarcodeScanner.Waiting)
                text.AppendLine("scanner open, waiting for scan");
            return text.ToString();
        }

        /// <summary>An intent for another app: "intent ACTION DATA", its type and extras; a chooser shows the intent it offers, with its title.</summary>
        static string DescribeIntent(Intent intent)
        {
            var chooser = intent.Action == Intent.ActionChooser ? intent.Extras?.Get(Intent.ExtraIntent) as Intent : null;
            var shown = chooser ?? intent;
            var extras = shown.Extras;
            return "intent " + (shown.Action ?? "(no action)") + (shown.Data == null ? string.Empty : " " + shown.Data)
                + (shown.Type == null ? string.Empty : " type=" + shown.Type)
                + (extras == null || extras.IsEmpty ? string.Empty : " extras=" + extras.ToString().Substring("Bundle".Length))
                + (chooser == null ? string.Empty : " chooser=" + Quote(intent.GetStringExtra(Intent.ExtraTitle)));
        }

        void Tree(StringBuilder text, View view, int depth)
        {
            var line = Describe(view);
            if (view.Visibility != ViewStates.Visible)
            {
                if (line != null)
                    text.Append(' ', depth * 2).AppendLine(line + " " + view.Visibility.ToString().ToLowerInvariant());
                return;
            }
            if (line != null)
                text.Append(' ', depth * 2).AppendLine(line);
            if (view is Android.Gms.Maps.MapView mapView && mapView.Map != null)
                DescribeMap(text, mapView.Map, depth + 1);
            if (view is Android.Webkit.WebView web)
            {
                if (!string.IsNullOrEmpty(web.PageText))
                    text.Append(' ', depth * 2 + 2).AppendLine("text " + Quote(web.PageText, 2000));
                foreach (var field in web.PageFields.Where(f => f.Type != "hidden"))
                    text.Append(' ', depth * 2 + 2).AppendLine((field.IsButton ? "button " : "field " + (field.Id ?? field.Name) + " " + field.Type + " ")
                        + Quote(field.Type == "file" ? string.Join(", ", field.Files.Select(u => System.IO.Path.GetFileName(u.Path))) : field.Value ?? string.Empty));
            }
            var group = view as ViewGroup;
            if (group == null)
                return;
            var depthInside = line == null ? depth : depth + 1;
            var list = view is AdapterView || view is RecyclerView;
            var first = (view as AdapterView)?.FirstItemChild ?? 0;
            for (var i = 0; i < group.ChildCount; i++)
            {
                var child = group.GetChildAt(i);
                if (list && i >= first && i - first < ItemCount(view))
                {
                    text.Append(' ', depthInside * 2).AppendLine("[" + (i - first) + "]");
                    Tree(text, child, depthInside + 1);
                }
                else
                {
                    Tree(text, child, depthInside);
                }
            }
        }

        static int ItemCount(View view)
        {
            return view is AdapterView a ? a.Count : view is RecyclerView r ? r.GetAdapter()?.ItemCount ?? 0 : 0;
        }

        /// <summary>One line for a view the user can see or use, or null for a plain unnamed container or spacer.</summary>
        string Describe(View view)
        {
            var parts = new List<string>();
            if (view.Id != View.NoId && IdNames.TryGetValue(view.Id, out var name))
                parts.Add("#" + name);
            if (view is TextView textView)
            {
                if (textView.Text.Length > 0)
                    parts.Add(Quote(textView.Text));
                if (!string.IsNullOrEmpty(textView.Hint))
                    parts.Add("hint=" + Quote(textView.Hint));
                if (!string.IsNullOrEmpty(textView.Error))
                    parts.Add("error=" + Quote(textView.Error));
            }
            if (view is CompoundButton compound)
                parts.Add(compound.Checked ? "checked" : "unchecked");
            if (view is Android.Support.V7.Widget.Toolbar toolbar && !string.IsNullOrEmpty(toolbar.Title))
                parts.Add("title=" + Quote(toolbar.Title));
            if (view is TextInputLayout input)
            {
                if (!string.IsNullOrEmpty(input.Hint))
                    parts.Add("hint=" + Quote(input.Hint));
                if (!string.IsNullOrEmpty(input.Error))
                    parts.Add("error=" + Quote(input.Error));
            }
            if (view is RatingBar ratingBar)
                parts.Add("rating=" + ratingBar.Rating.ToString(CultureInfo.InvariantCulture) + " of " + ratingBar.NumStars);
            if (view is AbsSpinner spinner)
                parts.Add("selected=" + spinner.SelectedItemPosition + " of " + spinner.Count);
            else if (view is AdapterView || view is RecyclerView)
                parts.Add("items=" + ItemCount(view));
            if (view is ViewPager pager)
                parts.Add("page=" + pager.CurrentItem + " of " + (pager.Adapter?.Count ?? 0));
            if (!string.IsNullOrEmpty(view.ContentDescription))
                parts.Add("desc=" + Quote(view.ContentDescription));
            if (view is Android.Gms.Maps.MapView mapView)
                parts.Add(mapView.Map == null ? "loading" : "markers=" + mapView.Map.Markers.Count(m => m.Visible));
            if (view is Android.Webkit.WebView web)
            {
                parts.Add("url=" + Quote(web.Url));
                if (!string.IsNullOrEmpty(web.Title))
                    parts.Add("title=" + Quote(web.Title));
            }
            if (parts.Count == 0 && !(view.HasOnClickListeners && !(view is ViewGroup)))
                return null;
            if (!view.Enabled)
                parts.Add("disabled");
            return view.GetType().Name + " " + string.Join(" ", parts);
        }

        /// <summary>The map's camera, my-location dot, markers (title, position, open info window) and polylines.</summary>
        static void DescribeMap(StringBuilder text, Android.Gms.Maps.GoogleMap map, int depth)
        {
            var indent = new string(' ', depth * 2);
            var camera = map.CameraPosition;
            text.AppendLine(indent + "camera " + Position(camera.Target) + " zoom=" + camera.Zoom.ToString(CultureInfo.InvariantCulture));
            var fix = Android.Locations.LocationManager.Fix;
            if (map.MyLocationEnabled && fix != null)
                text.AppendLine(indent + "my location " + fix.Latitude.ToString(CultureInfo.InvariantCulture) + "," + fix.Longitude.ToString(CultureInfo.InvariantCulture));
            foreach (var marker in map.Markers.Where(m => m.Visible))
                text.AppendLine(indent + "marker " + Quote(marker.Title) + " " + Position(marker.Position)
                    + (string.IsNullOrEmpty(marker.Snippet) ? string.Empty : " snippet=" + Quote(marker.Snippet)) + (marker.IsInfoWindowShown ? " info window shown" : string.Empty));
            foreach (var line in map.Polylines)
                text.AppendLine(indent + "polyline " + line.Points.Count + " points" + (line.Points.Count == 0 ? string.Empty : " " + Position(line.Points[0]) + " … " + Position(line.Points[line.Points.Count - 1])));
        }

        static string Position(Android.Gms.Maps.Model.LatLng point)
        {
            return point == null ? "?" : point.Latitude.ToString(CultureInfo.InvariantCulture) + "," + point.Longitude.ToString(CultureInfo.InvariantCulture);
        }

        static string Quote(string text, int limit = 300)
        {
            text = text ?? string.Empty;
            if (text.Length > limit)
                text = text.Substring(0, limit) + "…";
            return "\"" + text.Replace("\\", "\\\\").Replace("\"", "\\\"").Replace("\n", "\\n") + "\"";
        }

        static IEnumerable<IMenuItem> MenuItems(IMenu menu)
        {
            for (var i = 0; menu != null && i < menu.Size(); i++)
            {
                var item = menu.GetItem(i);
                yield return item;
                foreach (var sub in MenuItems(item.SubMenu))
                    yield return sub;
            }
        }

        /// <summary>
        /// The action views in the toolbar: those of expanded items (a search field) and those of
        /// items that don't collapse (a save button), which always show.
        /// </summary>
        static IEnumerable<View> ActionViews(Activity activity)
        {
            return MenuItems(activity?.OptionsMenu).Where(i => i.IsVisible && i.ActionView != null
                && (i.IsActionViewExpanded || !(i is MenuItem item) || (item.ShowAsAction & ShowAsAction.CollapseActionView) == 0)).Select(i => i.ActionView);
        }

        /// <summary>The views on screen (visible, under visible parents), in tree order.</summary>
        static IEnumerable<View> Shown(View view)
        {
            if (view == null || view.Visibility != ViewStates.Visible)
                yield break;
            yield return view;
            if (view is ViewGroup group)
                for (var i = 0; i < group.ChildCount; i++)
                    foreach (var child in Shown(group.GetChildAt(i)))
                        yield return child;
        }

        /// <summary>A view on screen by id name, else by its text, content description or hint.</summary>
        View Find(string key)
        {
            key = Unquote(key);
            var shown = Shown(InputRoot).Concat(Application.ShowingDialogs.Count == 0 ? ActionViews(Activity).SelectMany(Shown) : Enumerable.Empty<View>()).ToList();
            var id = 0;
            var known = IdNames != null && idValues.TryGetValue(key, out id);
            var byId = known ? shown.FirstOrDefault(v => v.Id == id) : null;
            if (byId != null)
                return byId;
            // ID[N]: the Nth view (from 0) on screen with that id, e.g. a field of the third row of a list.
            var nth = System.Text.RegularExpressions.Regex.Match(key, @"^(\w+)\[(\d+)\]$");
            if (nth.Success && IdNames != null && idValues.TryGetValue(nth.Groups[1].Value, out id))
            {
                var row = shown.Where(v => v.Id == id).ElementAtOrDefault(int.Parse(nth.Groups[2].Value, CultureInfo.InvariantCulture));
                if (row != null)
                    return row;
            }
            foreach (var comparison in new[] { StringComparison.Ordinal, StringComparison.OrdinalIgnoreCase })
            {
                var found = shown.FirstOrDefault(v => string.Equals((v as TextView)?.Text?.Trim(), key, comparison))
                    ?? shown.FirstOrDefault(v => string.Equals(v.ContentDescription, key, comparison))
                    ?? shown.FirstOrDefault(v => string.Equals((v as TextView)?.Hint, key, comparison));
                if (found != null)
                    return found;
            }
            var where = Application.ShowingDialogs.Count > 0 ? " (a dialog is open)" : string.Empty;
            throw new InputError((known ? "#" + key + " is not on screen" : "no view '" + key + "' on screen") + where);
        }

        static string Unquote(string text)
        {
            text = text.Trim();
            return text.Length >= 2 && text[0] == '"' && text[text.Length - 1] == '"' ? text.Substring(1, text.Length - 2) : text;
        }

        void Input(string verb, string rest)
        {
            if (verb != "back" && verb != "drawer" && rest.Length == 0)
                throw new InputError(verb + " needs an argument");
            if (Activity == null && verb != "back")
                throw new InputError("no activity (the app has closed)");
            if ((verb == "tap" || verb == "type" || verb == "submit") && PageInput(verb, rest))
                return;
            switch (verb)
            {
                case "tap":
                    Tap(Find(rest));
                    break;
                case "type":
                    var space = rest.IndexOf(' ');
                    var field = Find(space < 0 ? rest : rest.Substring(0, space)) as EditText;
                    if (field == null)
                        throw new InputError("'" + rest + "' is not a text field");
                    if (!field.Enabled)
                        throw new InputError("the field is disabled");
                    field.RequestFocus();
                    // The whole text is set in one step, so text watchers hear a single change.
                    // Typing on a device's keyboard enters each character as a change of its own.
                    field.Text = space < 0 ? string.Empty : Unquote(rest.Substring(space + 1));
                    break;
                case "submit":
                    // The IME's action key on the field: its editor action (android:imeOptions, else Done).
                    var edit = Find(rest) as EditText;
                    if (edit == null)
                        throw new InputError("'" + rest + "' is not a text field");
                    edit.OnEditorAction(edit.ImeOptions == Android.Views.InputMethods.ImeAction.Unspecified ? Android.Views.InputMethods.ImeAction.Done : edit.ImeOptions);
                    break;
                case "item":
                    var cut = rest.LastIndexOf(' ');
                    if (cut < 0 || !int.TryParse(rest.Substring(cut + 1), NumberStyles.Integer, CultureInfo.InvariantCulture, out var position))
                        throw new InputError("usage: item ID N");
                    Item(Find(rest.Substring(0, cut)), position);
                    break;
                case "menu":
                    var title = Unquote(rest);
                    var item = MenuItems(Activity.OptionsMenu).FirstOrDefault(i => i.IsVisible && string.Equals(i.TitleFormatted?.ToString(), title, StringComparison.OrdinalIgnoreCase));
                    if (item == null)
                        throw new InputError("no menu item '" + title + "'");
                    if (!item.IsEnabled)
                        throw new InputError("menu item '" + title + "' is disabled");
                    // An item shown as its action view takes the tap on that view.
                    if (item.ActionView != null && item.ActionView.PerformClick())
                        break;
                    Activity.OnMenuItemSelected(0, item);
                    break;
                case "back":
                    var dialog = Application.ShowingDialogs.LastOrDefault();
                    if (dialog != null)
                        dialog.OnBackPressed();
                    else if (Activity != null)
                        Activity.OnBackPressed();
                    else
                        throw new InputError("no activity (the app has closed)");
                    break;
                case "drawer":
                    // The swipe in from the left edge: opens the side menu unless it is locked shut.
                    var layout = Shown(InputRoot).OfType<Android.Support.V4.Widget.DrawerLayout>().FirstOrDefault();
                    if (layout == null || layout.DrawerLockMode == Android.Support.V4.Widget.DrawerLayout.LockModeLockedClosed)
                        throw new InputError("no side menu to swipe open on screen");
                    layout.OpenDrawer((int)GravityFlags.Left);
                    break;
                case "swipe":
                    var last = rest.LastIndexOf(' ');
                    var direction = last < 0 ? null : rest.Substring(last + 1);
                    if (direction != "left" && direction != "right")
                        throw new InputError("usage: swipe ID|TEXT left|right");
                    Swipe(Find(rest.Substring(0, last)), direction == "right" ? 1 : -1);
                    break;
            }
        }

        /// <summary>
        /// A finger drawn across the view, one width to the side: down, moves and up, delivered to the view or
        /// the nearest parent that listens for touches (a row that slides out), in its own coordinates.
        /// </summary>
        static void Swipe(View view, int sign)
        {
            var listener = typeof(View).GetField("touchListener", BindingFlags.Instance | BindingFlags.NonPublic);
            var target = view;
            while (target != null && listener.GetValue(target) == null)
                target = target.Parent as View;
            if (target == null)
                throw new InputError("nothing takes a swipe on " + view.GetType().Name);
            var width = target.Width > 0 ? target.Width : target.MeasuredWidth > 0 ? target.MeasuredWidth : 1080;
            float start = width / 2f, y = Math.Max(target.Height, 1) / 2f;
            const int steps = 10;
            var time = Environment.TickCount64;
            // The events go straight to the listening view in its own coordinates, so the
            // ancestors above it never see the touch. On Android, a touch enters the window at
            // screen coordinates and is passed down the view tree.
            for (var i = 0; i <= steps + 1; i++)
            {
                var action = i == 0 ? MotionEventActions.Down : i <= steps ? MotionEventActions.Move : MotionEventActions.Up;
                var finger = start + sign * width * Math.Min(i, steps) / steps;
                target.DispatchTouchEvent(MotionEvent.Obtain(time, time + i * 16, action, finger - target.GetX(), y, 0));
            }
        }

        /// <summary>
        /// A tap lands on the view, or on the nearest parent that takes clicks (a list row, a card); a tap on a
        /// text field that takes focus gets it first, as a touch does, so the field left loses it.
        /// </summary>
        static void Tap(View view)
        {
            if (!view.Enabled)
                throw new InputError(view.GetType().Name + " is disabled");
            var field = view is EditText && view.Focusable;
            if (field)
                view.RequestFocus();
            // A disabled view on the way up is passed over, and the tap goes on to its parent. On
            // Android, a disabled clickable view takes the touch, and no click follows.
            for (var target = view; target != null; target = target.Parent as View)
                if (target.Enabled && target.PerformClick())
                    return;
            if (!field)
                throw new InputError("nothing takes a tap on " + view.GetType().Name);
        }

        static void Item(View view, int position)
        {
            // A touch on a rating bar's Nth star: its listeners and bindings hear the new rating.
            if (view is RatingBar stars && position >= 0 && position <= stars.NumStars)
            {
                stars.Rating = position;
                return;
            }
            if (position < 0 || position >= Math.Max(ItemCount(view), (view as ViewPager)?.Adapter?.Count ?? 0))
                throw new InputError(view.GetType().Name + " has no item " + position);
            switch (view)
            {
                case AbsSpinner spinner:
                    // The finger touches the spinner before it picks an item, as on a device.
                    spinner.DispatchTouchEvent(MotionEvent.Obtain(0, 0, MotionEventActions.Down, 0, 0, 0));
                    // The item is chosen with SetSelection, with no popup list opened and no Up
                    // event sent. On a device, the touch opens the spinner's list and the item is
                    // picked from it.
                    spinner.SetSelection(position);
                    break;
                case AdapterView list:
                    var row = list.GetChildAt(list.FirstItemChild + position);
                    list.PerformItemClick(row, position, (list as AbsListView)?.Adapter?.GetItemId(position) ?? position);
                    break;
                case RecyclerView recycler:
                    Tap(recycler.FindViewHolderForAdapterPosition(position).ItemView);
                    break;
                case ViewPager pager:
                    pager.SetCurrentItem(position, true);
                    break;
                default:
                    throw new InputError(view.GetType().Name + " is not a list or pager");
            }
        }
    }

    /// <summary>A command the screen can't take (no such view, disabled, not a list): reported without a stack.</summary>
    public class InputError : Exception
    {
        public InputError(string message) : base(message)
        {
        }
    }
}
