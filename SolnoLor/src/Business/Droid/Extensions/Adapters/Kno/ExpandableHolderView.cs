/*
 * Shows an expandable row whose title is always visible, while its subtitle and arrow follow the
 * KnoRowItem's Expanded flag. noBind defaults to true, so the base leaves the whole row unhooked
 * and only the bodyWrapper view fires OnAction. Bind sets OnAction to flip the flag, reapply the
 * arrow and subtitle visibility, and ask the adapter to redraw this position.
 */
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using SolnoLor.Common.Business.ViewModels.Kno.Base;
using SolnoLor.Common.Business.ViewModels.Kno.Requirements;
using SolnoLor.Business.Droid.Helpers;


namespace SolnoLor.Business.Droid.Extensions.Adapters.Kno
{
    class ExpandableHolderView : BaseKnoHolderView
    {
        private readonly TextView _title;
        private readonly TextView _subTitle;
        private readonly ImageView _arrow;

        public ExpandableHolderView(View itemView, bool noBind = true) : base(itemView, noBind)
        {
            _title = itemView.FindViewById<TextView>(Resource.Id.title);
            _subTitle = itemView.FindViewById<TextView>(Resource.Id.subTitle);
            _arrow = itemView.FindViewById<ImageView>(Resource.Id.arrow);

            itemView.FindViewById(Resource.Id.bodyWrapper).Click += (sender, args) => OnAction?.Invoke();
        }

        public override void Bind(KnoRowItem item, RecyclerView.Adapter adapter)
        {
            OnAction = () =>
            {
                // The flag lives on the KnoRowItem rather than the holder, so the state survives
                // recycling and is reapplied by SetExpandedState at the end of Bind.
                item.Expanded = !item.Expanded;
                SetExpandedState(item);
                // AdapterPosition is read when the tap happens, so it is the holder's position at
                // that moment.
                adapter.NotifyItemChanged(AdapterPosition);
            };

            _title.Text = item.RowItem.Title;
            // Only these three row types supply a subtitle; for any other row type the subtitle
            // text view is not written.
            switch (item.RowItem)
            {
                case ExpandableQuestionRow question:
                    _subTitle.Text = question.Subtitle;
                    break;
                case ExpandableRow expandableRow:
                    _subTitle.Text = expandableRow.Subtitle;
                    break;
                case ExpandableAnswerRow answerRow:
                    _subTitle.Text = answerRow.Subtitle;
                    break;
            }
            
            SetExpandedState(item);
        }

        private void SetExpandedState(KnoRowItem item)
        {
            SetArrowState(item.Expanded, _arrow);
            Utils.SetBooleanVisibility(_subTitle, item.Expanded);
        }

    }
}
