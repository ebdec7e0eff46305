/*
 * Drives a RecyclerView of tutorial steps from the view model's Items list, plus one extra
 * trailing row for help. GetItemViewType picks a wait, step or help row. OnCreateViewHolder
 * inflates the matching holder and wires its clicks back to ParentToggle, SubToggle and the view
 * model's commands. OnBindViewHolder fills the views from the item at that position. Toggling
 * flips IsExpanded flags on the shared item objects and then calls NotifyItemChanged, so the next
 * bind redraws the row from those flags. Each step row carries a fixed pair of sub-level holders,
 * and binding an expanded item with more sub-entities than that throws.
 */
using System;
using System.Collections.Generic;
using Android.Support.V7.Widget;
using SolnoLor.Entities.Tutorial;
using Android.Support.V4.Content;
using Android.Text.Style;
using Android.Views;
using Android.Widget;
using SolnoLor.Business.Droid;
using SolnoLor.Common.Extensions;
using Android.Content;
using SolnoLor.Business.Droid.Extensions.Adapters;
using Android.Text;
using Java.Lang;

namespace SolnoLor.Business.Droid.Extensions.Adapters
{
    public class TutorialItemsAdapter : RecyclerView.Adapter
    {
        /// <summary>
        /// Source of row data and of the command actions handed to holders; toggling mutates its
        /// items in place.
        /// </summary>
        private readonly ITutorialItemEntities _viewModel;
        private readonly Context _context;

        /// <summary>
        /// View type ids returned by GetItemViewType and switched on in OnCreateViewHolder; any
        /// type other than wait or help inflates a step row.
        /// </summary>
        private const int TUTORIAL_ITEM_TYPE = 1;
        private const int HELP_ITEM_TYPE = 2;
        private const int TUTORIAL_ITEM_WAIT = 3;

        /// <summary>
        /// Loaded once and shared by every holder: the up arrow marks an expanded row or sub-row,
        /// the down arrow a collapsed one.
        /// </summary>
        private Android.Graphics.Drawables.Drawable _upArrow;
        private Android.Graphics.Drawables.Drawable _downArrow;

        public TutorialItemsAdapter(ITutorialItemEntities viewModel, Context context)
        {
            _viewModel = viewModel;
            _context = context;
            _upArrow = ContextCompat.GetDrawable(_context, Resource.Drawable.ic_up);
            _downArrow = ContextCompat.GetDrawable(_context, Resource.Drawable.ic_down);
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            // Dispatch is by holder class, not by view type, so the help holder matches no case
            // and its row stays as inflated.
            switch (holder)
            {
                case WaitTutorialItemadapterHolder h:
                    {
                        var waitHolder = h;
                        // The as-cast yields null if the item is not a wait item, and the
                        // null-conditional then sets the text to null instead of throwing.
                        var item = _viewModel.Items[position] as TutorialWaitItem;
                        waitHolder.MessageTextView.Text = item?.Message;
                        return;

                    }

                case BaseTutorialItemAdapterHolder h:
                    {
                        var itemAdapterHolder = h;
                        var item = _viewModel.Items[position];
                        // A null entry returns before anything is set, so the recycled holder
                        // keeps showing whatever its previous bind put there.
                        if (item == null) return;

                        // The number view is shown only when Number > 0, so a step numbered 0 or
                        // below appears unnumbered; its text is still set either way.
                        Utils.SetBooleanVisibility(itemAdapterHolder.Number, item.Number > 0);
                        itemAdapterHolder.Number.Text = item.Number.ToString();
                        //если есть номер (номер окрашен и сам видимый), то пространство убирается
                        Utils.SetBooleanVisibility(itemAdapterHolder.TitleSpace, item.Number <= 0);

                        //Текст
                        itemAdapterHolder.TitleTv.Text = item.InfoText;

                        //Подтекст, на него нажатия пока нет
                        Utils.SetBooleanVisibility(itemAdapterHolder.SubTv, item.SubText != null);
                        // Sub text and sub body are each hidden only when null, so an empty string
                        // still shows an empty view.
                        itemAdapterHolder.SubTv.Text = item.SubText;

                        Utils.SetBooleanVisibility(itemAdapterHolder.SubBodyTv, item.SubBodyText != null);
                        itemAdapterHolder.SubBodyTv.Text = item.SubBodyText;

                        //открыта ли переключалка и настройка стрелочки
                        itemAdapterHolder.Arrow.SetImageDrawable(item.IsExpanded ? _upArrow : _downArrow);
                        // Visibility and arrow both follow item.IsExpanded, which ParentToggle
                        // flips before asking for a rebind.
                        Utils.SetBooleanVisibility(itemAdapterHolder.Expandable, item.IsExpanded);

                        //подуровни
                        SetupIfExpanded(itemAdapterHolder, item);
                    break;
                    }
            }
        }

