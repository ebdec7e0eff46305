/*
 * Wraps a MapLayer for binding. The IsSelected setter only turns selection on and notifies only
 * when the value changes. Turning selection off goes through ClearSelection, which always
 * notifies. LayerListDecor depends on these notifications to clear the other layers.
 */
using SolnoLor.Common.ViewModels.Entities.Base;
using SolnoLor.Entities.Map;

namespace SolnoLor.Common.ViewModels.Entities.MapDecors
{
	public class MapLayerDecor : BaseDecoratedEntity<MapLayer>
	{
		public MapLayerDecor(MapLayer entity) : base(entity)
		{
		}

		public string Code
		{
			get { return Entity.Code; }
			set { Entity.Code = value; }
		}

		public string Title
		{
			get { return Entity.Title; }
			set { Entity.Title = value; }
		}

		public string Icon
		{
			get { return Entity.Icon; }
			set { Entity.Icon = value; }
		}

		public void ClearSelection()
		{
			Entity.IsSelected = false;
			RaisePropertyChanged(() => IsSelected);
		}

		public bool IsSelected
		{
			get { return Entity.IsSelected; }
			set
			{
				// Setting false, or setting true on a layer already selected, does nothing.
				if (value && !Entity.IsSelected)
				{
					Entity.IsSelected = value;
					RaisePropertyChanged(() => IsSelected);
				}
			}
		}
	}
}
