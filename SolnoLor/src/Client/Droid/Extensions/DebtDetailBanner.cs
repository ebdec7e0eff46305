/*
 * Builds a banner view from the layout_banner layout, with an optional title, subtitle and icon,
 * where chosen ranges of the title and subtitle can be bold, italic, underlined, coloured or
 * clickable. A caller gets a Builder from GetBuilder, sets the text, icon and link ranges, and
 * then calls either Build to get a view that is not attached or BuildAndDeploy to put the banner
 * at the top of a parent and get a BannerViewHolder. Link ranges are kept as tuples for each text
 * and turned into a SpannableString by spannableForLink. Both Build and BannerViewHolder.Update
 * use that method. Substring links are resolved against the text set at that moment, so set the
 * title or subtitle before adding links to it.
 */
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Text;
using Android.Text.Method;
using Android.Text.Style;
using Android.Views;
using Android.Widget;
using SolnoLor.Client.Droid;
using Object = Java.Lang.Object;
using SolnoLor.Entities.Extensions;

namespace SolnoLor.Client.Droid.Extensions
{
    public class DebtDetailBanner
    {
        public static Builder GetBuilder(Context context) {
            return new Builder(context);
        }

        /// <summary>
        /// Each value is its own bit, so values can be combined, e.g. Bold | Underline = 0x0006.
        /// Normal still takes a bit rather than zero, and spannableForLink checks only Bold, Italic
        /// and Underline.
        /// </summary>
        [Flags]
        public enum SpanStyle
        {
            Normal = 0x0001,
            Bold = 0x0002,
            Underline = 0x0004,
            Italic = 0x0008
        }

        /// <summary>
        /// A clickable span that runs its action when tapped. It replaces ClickableSpan's drawing
        /// without calling base, so the link colour and the forced underline are not applied.
        /// Without a colour, the text keeps its current paint colour.
        /// </summary>
        public class LinkClickSpan : ClickableSpan
        {
            readonly Action action;
            readonly Color? color;
            readonly SpanStyle flags;

            public LinkClickSpan(Action action, SpanStyle flags, Color? color) {
                this.action = action;
                this.flags = flags;
                this.color = color;
            }

            public override void OnClick(View widget) {
                action();
            }

            public override void UpdateDrawState(TextPaint ds) {
                if (color != null) {
                    ds.Color = color.Value;
                    ds.LinkColor = color.Value;
                }
                // Clickable text is underlined only when the Underline flag is set; otherwise the
                // underline is explicitly turned off.
                ds.UnderlineText = flags.HasFlag(SpanStyle.Underline);
            }
        }

        /// <summary>
        /// Holds the title, subtitle and icon views of a banner that already exists, so it can be
        /// refreshed from a Builder without inflating it again. Any of these views that the layout
        /// lacks stays null and is skipped.
        /// </summary>
        public class BannerViewHolder
        {
            readonly View banner;
            readonly TextView title;
            readonly TextView subtitle;
            readonly ImageView icon;

            public BannerViewHolder(View banner) {
                this.banner = banner;
                icon = banner.FindViewById<ImageView>(Resource.Id.vIcon);
                title = banner.FindViewById<TextView>(Resource.Id.vTitle);
                subtitle = banner.FindViewById<TextView>(Resource.Id.vSubTitle);
            }

            /// <summary>
            /// Repeats Build's filling rules on the existing views: each part is hidden when its
            /// value is empty or null and set otherwise. A hidden view keeps its old text or image.
            /// </summary>
            public void Update(Builder builder) {
                if (title != null) {
                    title.SetBooleanVisibility(!String.IsNullOrEmpty(builder.Title));
                    if (!String.IsNullOrEmpty(builder.Title)) {
                        title.SetText(Builder.spannableForLink(builder.Title, builder.titleLinks), TextView.BufferType.Spannable);
                        title.MovementMethod = LinkMovementMethod.Instance;
                    }
                }
                if (subtitle != null) {
                    subtitle.SetBooleanVisibility(!String.IsNullOrEmpty(builder.SubTitle));
                    if (!String.IsNullOrEmpty(builder.SubTitle)) {
                        subtitle.SetText(Builder.spannableForLink(builder.SubTitle, builder.subTitleLinks), TextView.BufferType.Spannable);
                        subtitle.MovementMethod = LinkMovementMethod.Instance;
                    }
                }
                if (icon != null) {
                    icon.SetBooleanVisibility(builder.Icon != null);
                    if (builder.Icon != null) {
                        icon.SetImageDrawable(builder.Icon);
                    }
                }
            }

