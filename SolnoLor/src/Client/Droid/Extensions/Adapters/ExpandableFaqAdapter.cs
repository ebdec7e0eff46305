/*
 * Shows FAQ entries as expandable groups: each group header shows the question with an expand
 * icon, and its single child shows the answer rendered from HTML. GetGroup and GetChild return the
 * same FaqEntry, and both view methods reuse convertView when the list supplies one. The nested
 * holder wraps bare web addresses in the answer in anchor tags before rendering and runs the
 * entry's SelectAction when the answer text is tapped.
 */
using System.Collections.Generic;
using System.Text.RegularExpressions;
using Android.Content;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using System;
using Android.Text;
using Net.Braremex.Htmlspanner;
using Android.Text.Method;
using Android.Support.V7.Widget;
using SolnoLor.Common.ViewModels.Support;
using SolnoLor.Common.ViewModels.Entities;
using Android.Util;

namespace SolnoLor.Client.Droid.Extensions.Adapters
{
    public class ExpandableFaqAdapter : BaseExpandableListAdapter, View.IOnClickListener
    {
        private List<FaqEntry> _questions = null;
        private Context mContext = null;
        private SupportViewModel _viewModel = null;

        public ExpandableFaqAdapter (Context context, List<FaqEntry> questions, SupportViewModel viewModel)
        {
            mContext = context;
            _questions = questions;
            _viewModel = viewModel;
        }

        /// <summary>
        /// A null question list shows as an empty list.
        /// </summary>
        public override int GroupCount
        {
            get
            {
                if (_questions != null)
                    return _questions.Count;

                return 0;
            }
        }

        public override int GetChildrenCount(int groupPosition)
        {
            // Every question has exactly one child, its answer.
            return 1;
        }

        public override Java.Lang.Object GetGroup(int groupPosition)
        {
            return _questions[groupPosition].ToJavaObject();
        }

        public override Java.Lang.Object GetChild(int groupPosition, int childPosition)
        {
            return _questions[groupPosition].ToJavaObject();
        }

        public override long GetGroupId(int groupPosition)
        {
            return groupPosition;
        }

        public override long GetChildId(int groupPosition, int childPosition)
        {
            return childPosition;
        }

        public override bool HasStableIds
        {
            get
            {
                return true;
            }
        }

        public override View GetGroupView(int groupPosition, bool isExpanded, View convertView, ViewGroup parent)
        {
            // Group views are recycled, so text, divider and icon are reset on every call rather
            // than only at inflation.
            if (convertView == null)
            {
                LayoutInflater infalInflater = (LayoutInflater)mContext.GetSystemService(Context.LayoutInflaterService);
                convertView = infalInflater.Inflate(Resource.Layout.expandable_faq_item, null);
            }

            TextView lblListHeader = (TextView)convertView
                .FindViewById<TextView>(Resource.Id.faq_header_text);
            lblListHeader.Text = GetGroup(groupPosition).ToNetObject<FaqEntry>().Question;

            ImageView icon = convertView.FindViewById<ImageView>(Resource.Id.faqHeaderIcon);

            View divider = convertView.FindViewById(Resource.Id.faq_question_divider_line);
            divider.Visibility = isExpanded == true ? Android.Views.ViewStates.Gone : Android.Views.ViewStates.Visible;

            if (isExpanded)
                icon.SetBackgroundResource(Resource.Drawable.list_icon_expanded);
            else
                icon.SetBackgroundResource(Resource.Drawable.list_icon_normal);

            return convertView;
        }

        public override View GetChildView(int groupPosition, int childPosition,
                bool isLastChild, View convertView, ViewGroup parent)
        {
            SupportFaqViewHolder holder;

            View view = convertView;

            // A new child view gets a holder stored in its Tag, and a recycled view reuses that
            // holder; if the Tag holds anything else, holder is null and the view comes back
            // unbound.
            if(view == null)
            {
                LayoutInflater infalInflater = (LayoutInflater)mContext.GetSystemService(Context.LayoutInflaterService);
                view = infalInflater.Inflate(Resource.Layout.expandable_faq_faq_item, null);

                holder = new SupportFaqViewHolder(view, _viewModel);
                view.Tag = holder;
            }
            else 
                holder = view.Tag as SupportFaqViewHolder;
            
            var item = GetChild(groupPosition, childPosition).ToNetObject<FaqEntry>();

            if (holder != null && item != null)
            {
                holder.RebindViewHolder(item);
                convertView = holder.ItemView;
            }

            return view;
        }

        #region IOnClickListener implementation

        /// <summary>
        /// Only a click on the view with id supportTakePhotoButton runs WriteToSupportCommand;
        /// other views are ignored.
        /// </summary>
        public void OnClick(View v)
        {
            if (v.Id == Resource.Id.supportTakePhotoButton)
            {
                _viewModel.WriteToSupportCommand.Execute();
            }
        }

        #endregion

        public override bool IsChildSelectable(int groupPosition, int childPosition)
        {
            return false;
        }

        /// <summary>
        /// Holder for the answer view; it derives from RecyclerView.ViewHolder but this list
        /// adapter keeps it in the view's Tag.
        /// </summary>
        public class SupportFaqViewHolder : RecyclerView.ViewHolder
        {
            public FaqEntry Item { get; set; }
            public TextView Body { get; set; }
            private SupportViewModel _viewModel;

            public SupportFaqViewHolder(View itemView, SupportViewModel viewModel) : base(itemView)
            {
                ItemView = itemView;
                _viewModel = viewModel;

                Body = itemView.FindViewById<TextView>(Resource.Id.support_item_text);

                // Subscribed once per holder and reads Item at click time, so after a rebind a tap
                // acts on the newly bound entry; an entry without SelectAction ignores taps.
                Body.Click += (sender, e) => {
                    if (Item.SelectAction != null)
                        Item.SelectAction();
                };
            }

            /// <summary>
            /// Stores the entry, turns its Answer from HTML into styled text, and sets
            /// LinkMovementMethod so anchors in that text respond to taps.
            /// </summary>
            public void RebindViewHolder(FaqEntry item)
            {
                Item = item;

                string input = item.Answer;

                var spanner = new HtmlSpanner();
                var outputText = spanner.FromHtml(ReplaceLinksWithTag(input));

                Body.MovementMethod = LinkMovementMethod.Instance;
                Body.TextFormatted = outputText;
            }

            private void OnSupportAnswerClick(object sender, EventArgs e)
            {
                Item.SelectAction();
            }

            private string ReplaceLinksWithTag(string input)
            {
                if (!string.IsNullOrWhiteSpace(input) && !input.Contains("<a"))
                {
                    return Regex.Replace(input, @"((www\.|(http|https|ftp|news|file)+\:\/\/)[&#95;.a-z0-9-]+\.[a-z0-9\/&#95;:@=.+?,##%&~-]*[^.|\'|\# |!|\(|?|,| |>|<|;|\)])", "<a href=\"$1\">$1</a>", RegexOptions.IgnoreCase).Replace("href=\"www", "href=\"http://www");
                }
                return input;
            }
        }
    }
}
