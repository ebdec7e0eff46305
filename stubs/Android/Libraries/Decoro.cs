// Stand-in for the Decoro input-mask library (plain host stand-in, small mask logic): slots take digits or any character, hardcoded slots are inserted, and the watcher keeps the edit text formatted.
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Android.Widget;
using RU.Tinkoff.Decoro.Slots;

namespace RU.Tinkoff.Decoro
{
    public class MaskImpl : Java.Lang.Object
    {
        readonly Slot[] slots;
        readonly char?[] values;

        MaskImpl(Slot[] slots)
        {
            this.slots = slots.ToArray();
            values = new char?[slots.Length];
        }

        public bool HideHardcodedHead { get; set; }

        public static MaskImpl CreateTerminated(Slot[] slots)
        {
            return new MaskImpl(slots);
        }

        public void Clear()
        {
            for (var i = 0; i < values.Length; i++)
            {
                values[i] = null;
            }
        }

        /// <summary>Clears the input and puts each character of the text into the next slot that takes it, skipping (and matching) hardcoded slots.</summary>
        public int InsertFront(string text)
        {
            Clear();
            var position = 0;
            foreach (var c in text ?? string.Empty)
            {
                while (position < slots.Length && slots[position].Hardcoded && slots[position].Value != c)
                {
                    position++;
                }
                if (position >= slots.Length)
                {
                    break;
                }
                if (slots[position].Hardcoded || slots[position].Accepts(c))
                {
                    values[position] = c;
                    position++;
                }
            }
            return position;
        }

        /// <summary>The formatted text: up to the last filled slot, hardcoded slots shown (the leading ones only once input has started, when hidden).</summary>
        public override string ToString()
        {
            var last = -1;
            for (var i = 0; i < slots.Length; i++)
            {
                if (values[i] != null && !slots[i].Hardcoded)
                {
                    last = i;
                }
            }
            if (last < 0)
            {
                return HideHardcodedHead ? string.Empty : new string(slots.TakeWhile(s => s.Hardcoded).Select(s => s.Value).ToArray());
            }
            var builder = new StringBuilder();
            for (var i = 0; i <= last; i++)
            {
                if (slots[i].Hardcoded)
                {
                    builder.Append(slots[i].Value);
                }
                else if (values[i] != null)
                {
                    builder.Append(values[i].Value);
                }
            }
            return builder.ToString();
        }
    }
}

namespace RU.Tinkoff.Decoro.Slots
{
    public class Slot : Java.Lang.Object
    {
        internal Slot(char? value, bool digitsOnly)
        {
            Value = value ?? '\0';
            Hardcoded = value != null;
            DigitsOnly = digitsOnly;
        }

        public char Value { get; }
        public bool Hardcoded { get; }
        internal bool DigitsOnly { get; }
        public IList<Java.Lang.Integer> Tags { get; } = new List<Java.Lang.Integer>();

        public Slot WithTags(params Java.Lang.Integer[] tags)
        {
            foreach (var tag in tags)
            {
                Tags.Add(tag);
            }
            return this;
        }

        internal bool Accepts(char c)
        {
            return !DigitsOnly || char.IsDigit(c);
        }
    }

    public static class PredefinedSlots
    {
        public static Slot Digit()
        {
            return new Slot(null, true);
        }

        public static Slot Any()
        {
            return new Slot(null, false);
        }

        public static Slot HardcodedSlot(char value)
        {
            return new Slot(value, false);
        }
    }
}

namespace RU.Tinkoff.Decoro.Watchers
{
    public class MaskFormatWatcher : Java.Lang.Object
    {
        readonly MaskImpl mask;
        TextView textView;
        bool formatting;

        public MaskFormatWatcher(MaskImpl mask)
        {
            this.mask = mask;
        }

        /// <summary>Formats the view's text through the mask now and after every change.</summary>
        public void InstallOn(TextView view)
        {
            textView = view;
            view.AfterTextChanged += (sender, e) => Format();
            Format();
        }

        void Format()
        {
            if (formatting)
            {
                return;
            }
            formatting = true;
            mask.InsertFront(textView.Text);
            var formatted = mask.ToString();
            if (formatted != textView.Text)
            {
                textView.Text = formatted;
            }
            formatting = false;
        }
    }
}

namespace Com.Tinkoff.Decoro.Watchers
{
    internal class ComWatchersNamespace
    {
    }
}

namespace Com.Tinkoff.Decoro.Parser
{
    internal class ComParserNamespace
    {
    }
}