            /// <summary>
            /// Hides the banner first and then detaches it. If the banner has no ViewGroup parent,
            /// it stays in place but hidden.
            /// </summary>
            public void RemoveBanner() {
                banner.Visibility = ViewStates.Gone;
                var group = banner.Parent as ViewGroup;
                group?.RemoveView(banner);
            }
        }

        /// <summary>
        /// Gathers settings without touching any view until Build. Each setter replaces the earlier
        /// value, while the link lists only grow.
        /// </summary>
        public class Builder
        {
            readonly Context context;
            readonly LayoutInflater inflater;
            ViewGroup parent;
            /// <summary>
            /// Each tuple holds the start offset, the end offset (exclusive), the style flags, an
            /// optional colour and an optional click action. The offsets are char positions in
            /// Title or SubTitle.
            /// </summary>
            internal List<Tuple<Int32, Int32, SpanStyle, Color?, Action>> titleLinks = new List<Tuple<Int32, Int32, SpanStyle, Color?, Action>>();
            internal List<Tuple<Int32, Int32, SpanStyle, Color?, Action>> subTitleLinks = new List<Tuple<Int32, Int32, SpanStyle, Color?, Action>>();

            public String Title { get; private set; }
            public String SubTitle { get; private set; }
            public Drawable Icon { get; private set; }

            public Builder(Context context) {
                this.context = context;
                inflater = (LayoutInflater)context.GetSystemService(Context.LayoutInflaterService);
            }

            static void addLink(ICollection<Tuple<Int32, Int32, SpanStyle, Color?, Action>> collection, Int32 startPosition, Int32 endPosition, SpanStyle style, Color? color, Action action) {
                if (collection == null)
                    collection = new List<Tuple<Int32, Int32, SpanStyle, Color?, Action>>();
                collection.Add(new Tuple<Int32, Int32, SpanStyle, Color?, Action>(startPosition, endPosition, style, color, action));
            }

            public void SetParent(ViewGroup parent) {
                this.parent = parent;
            }

            public void SetTitle(String title) {
                Title = title;
            }

            /// <summary>
            /// Overloads that take a resource id look the value up right away through the context's
            /// resources, so the text or drawable is fixed at this call.
            /// </summary>
            public void SetTitle(Int32 titleId) {
                SetTitle(context.Resources.GetString(titleId));
            }

            public void SetSubTitle(String subtitle) {
                SubTitle = subtitle;
            }

            public void SetSubTitle(Int32 subtitleId) {
                SetSubTitle(context.Resources.GetString(subtitleId));
            }

            public void SetIcon(Drawable icon) {
                Icon = icon;
            }

            public void SetIcon(Int32 iconId) {
                SetIcon(context.Resources.GetDrawable(iconId));
            }

            public void SetIcon(Bitmap iconBitmap) {
                SetIcon(new BitmapDrawable(context.Resources, iconBitmap));
            }

            public void AddTitleLink(Int32 startPosition, Int32 endPosition, SpanStyle style, Color? color, Action action) {
                addLink(titleLinks, startPosition, endPosition, style, color, action);
            }

            /// <summary>
            /// Adds one link for each position returned by AllIndexesOf, each spanning
            /// substring.Length chars. For example, position 11 with "pay" gives the range [11,14).
            /// Links are not recomputed if Title changes later.
            /// </summary>
            public void AddTitleLink(String substring, SpanStyle style, Color? color, Action action) {
                foreach (Int32 pos in Title.AllIndexesOf(substring))
                    addLink(titleLinks, pos, pos + substring.Length, style, color, action);
            }

            public void AddSubTitleLink(Int32 startPosition, Int32 endPosition, SpanStyle style, Color? color, Action action) {
                addLink(subTitleLinks, startPosition, endPosition, style, color, action);
            }

            public void AddSubTitleLink(String substring, SpanStyle style, Color? color, Action action) {
                foreach (Int32 pos in SubTitle.AllIndexesOf(substring))
                    addLink(subTitleLinks, pos, pos + substring.Length, style, color, action);
            }

