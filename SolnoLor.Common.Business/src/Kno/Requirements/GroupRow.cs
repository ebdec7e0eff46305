/*
 * Tappable text row with a disclosure for a RequirementGroup. The group name is its title and the
 * group is its Data.
 */
using SolnoLor.Common.Business.ViewModels.Kno.Base;
using SolnoLor.Entities.KNO;

namespace SolnoLor.Common.Business.ViewModels.Kno.Requirements
{
    public class GroupRow : TextBlockRow
	{
		public RequirementGroup Group { get; }
		public GroupRow(RequirementGroup group)
		{
			Group = group;
			ShowDisclosure = true;
		    // Group is dereferenced here, so a null group throws.
		    Title = Group.GroupName;
			Data = Group;
		}
	}
}
