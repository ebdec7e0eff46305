
/*
 * Maps message folder types to short text codes and to display names, and maps codes back to
 * types. Each method is a self-contained switch, and the two code methods are inverses for the
 * four known folders.
 */
namespace SolnoLor.Common.ViewModels.Geps
{
	public static class GepsMessageTypeHelper
	{
		public static GepsMessageType GetTypeByMnemonic(string mnemonic)
		{
			// Matching is exact and case-sensitive, so "In", null or an empty string all fall
			// through to Unknown.
			switch (mnemonic)
			{
				case "in":
					return GepsMessageType.Inbox;

				case "out":
					return GepsMessageType.Outbox;

				case "draft":
					return GepsMessageType.Draft;

				case "deleted":
					return GepsMessageType.Deleted;
			}

			return GepsMessageType.Unknown;
		}

		public static string GetMnemonicByType(GepsMessageType type)
		{
			switch (type)
			{
				case GepsMessageType.Inbox:
					return "in";

				case GepsMessageType.Outbox:
					return "out";

				case GepsMessageType.Draft:
					return "draft";

				case GepsMessageType.Deleted:
					return "deleted";
			}

			// Unknown and any other value give an empty string, which GetTypeByMnemonic turns back
			// into Unknown.
			return string.Empty;
		}

		public static string GetFriendlyNameByType(GepsMessageType type)
		{
			switch (type)
			{
				case GepsMessageType.Inbox:
					// Display names come from StringResources rather than fixed literals.
					return StringResources.GepsFolderName_Inbox;

				case GepsMessageType.Outbox:
					return StringResources.GepsFolderName_Outbox;

				case GepsMessageType.Draft:
					return StringResources.GepsFolderName_Draft;

				case GepsMessageType.Deleted:
					return StringResources.GepsFolderName_Deleted;
			}

			return string.Empty;
		}
	}
}
