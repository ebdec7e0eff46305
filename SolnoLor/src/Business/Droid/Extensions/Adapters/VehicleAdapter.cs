/*
 * Shows the view model's vehicles as swipeable RecyclerView rows that reveal a delete button.
 * Holders are created once with their click handlers and registered with the base
 * SwipeableRecyclerAdapter. Each bind resets the swipe state and stores the vehicle on the holder,
 * so tap and delete act on the row's current vehicle through SelectItemCommand and
 * DeleteVehicleCommand.
 */
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using SolnoLor.Business.Droid.Helpers;
using org.dorvoria.SwipeOutView;
using SolnoLor.Common.Business.ViewModels.Vehicle;
using SolnoLor.Entities.Profile;

namespace SolnoLor.Business.Droid.Extensions.Adapters
{
    public class VehicleAdapter : SwipeableRecyclerAdapter
    {
        private readonly VehicleListViewModel _viewModel;

        public VehicleAdapter(VehicleListViewModel viewModel)
        {
            _viewModel = viewModel;
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            var vh = holder as VehicleViewHolder;
            var item = _viewModel.Items[position];

            if (vh == null)
            {
                return;
            }

            // Rows are reused, so a row left swiped open is sent back to its closed state before
            // it shows another vehicle.
            vh.SwipedView.Listener.InvokeStatus(SwipeToDismissStates.GoBack);
            vh.Item = item;

            vh.VehicleNameTv.Text = item.Name;
            // The secondary text is the number plate and the registration certificate joined by a
            // comma and a space.
            vh.VehicleCtcTv.Text = $"{item.NumberPlate}, {item.RegSertificateString}";
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            var vh = new VehicleViewHolder(LayoutInflater.From(parent.Context).Inflate(Resource.Layout.view_vehicle_item, parent, false), _viewModel, parent);
            // Registers the holder with the base adapter's list.
            AddViewHolderToList(vh);

            vh.SwipedView.Click += (sender, arg) =>
            {
                _viewModel.SelectItemCommand.Execute(vh.Item);
            };

            return vh;
        }

        public override int ItemCount => _viewModel.Items.Count;
    }

    public class VehicleViewHolder : RecyclerView.ViewHolder, ISwipeOutViewHolder
    {
        public Vehicle Item { get; set; }
        public TextView VehicleNameTv { get; }
        public TextView VehicleCtcTv { get; }
        public Button ButtonDelete { get; }
        public SimpleSwipeOutView SwipedView { get; set; }

        public VehicleViewHolder(View itemView, VehicleListViewModel viewModel, ViewGroup viewGroup) : base(itemView)
        {
            VehicleNameTv = itemView.FindViewById<TextView>(Resource.Id.vehicle_name);
            VehicleCtcTv = itemView.FindViewById<TextView>(Resource.Id.vehicle_ctc);
            SwipedView = itemView.FindViewById<SimpleSwipeOutView>(Resource.Id.swiped_view);
            ButtonDelete = itemView.FindViewById<Button>(Resource.Id.buttonDelete);
            // The right anchor comes from the vehicle_item_anchor dimension, read in pixels.
            var temp = itemView.Resources.GetDimension(Resource.Dimension.vehicle_item_anchor);
            SwipedView.AnchorRight = temp;
            // The parent passed to OnCreateViewHolder is given to the swipe listener as its
            // interceptable view group.
            SwipedView.Listener.InterceptableViewGroup = viewGroup;

            ButtonDelete.Click += (sender, arg) =>
            {
                viewModel?.DeleteVehicleCommand.Execute(Item);
            };
        }

        public void CloseSwipedView()
        {
            SwipedView.Listener.InvokeStatus(SwipeToDismissStates.GoBack);
        }
    }
}
