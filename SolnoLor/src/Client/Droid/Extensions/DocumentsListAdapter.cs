/*
 * Binding adapter for document lists that drops placeholder records: a Doc or Scenario whose
 * descriptive fields are all empty yields null instead of a row view.
 */
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using MvvmCross.Binding.Droid.Views;
using SolnoLor.Entities.OfflineServices;
using System;

namespace SolnoLor.Client.Droid.Extensions
{
    public class DocumentsListAdapter : MvxAdapterWithChangedEvent
    {
        private Context _context;

        public DocumentsListAdapter(Context context) : base(context)
        {
            _context = context;
        }

        protected override View GetBindableView(View convertView, object dataContext, ViewGroup parent, int templateId)
        {
            // The base binds the view first; the checks below then decide whether to return it or
            // null.
            var view = base.GetBindableView(convertView, dataContext, parent, templateId);

            if (dataContext is Doc)
            {
                var doc = dataContext as Doc;
                // A Doc counts as empty only when DocType and Description are null and Amount is
                // 0; any one set field keeps its row.
                if (doc.DocType == null && doc.Amount == 0 && doc.Description == null)
                    return null;
            }
            if (dataContext is Scenario)
            {
                var doc = dataContext as Scenario;
                // A Scenario needs Title, Type and Description all null to be dropped.
                if (doc.Title == null && doc.Type == null && doc.Description == null)
                    return null;
            }

            return view;
        }
    }
}
