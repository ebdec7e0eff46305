/*
 * Two view-model wrappers for the employee "add" and "edit" forms expose fields of a wrapped
 * FullEmployeeAttributes through bindable properties. Each property reads from and writes to the
 * wrapped entity, then raises a change notification so bound views refresh. Validation attributes
 * on each property declare prioritized rules. In this add form, last name, first name and
 * corporate contact carry a required rule, while middle name and SNILS do not.
 */
using SolnoLor.Common.ViewModels.Entities.Base;
using SolnoLor.Entities.Validation;
using SolnoLor.Entities.Orgs;

namespace SolnoLor.Common.Business.ViewModels.Employee
{
	class EmployeeFormAddDecor : BaseDecoratedEntity<FullEmployeeAttributes>
	{
		public EmployeeFormAddDecor(FullEmployeeAttributes entity) : base(entity) {}
		/// <summary>
		/// Allowed characters are hyphen, space, apostrophe, dot, parentheses, Cyrillic (ё/Ё listed
		/// separately since they fall outside А-я), Latin and digits; the regex then requires all
		/// letters from one alphabet, so "Иванов-Smith" fails both alternatives.
		/// </summary>
		[IsRequired(errorMessage: "поле обязательно для заполнения", priority: 0)]
		[AllowedCharacters(pattern: "[- '\\.()А-яёЁA-Za-z\\d]*", errorMessage: "Символ <@> недопустим", errorMessageForMultipleChars: "Символы <@> недопустимы", priority: 1)]
		[Regex(pattern: "^([- '\\.()А-яёЁ\\d]*)$|^([- '\\.()A-Za-z\\d]*)$", errorMessage: "Используйте буквы только русского или только английского алфавита", priority: 2)]
		public string LastName { get => Entity.Employee.LastName; set { Entity.Employee.LastName = value; RaisePropertyChanged(() => LastName); } }

		/// <summary>
		/// Unlike last name, a comma is allowed, and the two edge regexes reject it as the first or
		/// last character, e.g. ",Анна" or "Анна,".
		/// </summary>
		[IsRequired(errorMessage: "поле обязательно для заполнения", priority: 0)]
		[AllowedCharacters(pattern: "[- ',\\.А-яёЁA-Za-z\\d]*", errorMessage: "Символ <@> недопустим", errorMessageForMultipleChars: "Символы <@> недопустимы", priority: 1)]
		[Regex(pattern: "^[^,]", errorMessage: "Запятая допустима только в середине слова", priority: 3)]
		[Regex(pattern: "[^,]$", errorMessage: "Запятая допустима только в середине слова", priority: 2)]
		[Regex(pattern: "^([- '\\,.()А-яёЁ\\d]*)$|^([- '\\,.()A-Za-z\\d]*)$", errorMessage: "Используйте буквы только русского или только английского алфавита", priority: 4)]
		public string FirstName { get => Entity.Employee.FirstName; set { Entity.Employee.FirstName = value; RaisePropertyChanged(() => FirstName); } }

		/// <summary>
		/// No required rule here, and both patterns use *, so an empty middle name passes.
		/// </summary>
		[AllowedCharacters(pattern: "[- '\\.()А-яёЁA-Za-z\\d]*", errorMessage: "Символ <@> недопустим", errorMessageForMultipleChars: "Символы <@> недопустимы", priority: 0)]
		[Regex(pattern: "^([- '\\.()А-яёЁ\\d]*)$|^([- '\\.()A-Za-z\\d]*)$", errorMessage: "Используйте буквы только русского или только английского алфавита", priority: 1)]
		public string MiddleName { get => Entity.Employee.MiddleName; set { Entity.Employee.MiddleName = value; RaisePropertyChanged(() => MiddleName); } }

		/// <summary>
		/// Accepts 11 digits grouped 3-3-3-2 with optional hyphens and an optional space before the
		/// last pair, e.g. "123-456-789 01" or "12345678901".
		/// </summary>
		[AllowedCharacters(pattern: "[\\d\\s-]*", errorMessage: "Используйте цифры", errorMessageForMultipleChars: "Используйте цифры", priority: 0)]
		[Regex(pattern: "^\\d{3}-?\\d{3}-?\\d{3}\\s?\\d{2}$", errorMessage: "неверный формат поля", priority: 1)]
        public string Snils { get => Entity.Employee.Snils; set { Entity.Employee.Snils = value; RaisePropertyChanged(() => Snils); } }

        /// <summary>
        /// Required, and checked against an address pattern of local part, "@", dot-separated
        /// domain labels.
        /// </summary>
        [IsRequired(errorMessage: "поле обязательно для заполнения", priority: 0)]
		[Regex(pattern: "[A-z0-9!#$%&'*+/=?^_`{|}~-]+(?:\\.[A-z0-9!#$%&'*+/=?^_`{|}~-]+)*@(?:[a-z0-9](?:[a-z0-9-]*[a-z0-9])?\\.)+[a-z0-9](?:[a-z0-9-]*[a-z0-9])?", errorMessage: "Проверьте правильность введенного адреса", priority: 1)]
		public string CorporateContact { get => Entity.CorporateContact; set { Entity.CorporateContact = value; RaisePropertyChanged(() => CorporateContact); } }
    }
}
