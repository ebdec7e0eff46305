/*
 * The edit form needs no required rules, so each field may be left empty, and it adds phone and
 * position fields to the contact field checked on the add form.
 */
using SolnoLor.Common.ViewModels.Entities.Base;
using SolnoLor.Entities.Validation;
using SolnoLor.Entities.Orgs;

namespace SolnoLor.Common.Business.ViewModels.Employee
{
	class EmployeeFormEditDecor : BaseDecoratedEntity<FullEmployeeAttributes>
	{
		public EmployeeFormEditDecor(FullEmployeeAttributes entity) : base(entity) {}
		[Regex(pattern: "[A-z0-9!#$%&'*+/=?^_`{|}~-]+(?:\\.[A-z0-9!#$%&'*+/=?^_`{|}~-]+)*@(?:[a-z0-9](?:[a-z0-9-]*[a-z0-9])?\\.)+[a-z0-9](?:[a-z0-9-]*[a-z0-9])?", errorMessage: "Проверьте правильность введенного адреса", priority: 0)]
		public string CorporateContact { get => Entity.CorporateContact; set { Entity.CorporateContact = value; RaisePropertyChanged(() => CorporateContact); } }

		/// <summary>
		/// Expects +7 or 8, an optional space, a 3-digit code in optional parentheses, then 3-2-2
		/// digits with optional hyphens, plus an optional extension after * or ✱ of 3 to 6 digits,
		/// e.g. "+7 (495) 123-45-67*1234".
		/// </summary>
		[Regex(pattern: "^(\\+7|8)\\s?\\(?[\\d]{3}\\)?[\\s]?\\d{3}-?\\d{2}-?\\d{2}((\\*|✱)\\d{3,6})?$", errorMessage: "Некорректный формат телефона", priority: 0)]
		public string CorporatePhone { get => Entity.CorporatePhone; set { Entity.CorporatePhone = value; RaisePropertyChanged(() => CorporatePhone); } }

		/// <summary>
		/// Position may hold letters of both alphabets, digits, whitespace, hyphen, apostrophe, dot
		/// and comma.
		/// </summary>
		[AllowedCharacters(pattern: "[-\\sА-яёЁA-Za-z\\d'\\.,]*", errorMessage: "Символ <@> недопустим", errorMessageForMultipleChars: "Символы <@> недопустимы", priority: 0)]
		public string Position { get => Entity.Position; set { Entity.Position = value; RaisePropertyChanged(() => Position); } }
    }
}
