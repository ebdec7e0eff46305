/*
 * Formats free text against an input mask while it is being typed. Each mask character that is a
 * key of AvailableMaskChars is a placeholder accepting characters that match its regex, optionally
 * transformed; any other mask character is a literal inserted by the helper. TextChanged strips
 * the incoming text back to raw characters with GetNonMaskedText, then rebuilds it with ApplyMask.
 * SelectionStart is shared with the caller, which sets the cursor before the call and reads the
 * adjusted value afterwards.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using SolnoLor.Entities.Extensions;

namespace SolnoLor.Common.Helpers
{
	public class MaskCharExpression
	{
		public MaskCharExpression(char maskChar, string regex)
		{
			MaskChar = maskChar;
			Regex = regex;
		}

		public MaskCharExpression(char maskChar, string regex, Func<char, char> transform)
			:this(maskChar, regex)
		{
			TransformAction = transform;
		}

		public char MaskChar { get; set; }
		public string Regex { get; set; }
		/// <summary>
		/// Applied only after the regex matches; when it is null the character is kept as typed.
		/// </summary>
		public Func<char, char> TransformAction { get; set; }
	}

	public class MaskHelper
	{
		private readonly string _mask;
		/// <summary>
		/// Raw text from the last call that changed the masked output; comparing lengths against it
		/// tells typing from deleting.
		/// </summary>
		private string _oldNonMaskedText;

		public int SelectionStart;

		/// <summary>
		/// Lookups go by dictionary key, and the dictionary is public and mutable, so callers can
		/// add placeholders. 'o' accepts anything except '&lt;', '&gt;' and '&amp;'.
		/// </summary>
		public readonly Dictionary<char, MaskCharExpression> AvailableMaskChars = new Dictionary<char, MaskCharExpression>
		{
			{'d', new MaskCharExpression('d', @"\d")},
			{'r', new MaskCharExpression('r', @"[А-Яа-я]")},
			{'R', new MaskCharExpression('R', @"[А-Яа-яЁё]", Char.ToUpper)},
			{'e', new MaskCharExpression('e', @"[A-Za-z]")},
			{'E', new MaskCharExpression('E', @"[A-Za-z]", Char.ToUpper)},
			{'w', new MaskCharExpression('w', @"[А-Яа-яA-Za-z]")},
			{'W', new MaskCharExpression('W', @"[А-Яа-яA-Za-z]", Char.ToUpper)},
			{'a', new MaskCharExpression('a', @".")},
			{'A', new MaskCharExpression('A', @".", Char.ToUpper)},
			{'c', new MaskCharExpression('c', @"[А-ЯA-Z0-9]", Char.ToUpper)},
			{'K', new MaskCharExpression('K', @"[А-Яа-яёЁ0-9]", Char.ToUpper)},
			{'n', new MaskCharExpression('n', @"[А-Яа-яA-Za-z0-9\-\`\'\s\.]")},
			{'#', new MaskCharExpression('*', @"[А-Яа-яёЁA-Za-z0-9\,\-\`\'\s\.]")},
			{'*', new MaskCharExpression('*', @"[А-Яа-яёЁA-Za-z0-9\(\)\,\-\`\'\s\.]")},
			{'Ф', new MaskCharExpression('Ф', @"[аАвВеЕкКмМнНоОрРсСтТуУхХaAbBeEkKmMhHoOpPcCtTyYxX]", Char.ToUpper)},
			{'Г', new MaskCharExpression('Г', @"[А-Яа-яaAbBcCdDeEkKmMhHoOpPtTyYxX0-9]", Char.ToUpper)},
			{'V', new MaskCharExpression('V', @"[А-Яа-яёЁaAbBeEkKmMhHoOpPcCtTyYxX0-9]", Char.ToUpper)},
			{'L', new MaskCharExpression('L', @"[IiVvXxLlCc]", Char.ToUpper)},
			{'Y', new MaskCharExpression('Y', @"[абвгдеёжзийклмнопрстуфхцчшщыъэюяАБВГДЕЁЖЗИЙКЛМНОПРСТУФХЦЧШЩЫЪЭЮЯABEKMHOPCTX]", Char.ToUpper)},
			{'U', new MaskCharExpression('U', @"[А-Яа-яёЁйЙABEKMHOPCTXabekmhopctyxIVXLCDMivxlcdm\-]", Char.ToUpper)},
			{'b', new MaskCharExpression('b', @"[0-9]", Char.ToUpper)},
			{'z', new MaskCharExpression('z', @"[0-9Вв\-]", Char.ToUpper)},
			{'o', new MaskCharExpression('o', @"[^<>&]", Char.ToUpper)},
		};

		public MaskHelper(string mask)
		{
			_mask = mask;
		}

		public string Text { get; set; }

		public string Mask
		{
			get { return _mask; }
		}

		public void TextChanged(string changedText)
		{
			if (!changedText.HasValue())
				Text = string.Empty;

			// Returns early when the input equals the current masked Text, so passing Text back in
			// does nothing.
			if (Text.HasValue() && changedText == Text)
				return;

			string nonMaskedText = GetNonMaskedText(changedText);

			// Counts as typing when there was no previous raw text, the raw text grew, or the
			// input is empty; when deleting, ApplyMask omits trailing literals so backspace can
			// pass over a separator.
			bool isTyping = !_oldNonMaskedText.HasValue() || _oldNonMaskedText.Length < nonMaskedText.Length || !changedText.HasValue();
			string newMasketText = ApplyMask(isTyping, nonMaskedText);

			if (!string.Equals(newMasketText, Text))
				_oldNonMaskedText = nonMaskedText;

			Text = newMasketText;
		}

		private char? ApplyCharMask(char inputChar, char maskChar)
		{
			MaskCharExpression maskCharExpression = AvailableMaskChars[maskChar];
			if (Regex.IsMatch(inputChar.ToString(), maskCharExpression.Regex))
			{
				if (maskCharExpression.TransformAction != null)
				{
					return maskCharExpression.TransformAction(inputChar);
				}
				return inputChar;
			}
			return null;
		}

		/// <summary>
		/// Walks input and mask in parallel and stops when either ends, so characters beyond the
		/// mask's length are dropped. With mask "dd-dd" and input "12-34", '1' and '2' differ from
		/// 'd' and are kept, '-' equals the literal and is dropped, and '3','4' are kept, giving
		/// "1234".
		/// </summary>
		private string GetNonMaskedText(string input)
		{
			string nonMaskedText = string.Empty;

			int inputCurrIndex = 0;
			int maskCurrIndex = 0;

			while (inputCurrIndex < input.Length && maskCurrIndex < _mask.Length)
			{
				// A character that differs from the mask position is always kept; the mask
				// advances only if that position is a placeholder, so characters typed over a
				// literal stay aligned with it.
				if (input[inputCurrIndex] != _mask[maskCurrIndex])
				{
					nonMaskedText += input[inputCurrIndex];
					if (AvailableMaskChars.ContainsKey(_mask[maskCurrIndex]))
						maskCurrIndex++;
				}
				else
				{
					if (AvailableMaskChars.ContainsKey(_mask[maskCurrIndex]))
					{
						if (Regex.IsMatch(input[inputCurrIndex].ToString(), AvailableMaskChars[_mask[maskCurrIndex]].Regex))
						{
							nonMaskedText += input[inputCurrIndex];
						}
					}
					maskCurrIndex++;
				}
				inputCurrIndex++;
			}

			// Counts the characters dropped and moves the cursor back by that count, never below
			// 0: in the example above 5 − 4 = 1.
			int askedSkipsCount = input.Length - nonMaskedText.Length;
			SelectionStart = SelectionStart > askedSkipsCount ? SelectionStart - askedSkipsCount : 0;

			return nonMaskedText;
		}

		/// <summary>
		/// Rebuilds the masked string from raw characters. With raw "1234" and mask "dd-dd" the
		/// result is "12-34"; with raw "12" it is "12-" while typing and "12" while deleting.
		/// </summary>
		private string ApplyMask(bool isTyping, string nonMasked)
		{
			int offset = 0;
			string masked = string.Empty;

			for (int maskCurrIndex = 0; maskCurrIndex < _mask.Length; maskCurrIndex++)
			{
				if (AvailableMaskChars.ContainsKey(_mask[maskCurrIndex]))
				{
					// Stops at the first placeholder once every raw character has been consumed.
					if (offset >= nonMasked.Length)
						break;

					char? parsedChar = null;

					// Raw characters that fail this placeholder are skipped until one matches, so
					// invalid characters simply disappear.
					while (offset < nonMasked.Length)
					{
						parsedChar = ApplyCharMask(nonMasked[offset], _mask[maskCurrIndex]);

						if (parsedChar != null)
						{
							masked += parsedChar;
							offset++;
							break;
						}

						offset++;
					}

					// No remaining raw character fits this placeholder, so nothing more can be
					// formatted.
					if (parsedChar == null)
					{
						break;
					}
				}
				else
				{
					// A literal is inserted when at least one raw character is still unconsumed,
					// and the cursor moves right to step over it.
					if (offset + 1 <= nonMasked.Length)
					{
						masked = masked.Insert(masked.Length, _mask[maskCurrIndex].ToString());
						SelectionStart++;
					}
					else if (isTyping)
					{
						// With no raw characters left, a trailing literal is added only while
						// typing.
						masked = masked.Insert(masked.Length, _mask[maskCurrIndex].ToString());
					}
				}
			}

			return masked;
		}
	}
}
