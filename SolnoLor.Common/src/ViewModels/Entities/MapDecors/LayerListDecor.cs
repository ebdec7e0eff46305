/*
 * Keeps selection among map layers to a single layer code. Each layer is wrapped in a
 * MapLayerDecor whose PropertyChanged this list watches. When one layer becomes selected, every
 * other layer with a different non-empty code is cleared and CurrentCode moves to the first
 * selected layer. The constructor takes CurrentCode from the last layer already selected. Clone
 * builds fresh MapLayer objects for a separate selection.
 */
using SolnoLor.Common.Interfaces;
using SolnoLor.Common.ViewModels.Entities.Base;
using SolnoLor.Entities.Extensions;
using SolnoLor.Entities.Map;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace SolnoLor.Common.ViewModels.Entities.MapDecors
{
	public class LayerListDecor : BaseDecoratedEntity<LayerList>, IClonable<LayerListDecor>
	{
		/// <summary>
		/// Set while other layers are cleared, so their IsSelected notifications do not re-enter
		/// the handler.
		/// </summary>
		private bool _lockRaise;
		private string _currentCode;
		private List<MapLayerDecor> _mapLayers = new List<MapLayerDecor>();

		public LayerListDecor(LayerList entity) : base(entity)
		{
			foreach (var l in entity)
			{
				var deco = new MapLayerDecor(l);
				deco.PropertyChanged += ChildPropertyChanged;
				_mapLayers.Add(deco);
				if (deco.IsSelected)
				{
					_currentCode = deco.Code;
				}
			}
		}

		public List<MapLayerDecor> Layers
		{
			get { return _mapLayers; }
		}

		public string CurrentCode
		{
			get { return _currentCode; }
			set
			{
				_currentCode = value;
				RaisePropertyChanged(() => CurrentCode);
			}
		}

		private void ChildPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			if (_lockRaise) return;
			if (e.PropertyName.Equals("IsSelected"))
			{
				var deco = sender as MapLayerDecor;
				if (deco != null && deco.IsSelected)
				{
					_lockRaise = true;
					foreach (var l in _mapLayers)
					{
						//Разрешили повторный выбор (много выбранных точек на карте) - в Entity.MapLayer выбранный один, достаточно убрать только с текущего клика
						if (l.Code.HasValue() && deco.Code.HasValue() && l.Code != deco.Code)
						{
							// Layers with an empty code, or with the same code as the chosen one,
							// keep their selection.
							l.ClearSelection();
						}
					}
					_lockRaise = false;
				}
			}
			// Runs after every property change of any layer, not only selection. At least one
			// layer must be selected then, or First throws.
			CurrentCode = _mapLayers.First(x => x.IsSelected).Code;
		}

		public LayerListDecor Clone()
		{
			var layers = new LayerList();
			foreach (var l in Entity)
			{
				// Copies the four fields by hand into new MapLayer objects, so selecting in the
				// clone leaves this list's entities untouched.
				layers.Add(new MapLayer {Code = l.Code, Title = l.Title, IsSelected = l.IsSelected, Icon = l.Icon});
			}

			return new LayerListDecor(layers);
		}
	}
}
