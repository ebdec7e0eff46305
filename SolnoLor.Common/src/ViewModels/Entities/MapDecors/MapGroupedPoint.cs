/*
 * A list of map points that also acts as an IGrouping keyed by the coordinates they share. The
 * caller sets Key.
 */
using System.Collections.Generic;
using System.Linq;

namespace SolnoLor.Common.ViewModels.Entities.MapDecors
{
	public class MapGroupedPoint : List<LayerPointDecor>, IGrouping<GroupingCoordinates, LayerPointDecor>
	{
		public GroupingCoordinates Key { get; set; }
		public MapGroupedPoint()
		{
		}
	}
}
