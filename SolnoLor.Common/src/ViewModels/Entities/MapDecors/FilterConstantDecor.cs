/*
 * Wraps a FilterConstant for binding, exposing its code, title and selection flag. The constructor
 * wraps what SerializeHelper.DeepCopy returns rather than the argument itself.
 */
using SolnoLor.Common.Helpers;
using SolnoLor.Common.ViewModels.Entities.Base;
using SolnoLor.Entities.Map;

namespace SolnoLor.Common.ViewModels.Entities.MapDecors
{
	public class FilterConstantDecor : BaseDecoratedEntity<FilterConstant>
	{
		public FilterConstantDecor(FilterConstant entity) : base(SerializeHelper.DeepCopy(entity))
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

		public bool IsSelected
		{
			get { return Entity.IsSelected; }
			set
			{
				Entity.IsSelected = value;
				// Only IsSelected raises change notification. Code and Title write straight
				// through to the entity.
				RaisePropertyChanged(() => IsSelected);
			}
		}
	}
}
