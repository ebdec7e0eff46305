/*
 * Event arguments wrapping a single LatLng point. The constructor sets it and RouteTarget reads or
 * replaces it, so handlers sharing one instance see each other's changes.
 */
using Android.Content;
using Android.Gms.Maps.Model;
using Android.Support.V7.App;
using Android.Support.V7.Widget;
using Android.Util;
using Android.Views;
using Android.Widget;
using Com.Tinkoff.Decoro.Watchers;
using MvvmCross.Plugins.PictureChooser;
using SolnoLor.Business.Droid.Converters;
using SolnoLor.Business.Droid.Extensions;
using SolnoLor.Business.Droid.Views.Base;
using SolnoLor.Business.Droid.Views.Interface;
using SolnoLor.Common;
using SolnoLor.Common.Business;
using SolnoLor.Common.ViewModels;
using SolnoLor.Entities.Map;
using System;
using System.Timers;
using MvvmCross.Platform.Droid.Platform;

namespace SolnoLor.Business.Droid.Views
{
    /// <summary>
    /// Carries the point a route should be built to.
    /// </summary>
    public class RouteEventArgs : EventArgs
    {
        LatLng _routeTarget;

        public RouteEventArgs(LatLng routeTarget)
        {
            _routeTarget = routeTarget;
        }

        /// <summary>
        /// The LatLng is stored as given, with no null check, so a null target is kept and returned
        /// as null.
        /// </summary>
        public LatLng RouteTarget { get => _routeTarget; set => _routeTarget = value; }
    }
}