            /// <summary>
            /// Makes a separate span for each style flag that is set, one for the colour and one
            /// for the action. SetSpan throws IndexOutOfBoundsException unless 0 ≤ start ≤ end ≤
            /// text length. With null links, the text is returned unstyled.
            /// </summary>
            internal static SpannableString spannableForLink(String linkText, List<Tuple<Int32, Int32, SpanStyle, Color?, Action>> links) {
                SpannableString spannableString = new SpannableString(linkText);
                if (links != null) {
                    foreach(var itemLink in links) {
                        var startPosition = itemLink.Item1;
                        var endPosition = itemLink.Item2;
                        if (itemLink.Item3.HasFlag(SpanStyle.Bold)) {
                            var boldSpan = new StyleSpan(TypefaceStyle.Bold);
                            // ExclusiveExclusive keeps a span from growing to cover text inserted
                            // at either edge.
                            spannableString.SetSpan(boldSpan, startPosition, endPosition, SpanTypes.ExclusiveExclusive);
                        }
                        if (itemLink.Item3.HasFlag(SpanStyle.Italic)) {
                            var italicSpan = new StyleSpan(TypefaceStyle.Italic);
                            spannableString.SetSpan(italicSpan, startPosition, endPosition, SpanTypes.ExclusiveExclusive);
                        }
                        if (itemLink.Item3.HasFlag(SpanStyle.Underline)) {
                            var underlineSpan = new UnderlineSpan();
                            spannableString.SetSpan(underlineSpan, startPosition, endPosition, SpanTypes.ExclusiveExclusive);
                        }
                        // The ForegroundColorSpan also colours ranges that have no action. For
                        // clickable ranges, LinkClickSpan receives the same colour, so its drawing
                        // does not replace it.
                        var color = itemLink.Item4;
                        if (color.HasValue) {
                            var colorSpan = new ForegroundColorSpan(color.Value);
                            spannableString.SetSpan(colorSpan, startPosition, endPosition, SpanTypes.ExclusiveExclusive);
                        }
                        var action = itemLink.Item5;
                        if (action != null) {
                            var clickableSpan = new LinkClickSpan(action, itemLink.Item3, itemLink.Item4);
                            spannableString.SetSpan(clickableSpan, startPosition, endPosition, SpanTypes.ExclusiveExclusive);
                        }
                    }
                }
                return spannableString;
            }

            /// <summary>
            /// Inflates a new banner on every call. Inflating with a null root gives no layout
            /// params, so full width and wrap height are set by hand. With a parent, the parent
            /// provides the params but attachToRoot is false, so the view is not added.
            /// </summary>
            public View Build() {
                View root;
                if (parent == null) {
                    root = inflater.Inflate(Resource.Layout.layout_banner, null, false);
                    root.LayoutParameters = new ViewGroup.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent);
                } else {
                    root = inflater.Inflate(Resource.Layout.layout_banner, parent, false);
                }

                var titleView = root.FindViewById<TextView>(Resource.Id.vTitle);
                if (titleView != null) {
                    titleView.SetBooleanVisibility(!String.IsNullOrEmpty(Title));
                    if (!String.IsNullOrEmpty(Title)) {
                        titleView.SetText(spannableForLink(Title, titleLinks), TextView.BufferType.Spannable);
                        // LinkMovementMethod passes touches to the ClickableSpans; without it,
                        // LinkClickSpan.OnClick would never run.
                        titleView.MovementMethod = LinkMovementMethod.Instance;
                    }
                }
                var subtitleView = root.FindViewById<TextView>(Resource.Id.vSubTitle);
                if (subtitleView != null) {
                    subtitleView.SetBooleanVisibility(!String.IsNullOrEmpty(SubTitle));
                    if (!String.IsNullOrEmpty(SubTitle)) {
                        subtitleView.SetText(spannableForLink(SubTitle, subTitleLinks), TextView.BufferType.Spannable);
                        subtitleView.MovementMethod = LinkMovementMethod.Instance;
                    }
                }
                var iconView = root.FindViewById<ImageView>(Resource.Id.vIcon);
                if (iconView != null) {
                    iconView.SetBooleanVisibility(Icon != null);
                    if (Icon != null) {
                        iconView.SetImageDrawable(Icon);
                    }
                }

                return root;
            }

            /// <summary>
            /// Reuses the parent's first child if its id is vBanner; otherwise it builds a banner
            /// and inserts it at index 0. This relies on layout_banner's root having that id, or
            /// every call adds another banner. A reused banner does not get the current settings
            /// until Update is called on the holder. Returns null when no parent is set.
            /// </summary>
            public BannerViewHolder BuildAndDeploy() {
                if (parent != null) {
                    var root = parent.GetChildAt(0);
                    if (root == null || root.Id != Resource.Id.vBanner) {
                        root = Build();
                        parent.AddView(root, 0);
                    }
                    return new BannerViewHolder(root);
                }
                return null;
            }
        }
    }
}
