/*
 * Static input masks for Decoro-formatted text fields, each an array of slots read left to right:
 * Digit and Any slots take typed input, while hardcoded slots insert fixed characters and carry
 * the same tag, 14779.
 */
using System.Linq;
using RU.Tinkoff.Decoro.Slots;
using Java.Lang;

public static class DecoroMasks
{
	#region Numbers and plain/delimited text
	/// <summary>
	/// A fixed +7 prefix, then ten digits grouped as (XXX) XXX-XX-XX, a ✱ separator and six more
	/// digits. The leading + and 7 are the only hardcoded slots without the tag.
	/// </summary>
	public static Slot[] RUS_CORPORATE_PHONE_NUMBER = {
		PredefinedSlots.HardcodedSlot('+'),
		PredefinedSlots.HardcodedSlot('7'),
		PredefinedSlots.HardcodedSlot('(').WithTags(
				new Integer(14779)),
		PredefinedSlots.Digit(),
		PredefinedSlots.Digit(),
		PredefinedSlots.Digit(),
		PredefinedSlots.HardcodedSlot(')').WithTags(
				new Integer(14779)),
		PredefinedSlots.HardcodedSlot(' ').WithTags(
				new Integer(14779)),
		PredefinedSlots.Digit(),
		PredefinedSlots.Digit(),
		PredefinedSlots.Digit(),
		PredefinedSlots.HardcodedSlot('-').WithTags(
				new Integer(14779)),
		PredefinedSlots.Digit(),
		PredefinedSlots.Digit(),
		PredefinedSlots.HardcodedSlot('-').WithTags(
				new Integer(14779)),
		PredefinedSlots.Digit(),
		PredefinedSlots.Digit(),
		PredefinedSlots.HardcodedSlot('✱').WithTags(
				new Integer(14779)),
		PredefinedSlots.Digit(),
		PredefinedSlots.Digit(),
		PredefinedSlots.Digit(),
		PredefinedSlots.Digit(),
		PredefinedSlots.Digit(),
		PredefinedSlots.Digit(),
	};
	#endregion Numbers and plain/delimited text

	#region Regulated or official Ids
	/// <summary>
	/// Eleven digits shaped XXX-XXX-XXX XX, where only the separators are hardcoded.
	/// </summary>
	public static Slot[] SNILS = {
		PredefinedSlots.Digit(),
		PredefinedSlots.Digit(),
		PredefinedSlots.Digit(),
		PredefinedSlots.HardcodedSlot('-').WithTags(
				new Integer(14779)),
		PredefinedSlots.Digit(),
		PredefinedSlots.Digit(),
		PredefinedSlots.Digit(),
		PredefinedSlots.HardcodedSlot('-').WithTags(
				new Integer(14779)),
		PredefinedSlots.Digit(),
		PredefinedSlots.Digit(),
		PredefinedSlots.Digit(),
		PredefinedSlots.HardcodedSlot(' ').WithTags(
				new Integer(14779)),
		PredefinedSlots.Digit(),
		PredefinedSlots.Digit(),
	};
	#endregion Regulated or official Ids

	#region Mixed case
	/// <summary>
	/// Ten Any slots that accept any character, with a tagged space inserted after the fourth.
	/// </summary>
	public static Slot[] VEHICLE_REGISTRATION_CERT = {
		PredefinedSlots.Any(),
		PredefinedSlots.Any(),
		PredefinedSlots.Any(),
		PredefinedSlots.Any(),
		PredefinedSlots.HardcodedSlot(' ').WithTags(
				new Integer(14779)),
		PredefinedSlots.Any(),
		PredefinedSlots.Any(),
		PredefinedSlots.Any(),
		PredefinedSlots.Any(),
		PredefinedSlots.Any(),
		PredefinedSlots.Any(),
	};
	#endregion Mixed case
}
