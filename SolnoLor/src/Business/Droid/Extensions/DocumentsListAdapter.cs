/*
 * A bindable list adapter that binds each row as usual but returns no view for Doc or Scenario
 * items whose key fields are all empty.
 */
using System;
using Android.Content;
using Android.Util;
using Android.Widget;
using MvvmCross.Binding.Droid.BindingContext;
using SolnoLor.Entities.OfflineServices;
using SolnoLor.Business.Droid.Views;
using MvvmCross.Binding.Droid.Views;
using Android.Views;

namespace SolnoLor.Business.Droid.Extensions
{
    public class DocumentsListAdapter : MvvmCross.Binding.Droid.Views.MvxAdapterWithChangedEvent
    {
        private Context _context;

        public DocumentsListAdapter(Context context) : base(context)
        {
            _context = context;
        }

        protected override View GetBindableView(View convertView, object dataContext, ViewGroup parent, int templateId)
        {
            var view = base.GetBindableView(convertView, dataContext, parent, templateId);

            if (dataContext is Doc)
            {
                var doc = dataContext as Doc;
                // A Doc counts as empty when DocType and Description are null and Amount is 0; any
                // one of these set keeps the row.
                if (doc.DocType == null && doc.Amount == 0 && doc.Description == null)
                    return null;
            }
            if (dataContext is Scenario)
            {
                var s = dataContext as Scenario;
                // A Scenario is dropped only when Title, Type and Description are all null.
                if (s.Title == null && s.Type == null && s.Description == null)
                    return null;
            }
            return view;
        }
    }
}
