/*
 * Wraps a map Filter for binding and attaches the filter constants whose codes the filter lists.
 * The two-argument constructor builds FilterConstants; the one-argument constructor leaves it
 * null. Clone wraps the same Filter entity but rebuilds each constant decor from
 * SerializeHelper.DeepCopy of its entity.
 */
using SolnoLor.Common.Helpers;
using SolnoLor.Common.Interfaces;
using SolnoLor.Common.ViewModels.Entities.Base;
using SolnoLor.Entities.Map;
using System.Collections.Generic;

namespace SolnoLor.Common.ViewModels.Entities.MapDecors
{
	public class FilterDecor : BaseDecoratedEntity<Filter>, IClonable<FilterDecor>
	{
		public FilterDecor(Filter entity) : base(entity)
		{
		}

		public FilterDecor(Filter entity, List<FilterConstant> filterConstants) : base(entity)
		{
			FillFilterConstantDecors(filterConstants);
		}

		public string Title
		{
			get { return Entity.Title; }
			set { Entity.Title = value; }
		}

		public string Field
		{
			get { return Entity.Field; }
			set { Entity.Field = value; }
		}

		public string Type
		{
			get { return Entity.Type; }
			set { Entity.Type = value; }
		}

		public List<string> Codes
		{
			get { return Entity.Codes; }
			set { Entity.Codes = value; }
		}

		public List<FilterConstantDecor> FilterConstants { get; set; }

		private void FillFilterConstantDecors(List<FilterConstant> filterConstants)
		{
			FilterConstants = new List<FilterConstantDecor>();

			// If either list is null, FilterConstants ends up empty rather than null. Example:
			// Codes {"a","c"} with constants a, b and c keeps a and c, in the given list's order.
			if (Entity.Codes != null && filterConstants != null)
			{
				foreach (var filterConstant in filterConstants)
				{
					if (Entity.Codes.Contains(filterConstant.Code))
					{
						// Each constant passes through DeepCopy here and again inside
						// FilterConstantDecor's constructor.
						FilterConstants.Add(new FilterConstantDecor(SerializeHelper.DeepCopy(filterConstant)));
					}
				}
			}
		}

		public FilterDecor Clone()
		{
			// The clone wraps the same Filter entity, so edits to Title, Field, Type and Codes
			// show on both.
			var clone = new FilterDecor(Entity);
			clone.FilterConstants = new List<FilterConstantDecor>();
			// Needs FilterConstants to be set, as the two-argument constructor does.
			foreach (var c in FilterConstants)
			{
				clone.FilterConstants.Add(new FilterConstantDecor(SerializeHelper.DeepCopy(c.Entity)));
			}

			return clone;
		}
	}
}
