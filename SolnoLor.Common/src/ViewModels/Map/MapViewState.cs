/*
 * Holds map geometry and the last map view: a rectangle given by two corner points, plus the saved
 * centre, zoom, active tab tag and two flags.
 */
using System.Collections.Generic;

namespace SolnoLor.Common.ViewModels.Map
{
    public class MapRect
    {
        double _x1;
        double _y1;
        double _x2;
        double _y2;

        public MapRect(double x1, double y1, double x2, double y2)
        {
            _x1 = x1;
            _y1 = y1;
            _x2 = x2;
            _y2 = y2;
        }

        /// <summary>
        /// Returns the corners as two pairs, first corner then second; MapRect(1, 2, 3, 4) gives
        /// [[1, 2], [3, 4]].
        /// </summary>
        public List<List<double>> ToLists()
        {
            return new List<List<double>> { new List<double> { _x1, _y1 }, new List<double> { _x2, _y2 } };
        }
    }

    public class MapViewState
    {
        public double LastLat { get; set; }
        public double LastLng { get; set; }
        public float LastZoom { get; set; }
        public string TabTag { get; set; }
        public bool FilterChanged { get; set; }
        public bool SingleCoordsAnimation { get; set; }

        public static string TagMap = "tag_map";
        public static string TagList = "tag_list";
    }
}
