/*
 * Chooses a question card layout for each QuestionModel in an MvvmCross RecyclerView, based on its
 * entity's Type string. The layout resource id itself serves as the view type, so GetItemLayoutId
 * passes it straight back as the layout to inflate.
 */
using System;
using System.Diagnostics;

using MvvmCross.Droid.Support.V7.RecyclerView.ItemTemplates;

using SolnoLor.Common.ViewModels.Entities;
using SolnoLor.Common.ViewModels.Entities.Quiz;

using Android.Util;

namespace SolnoLor.Client.Droid
{
    public class QuestionBlocksTemplateSelector : MvxTemplateSelector<QuestionModel>
    {
        public override int GetItemLayoutId(int fromViewType)
        {
            // View types are layout ids, so no mapping is needed here.
            return fromViewType;
        }

        protected override int SelectItemViewType(QuestionModel forItemObject)
        {
            if (forItemObject?.Entity?.Type != null)
            {
                switch (forItemObject.Entity?.Type)
                {
                    case "RADIO":
                        return Resource.Layout.question_card_simple_selector;
                    // Several text-like types share the text area card.
                    case "TEXTAREA":
                    case "TEXTAREA1":
                    case "STRING":
                    case "TEXT":
                        return Resource.Layout.question_card_input_textarea;
                    case "RATING":
                        return Resource.Layout.question_card_simple_rater;
                    case "CHECKBOX":
                        return Resource.Layout.question_card_checkbox_selector;
                    // Any unknown type is logged and still shown as a text area card, so a type
                    // such as "DATE" renders as free text.
                    default:
                        Log.Debug(nameof(QuestionBlocksTemplateSelector), $"Not found template(case) for {nameof(forItemObject)}.Entity.Type = {forItemObject.Entity.Type}");
                        return Resource.Layout.question_card_input_textarea;
                }
            }
            // A missing model, entity or type yields view type 0.
            return 0;
        }
    }
}