        /// <summary>
        /// Fills the sub-level holders of an expanded step. A collapsed step returns at once,
        /// touching neither the sub holders nor the download button, which keep their last bound
        /// state.
        /// </summary>
        private void SetupIfExpanded(BaseTutorialItemAdapterHolder holder, TutorialItemEntity item)
        {
            if (!item.IsExpanded) return;

            // Holders exist in a fixed number (two, added in the holder constructor), so for
            // example three sub-entities throw here rather than indexing past the list.
            if (item.SubEntities.Count > holder.SubHolders.Count)
            {
                throw new Java.Lang.ArrayIndexOutOfBoundsException("добавьте холдеров");
            }

            //показываем нужные
            for (int i = 0; i < item.SubEntities.Count; i++)
            {
                var subHolder = holder.SubHolders[i];
                Utils.SetBooleanVisibility(subHolder.RootLayout, true);

                // Each sub-row's own expanded flag, toggled by SubToggle, decides its body
                // visibility and its arrow.
                Utils.SetBooleanVisibility(subHolder.Expandable, item.SubEntities[i].IsExpanded);
                subHolder.Arrow.SetImageDrawable(item.SubEntities[i].IsExpanded ? _upArrow : _downArrow);
                Utils.SetBooleanVisibility(subHolder.TitleTv, item.SubEntities[i].HeaderText != null);
                subHolder.TitleTv.Text = item.SubEntities[i].HeaderText;

                Utils.SetBooleanVisibility(subHolder.BodyTv, item.SubEntities[i].BodyText != null);
                // Body text is parsed as HTML; null or empty text is assigned unparsed inside
                // SetHtmlText.
                SetHtmlText(subHolder.BodyTv, item.SubEntities[i].BodyText);

                //интересует только текст
                if (item.SubEntities[i].LinkText != null)
                {
                    // The whole link text is underlined by a span from 0 to its length. When
                    // LinkText is null, the old text stays but the view is hidden just below.
                    SpannableString content = new SpannableString(item.SubEntities[i].LinkText);
                    content.SetSpan(new UnderlineSpan(), 0, content.Length(), 0);
                    subHolder.LinkTv.TextFormatted = content;
                }
                Utils.SetBooleanVisibility(subHolder.LinkTv, item.SubEntities[i].LinkText != null);

                // The divider separates sub-rows, so the last one shown hides it: with two
                // sub-entities, i = 0 shows it and i = 1 (1 + 1 == 2) hides it.
                Utils.SetBooleanVisibility(subHolder.Divider, i + 1 != item.SubEntities.Count);

                Utils.SetBooleanVisibility(subHolder.CreateIndividualAccBtn, item.SubEntities[i].CreateIndividual);
            }

            //убираем лишние
            for (int i = item.SubEntities.Count; i < holder.SubHolders.Count; i++)
            {
                // A recycled holder may have shown more sub-rows before; with one sub-entity,
                // index 1 is hidden here.
                Utils.SetBooleanVisibility(holder.SubHolders[i].RootLayout, false);
            }

            //кнопка внизу
            Utils.SetBooleanVisibility(holder.DownloadBtn, item.DownloadText != null);
            // The button text is replaced only when there is download text; otherwise the button
            // is hidden and keeps its old text.
            if (item.DownloadText != null)
            {
                holder.DownloadBtn.Text = item.DownloadText;
            }
        }

        /// <summary>
        /// Renders HTML into a TextView, choosing the Html.FromHtml overload by Android API level.
        /// </summary>
        private void SetHtmlText(TextView textView, string htmlText)
        {
            if (string.IsNullOrEmpty(htmlText))
            {
                textView.Text = htmlText;
                return;
            }

            // API 24 added the flags overload; ModeLegacy keeps the block spacing that the
            // single-argument call produced before that level.
            if ((int)global::Android.OS.Build.VERSION.SdkInt >= 24)
            {
                textView.TextFormatted = Html.FromHtml(htmlText, FromHtmlOptions.ModeLegacy);
            }
            else
            {
                textView.TextFormatted = Html.FromHtml(htmlText);
            }


        }
        /// <summary>
        /// Click handler for a step row: flips its expanded state and rebinds just that row.
        /// </summary>
        private void ParentToggle(int pos)
        {
            // -1 is RecyclerView's no-position value, which AdapterPosition reports when the
            // holder has no current position; such clicks are ignored.
            if (pos == -1) return;

            var master = _viewModel.Items[pos];

            master.IsExpanded = !master.IsExpanded;



            //схлопываем все подлементы
            if (!master.IsExpanded && master.SubEntities.IsNotNullOrEmpty())
            {
                // Collapsing a step also collapses its sub-rows, so reopening it shows them all
                // closed.
                master.SubEntities.ForEach(entity => entity.IsExpanded = false);
            }

            NotifyItemChanged(pos);
        }

