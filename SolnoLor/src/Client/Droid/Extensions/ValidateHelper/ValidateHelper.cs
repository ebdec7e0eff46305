/*
 * Runs the ValidateEntity checks of a form in list order and stops at the first field that fails.
 * Only that field is recolored as invalid and, if requested, focused. Fields after it are not
 * checked or recolored in that pass.
 */
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Views;
using Android.Widget;
using SolnoLor.Client.Droid.Extensions.CustomBindings;
using SolnoLor.Client.Droid.Views;
using SolnoLor.Entities;
using System.Collections.Generic;
using System.Linq;

namespace SolnoLor.Client.Droid.Extensions.ValidateHelper
{
	public class ValidateHelper
	{
		private readonly List<ValidateEntity> _validateEntityList;

		public List<ValidateEntity> ValidateEntityList
		{
			get
			{
				return _validateEntityList;
			}
		}

		/// <summary>
		/// The list is kept by reference rather than copied, so changes made through
		/// ValidateEntityList or by the caller affect later validation.
		/// </summary>
		public ValidateHelper(List<ValidateEntity> validateEntityList)
		{
			_validateEntityList = validateEntityList;
		}

		public void ValidateAllFields(bool setFocusOnFirst)
		{
			// ToArray takes a snapshot, so a change to the list during the loop does not break the
			// enumeration.
			foreach (var validateEntity in _validateEntityList.ToArray())
			{
				if (validateEntity.DoValidate(setFocusOnFirst))
				{
					continue;
				}

				break;
			}
		}
	}
}
