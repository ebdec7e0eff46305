/*
 * Shows an employee list straight from EmployeeListViewModel.Items: the adapter keeps no copy, so
 * the count, each bind and each click read the view model's list at that moment. Each row shows
 * the position, full name, corporate contact and a status line, and a click hands the row's
 * current item to ItemClicked.
 */
using Android.Support.V7.Widget;
using Android.Widget;
using SolnoLor.Common.Business.ViewModels.Employee;
using SolnoLor.Entities;
using SolnoLor.Entities.Orgs;
using Android.Graphics;

namespace SolnoLor.Business.Droid.Extensions.Adapters
{
    public class EmployeeAdapter : RecyclerView.Adapter
    {
        private readonly SolnoLor.Common.Business.ViewModels.Employee.EmployeeListViewModel _viewModel;

        public EmployeeAdapter(EmployeeListViewModel viewModel)
        => _viewModel = viewModel;
        public override void OnBindViewHolder
            (RecyclerView.ViewHolder holder, int position)
        {
            if (holder is EmployeeViewHolder neighborContactHolder)
            {
                var item = _viewModel.Items[position];
                neighborContactHolder.OrgPositionTv.Text = item.Position;
                // Name parts are joined with single spaces in last, first, middle order; a null
                // part becomes an empty string, leaving a double space.
                neighborContactHolder.EmployeeFioTv.Text = $"{item.Employee.LastName} {item.Employee.FirstName} {item.Employee.MiddleName}";
                neighborContactHolder.EmployeeEmailTv.Text = item.CorporateContact;

                // The flag for the status line is true when the employee is blocked, or when the
                // viewer is chief and the count is nonzero. Example: not blocked, IsChief true and
                // count 3 gives true; IsChief false with the same count gives false, though the
                // colour and text below are still set.
                Utils.SetBooleanVisibility(neighborContactHolder.StatusTv, item.Blocked || (_viewModel.IsChief && item.PowerOfAttorneyCount != 0));

                int colorResId = item.Blocked ? Resource.Color.light_grayish_red : Resource.Color.cadmium_green;
                
                neighborContactHolder.StatusTv.SetTextColor
                    (new Color(Android.Support.V4.Content.ContextCompat.GetColor(neighborContactHolder.StatusTv.Context,
                        colorResId)));

                // Blocked takes priority over the count: a blocked employee gets the
                // no-longer-works text in the reddish colour whatever the count; otherwise the
                // plural resource picks its form from PowerOfAttorneyCount.
                neighborContactHolder.StatusTv.Text = item.Blocked ? neighborContactHolder.StatusTv.Resources.GetString(Resource.String.no_longer_works)
                    : neighborContactHolder.StatusTv.Resources.GetQuantityString(Resource.Plurals.powers, item.PowerOfAttorneyCount);
            }
        }

        // Create new views (invoked by the layout manager)
        public override RecyclerView.ViewHolder OnCreateViewHolder
            (Android.Views.ViewGroup parent, int viewType)
        {
            return new EmployeeViewHolder(
                Android.Views.LayoutInflater.From(parent.Context)
                .Inflate(Resource.Layout.item_attorney, parent, false),
                _viewModel);
        }

        // Return the number of items in the list
        public override int ItemCount
        {
            get { return _viewModel.Items.Count; }
        }
    }

    public class EmployeeViewHolder : RecyclerView.ViewHolder
    {
        public TextView OrgPositionTv { get; }
        public TextView StatusTv { get; }
        public TextView EmployeeFioTv { get; }
        public TextView EmployeeEmailTv { get; }

        public EmployeeViewHolder(Android.Views.View itemView, EmployeeListViewModel viewModel) : base(itemView)
        {
            OrgPositionTv = itemView.FindViewById<TextView>(Resource.Id.position);
            StatusTv = itemView.FindViewById<TextView>(Resource.Id.status);
            EmployeeFioTv = itemView.FindViewById<TextView>(Resource.Id.employee_fio);
            EmployeeEmailTv = itemView.FindViewById<TextView>(Resource.Id.employee_email);

            itemView.Click += (sender, e) =>
            {
                // AdapterPosition is -1 when the holder has no current position, for example after
                // its item was removed and before the layout updates; indexing Items with it would
                // throw.
                if(AdapterPosition == -1)
                {
                    return;
                }

                // The item is looked up at click time by current position, so it matches the list
                // even after items shift.
                viewModel.ItemClicked(viewModel.Items[AdapterPosition]);
            };
            
        }
    }
}