        /// <summary>
        /// Click handler for a sub-row header at subPos within the step at adapterPos; it flips
        /// only that sub-entity but rebinds the whole step row.
        /// </summary>
        private void SubToggle(int adapterPos, int subPos)
        {
            if (adapterPos == -1) return;

            var master = _viewModel.Items[adapterPos];

            // Guards the index: with one sub-entity, subPos 1 gives 1 < 2 and returns without
            // change.
            if (master.SubEntities.IsNullOrEmpty() || master.SubEntities.Count < subPos + 1)
            {
                return;
            }

            master.SubEntities[subPos].IsExpanded = !master.SubEntities[subPos].IsExpanded;

            NotifyItemChanged(adapterPos);
        }

        /// <summary>
        /// Each view type gets its row layout; guide steps get the toggle and action handlers.
        /// </summary>
        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            var inflater = LayoutInflater.From(parent.Context);
            switch (viewType)
            {
                case TUTORIAL_ITEM_WAIT:
                    return new WaitTutorialItemadapterHolder(inflater.Inflate(Resource.Layout.view_item_tutorial_start_wait, parent, false));
                case HELP_ITEM_TYPE:
                    return new HelpTutorialItemAdapterHolder(inflater.Inflate(Resource.Layout.registration_tutorial_help_item, parent, false), _viewModel.DoSupportCommand);
                default:
                    return new BaseTutorialItemAdapterHolder(inflater.Inflate(Resource.Layout.registration_tutorial_list_item, parent, false),
                        ParentToggle, SubToggle, _viewModel.OpenClientApplication, _viewModel.OpenCreateIP, _viewModel.OpenWhereSignLink);
            }
        }

        /// <summary>
        /// One more than the item count, because the extra last position is the help row.
        /// </summary>
        public override int ItemCount => _viewModel.Items.Count + 1;

