// Stand-in for the Masquarade masked edit text (plain host stand-in, small mask logic): keeps its text, its mask (attribute "mask") and the mask characters mapped to allowed characters, case and keyboard type.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Runtime;
using Android.Text;
using Android.Util;
using Android.Widget;

namespace org.dorvoria.Masquarade
{
    /// <summary>
    /// Typed text is never checked against or formatted by the mask here: the allowed sets and case
    /// states given to MapMaskChararacter are stored but never read, and only the keyboard types
    /// are used, by InvalidateInputType.
    /// </summary>
    public enum CaseState
    {
        NO_CAP,
        FIRST_CHAR_ONLY,
        CAP_ALWAYS,
    }

    public static class Charsets
    {
        public static readonly char[] NUMBERS = "0123456789".ToCharArray();
        public static readonly char[] LATIN_CHAR = "abcdefghijklmnopqrstuvwxyz".ToCharArray();
        public static readonly char[] LATIN_CHAR_CAP = "ABCDEFGHIJKLMNOPQRSTUVWXYZ".ToCharArray();
        public static readonly char[] CYRYLIC_CHAR = "абвгдеёжзийклмнопрстуфхцчшщъыьэюя".ToCharArray();
        public static readonly char[] CYRYLIC_CHAR_CAP = "АБВГДЕЁЖЗИЙКЛМНОПРСТУФХЦЧШЩЪЫЬЭЮЯ".ToCharArray();
        public static readonly char[] LATIN_COMP_CYR_CHAR = "aekmhopctyx".ToCharArray();
        public static readonly char[] LATIN_COMP_CYR_CHAR_CAP = "ABEKMHOPCTYX".ToCharArray();

        /// <summary>Empty: a mask character mapped to it takes any character.</summary>
        public static readonly char[] ANY = new char[0];
    }

    public class MaskedEditText : EditText
    {
        readonly Dictionary<char, MaskCharacter> maskCharacters = new Dictionary<char, MaskCharacter>();

        public MaskedEditText(Context context) : base(context)
        {
        }

        public MaskedEditText(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            Mask = attrs?.GetAttributeValue(XmlAttributeSet.AutoNs, "mask");
        }

        public MaskedEditText(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
        {
            Mask = attrs?.GetAttributeValue(XmlAttributeSet.AutoNs, "mask");
        }

        protected MaskedEditText(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public string Mask { get; set; }

        public void MapMaskChararacter(char maskChar, IEnumerable<char> allowed, CaseState caseState, InputTypes inputType)
        {
            maskCharacters[maskChar] = new MaskCharacter(new HashSet<char>(allowed), caseState, inputType);
        }

        public void MapMaskChararacter(char maskChar, IEnumerable<char> allowed, bool capitalizeFirst, InputTypes inputType)
        {
            MapMaskChararacter(maskChar, allowed, capitalizeFirst ? CaseState.FIRST_CHAR_ONLY : CaseState.NO_CAP, inputType);
        }

        /// <summary>Sets the keyboard type of the mask character that the next typed character falls on.</summary>
        public void InvalidateInputType()
        {
            if (string.IsNullOrEmpty(Mask))
            {
                return;
            }
            for (var i = Math.Min(Text.Length, Mask.Length - 1); i < Mask.Length; i++)
            {
                if (maskCharacters.TryGetValue(Mask[i], out var mapped))
                {
                    InputType = mapped.InputType;
                    return;
                }
            }
        }

        sealed class MaskCharacter
        {
            public MaskCharacter(HashSet<char> allowed, CaseState caseState, InputTypes inputType)
            {
                Allowed = allowed;
                CaseState = caseState;
                InputType = inputType;
            }

            public HashSet<char> Allowed { get; }
            public CaseState CaseState { get; }
            public InputTypes InputType { get; }
        }
    }
}
