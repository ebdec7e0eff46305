/*
 * Holds the layer, filter and service choice of a map view so that two snapshots can be compared
 * and copied. Equals decides whether another state differs from this one and, as a side effect,
 * sets LayerChanged and FilterChanged on the state passed in; Clone produces the snapshot to
 * compare against later.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SolnoLor.Common.Interfaces;
using SolnoLor.Common.ViewModels.Entities.MapDecors;
using SolnoLor.Entities.Extensions;
using SolnoLor.Entities.Map;

namespace SolnoLor.Common.ViewModels.Entities
{
  public class MapFilterState : IEquatable<MapFilterState>, IClonable<MapFilterState>
  {
    public LayerListDecor LayerListDecor
    {
      get;
      set;
    }
    public List<FilterDecor> Filters
    {
      get;
      set;
    }
    public List<ColumnOverload> ColumnOverloads
    {
      get;
      set;
    }
    public List<FilterConstant> FilterConstants
    {
      get;
      set;
    }
    public string ServiceUrl
    {
      get;
      set;
    }
    public bool LayerChanged
    {
      get;
      set;
    }
    public bool FilterChanged
    {
      get;
      set;
    }

    public bool Equals(MapFilterState other)
    {
      // A missing layer decor on either side, a different CurrentCode or a different ServiceUrl
      // skips to the end, where both flags on other are set.
      if (other != null && LayerListDecor != null && other.LayerListDecor != null && LayerListDecor.CurrentCode == other.LayerListDecor.CurrentCode && ServiceUrl == other.ServiceUrl)
      {
        // When either side has no filters, the states count as equal without any filter
        // comparison.
        if (Filters?.Count > 0 && other.Filters?.Count > 0)
        {
          foreach (var filter in Filters)
          {
            var otherFilter = other.Filters.FirstOrDefault(x => x.Field == filter.Field);
            if (otherFilter == null)
            {
              other.FilterChanged = true;
              return false;
            }

            var currentChecked = filter.FilterConstants.Where(x => x.IsSelected);
            var otherChecked = otherFilter.FilterConstants.Where(x => x.IsSelected);
            // Selections are compared as sets of codes: codes {1,2} here against {1,3} in other
            // pass this count check, then code 2 is not found, so FilterChanged is set and false
            // returned.
            if (currentChecked.Count() != otherChecked.Count())
            {
              other.FilterChanged = true;
              return false;
            }

            foreach (var selectedItem in currentChecked)
            {
              if (!otherChecked.Any(x => x.Code == selectedItem.Code))
              {
                other.FilterChanged = true;
                return false;
              }
            }
          }
          return true;
        }
        return true;
      }
      if (other != null)
      {
        other.FilterChanged = true;
        other.LayerChanged = true;
      }
      return false;
    }

    public MapFilterState Clone()
    {
      List<FilterDecor> decors = new List<FilterDecor>();
      if (Filters != null)
      {
        foreach (FilterDecor fcr in Filters)
        {
          decors.Add(fcr.Clone());
        }
      }

      // Filters and the layer decor are cloned, ColumnOverloads goes into a new list holding the
      // same items, FilterConstants is shared, a null or empty ServiceUrl becomes empty, and both
      // change flags start false.
      return new MapFilterState
      {
        LayerListDecor = LayerListDecor?.Clone(),
        Filters = decors,
        ServiceUrl = ServiceUrl.HasValue() ? ServiceUrl.ToString() : string.Empty,
        ColumnOverloads = ColumnOverloads == null ? new List<ColumnOverload>() : new List<ColumnOverload>(ColumnOverloads),
        FilterConstants = FilterConstants,
      };
    }
    public bool GetFilterChanged()
    {
      if (Filters == null)
        return false;
      // True when any filter has at least one selected constant, so it reports active selections
      // rather than a difference from another state.
      return Filters.Any(x => x.FilterConstants.Any(y => y.IsSelected));
    }
  }
}