        public override int GetItemViewType(int position)
        {
            // Positions inside Items are wait or step rows; the position equal to Items.Count, the
            // extra one, is help.
            if (_viewModel.Items.Count > position)
            {
                return _viewModel.Items[position] is TutorialWaitItem ? TUTORIAL_ITEM_WAIT : TUTORIAL_ITEM_TYPE;
            }

            return HELP_ITEM_TYPE;
        }
    }

    public class WaitTutorialItemadapterHolder : RecyclerView.ViewHolder
    {
        public TextView MessageTextView;

        public WaitTutorialItemadapterHolder(View itemView) : base(itemView)
        {
            MessageTextView = itemView.FindViewById<TextView>(Resource.Id.tutorial_active_progressbar_text);
        }
    }

    public class HelpTutorialItemAdapterHolder : RecyclerView.ViewHolder
    {

        public HelpTutorialItemAdapterHolder(View itemView, Action helpClick) : base(itemView)
        {
            var helpBtn = itemView.FindViewById(Resource.Id.tutorial_help_item);
            // Each click invokes the help action passed in when the holder was created.
            helpBtn.Click += (sender, args) => helpClick.Invoke();
        }
    }

    public class BaseTutorialItemAdapterHolder : RecyclerView.ViewHolder
    {

        public ImageView Arrow { get; }
        public TextView Number { get; }
        public View TitleSpace { get; }
        public TextView TitleTv { get; }
        public View RootLayout { get; }
        public View Expandable { get; }
        public TextView SubTv { get; }
        public TextView SubBodyTv { get; }
        public Button DownloadBtn { get; }

        /// <summary>
        /// Looked up with the same id as Expandable, only typed as a LinearLayout.
        /// </summary>
        public LinearLayout ExpandableLayout { get; }

        /// <summary>
        /// Filled with exactly two sub holders in the constructor; SetupIfExpanded relies on this
        /// count.
        /// </summary>
        public List<BaseTutorialItemSubHolder> SubHolders = new List<BaseTutorialItemSubHolder>();

        public BaseTutorialItemAdapterHolder(View itemView, Action<int> rootClick, Action<int, int> subClick,
            Action openAppClick, Action openCreateIP, Action openWhereLink) : base(itemView)
        {
            //все
            RootLayout = itemView.FindViewById<View>(Resource.Id.tutotial_item_first_level);
            // AdapterPosition is read at click time, so the handler reports the row's current
            // position even after the holder is rebound to another item.
            RootLayout.Click += (sender, args) => rootClick.Invoke(this.AdapterPosition);

            //раскрывашка
            Arrow = itemView.FindViewById<ImageView>(Resource.Id.tutotial_item_stnd_arrow);

            //левая часть нумерации
            Number = itemView.FindViewById<TextView>(Resource.Id.tutotial_item_first_level_number);
            TitleSpace = itemView.FindViewById<View>(Resource.Id.tutotial_item_first_level_number_space);

            //правая часть
            TitleTv = itemView.FindViewById<TextView>(Resource.Id.tutotial_item_first_level_info_title);
            Expandable = itemView.FindViewById<View>(Resource.Id.tutotial_item_sub_layout);

            //подтекст
            SubTv = itemView.FindViewById<TextView>(Resource.Id.tutotial_item_first_level_subtitle);
            SubBodyTv = itemView.FindViewById<TextView>(Resource.Id.tutotial_item_first_level_subbody);

            //кнопка установить скачать
            DownloadBtn = itemView.FindViewById<Button>(Resource.Id.tutotial_item_first_level_btn_download);
            DownloadBtn.Click += (sender, args) => openAppClick.Invoke();

            //удобная лейлаут для открытия
            ExpandableLayout = itemView.FindViewById<LinearLayout>(Resource.Id.tutotial_item_sub_layout);

            //холдеры подуровней
            SubHolders.Clear();
            // Each sub holder gets its fixed index (0 or 1) for subClick, plus the shared
            // create-account and link actions.
            SubHolders.Add(new BaseTutorialItemSubHolder(itemView.FindViewById<LinearLayout>(Resource.Id.tutotial_item_sub_level_subholder_1),
                (sender, args) => subClick.Invoke(this.AdapterPosition, 0),
                (sender, args) => openCreateIP.Invoke(),
            (sender, args) => openWhereLink.Invoke()));
            SubHolders.Add(new BaseTutorialItemSubHolder(itemView.FindViewById<LinearLayout>(Resource.Id.tutotial_item_sub_level_subholder_2), 
                (sender, args) => subClick.Invoke(this.AdapterPosition, 1), (sender, args) => openCreateIP.Invoke(), (sender, args) => openWhereLink.Invoke()));
        }
    }

    /// <summary>
    /// Plain wrapper, not a ViewHolder, for one sub-level block inside a step row; all its views
    /// are found under the given root.
    /// </summary>
    public class BaseTutorialItemSubHolder
    {
        public View RootLayout;

        public View HeaderLayout;
        public View Expandable;
        public ImageView Arrow;
        public TextView TitleTv;

        public TextView BodyTv;
        public TextView LinkTv;
        public View Divider;
        public View CreateIndividualAccBtn;

        public BaseTutorialItemSubHolder(View rootLayout, EventHandler clickHandler, EventHandler createIndividual,
            EventHandler openWhere)
        {
            RootLayout = rootLayout;

            //раскрывашка
            HeaderLayout = rootLayout.FindViewById<LinearLayout>(Resource.Id.tutorial_item_sub_level_subholder_header);
            // Tapping the header toggles this sub-row through the handler supplied by the step
            // holder.
            HeaderLayout.Click += clickHandler;
            Expandable = rootLayout.FindViewById<LinearLayout>(Resource.Id.tutorial_item_sub_level_subholder_expandable);
            Arrow = rootLayout.FindViewById<ImageView>(Resource.Id.tutorial_item_sub_level_subholder_arrow);
            TitleTv = rootLayout.FindViewById<TextView>(Resource.Id.tutorial_item_sub_level_subholder_title);

            //раскрывающаяся часть
            BodyTv = rootLayout.FindViewById<TextView>(Resource.Id.tutorial_item_sub_level_subholder_expandable_body);
            LinkTv = rootLayout.FindViewById<TextView>(Resource.Id.tutorial_item_sub_level_subholder_expandable_link);
            LinkTv.Click += openWhere;
            Divider = rootLayout.FindViewById<View>(Resource.Id.divider);
            CreateIndividualAccBtn = rootLayout.FindViewById<View>(Resource.Id.tutorial_item_sub_level_individual_account);
            CreateIndividualAccBtn.Click += createIndividual;
        }
    }
}
