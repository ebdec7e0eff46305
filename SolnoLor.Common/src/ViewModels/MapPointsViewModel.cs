/*
 * Shows a list of coordinates on a map page. The caller passes the coordinates as one JSON string
 * through NavObject, whose property name matches Init's parameter. Init turns that string into a
 * list using the resolved JSON converter. Setting Coordinates raises a change notification for the
 * view.
 */
using System.Collections.Generic;
using MvvmCross.Core.ViewModels;
using MvvmCross.Platform;
using MvvmCross.Plugins.Location;
using SolnoLor.Common.ViewModels.Base;
using SolnoLor.Entities.Extensions;

namespace SolnoLor.Common.ViewModels
{
    public class MapPointsViewModel : BusyCapableViewModel
    {

        public void Init(string serializedCoords)
        {

            // When HasValue is false, nothing is deserialized and Coordinates stays null.
            if (serializedCoords.HasValue())
            {
                var _jsonConverter = Mvx.Resolve<MvvmCross.Platform.Platform.IMvxJsonConverter>();
                // The string must hold a JSON array of coordinate objects for the result to be a
                // List of MvxCoordinates.
                Coordinates = _jsonConverter.DeserializeObject<List<MvxCoordinates>>(serializedCoords);
            }
        }

        public List<MvxCoordinates> Coordinates
        {
            get { return _coordinates; }
            set
            {
                _coordinates = value;
                RaisePropertyChanged(() => Coordinates);
            }
        }

        public override string PageTitle
        {
            get { return "На карте"; }
        }

        private List<MvxCoordinates> _coordinates;

        /// <summary>
        /// Navigation parameters; property names are the Init parameter names.
        /// </summary>
        public class NavObject
        {
            public NavObject(string serializedCoords)
            {
                this.serializedCoords = serializedCoords;
            }

            public string serializedCoords { get; }
        }
    }

}
