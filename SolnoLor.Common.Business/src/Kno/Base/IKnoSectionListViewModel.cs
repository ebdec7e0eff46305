/*
 * Contract for view models exposing a settable list of section items.
 */
using System.Collections.Generic;

namespace SolnoLor.Common.Business.ViewModels.Kno.Base
{
	public interface IKnoSectionListViewModel
	{
		List<SectionItem> Sections { get; set; }
	}
}
