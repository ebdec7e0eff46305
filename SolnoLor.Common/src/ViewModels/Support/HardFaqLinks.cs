/*
 * Supplies fixed help question codes as static read-only string properties, one code per property,
 * with nothing to construct or set up first. Every getter returns the same literal on every call,
 * so a value never changes at run time.
 */
namespace SolnoLor.Common.ViewModels.Support
{
	public static class HardFaqLinks
	{
		/// <summary>
		/// Question codes fixed in the app. They must equal the codes in the help catalogue,
		/// including spellings such as "judical".
		/// </summary>
		public static string Discount30Payment
		{
			get { return "discount_30_payment"; }
		}

		public static string ExternalLinks
		{
			get { return "external_links"; }
		}

		public static string JudicialGibddDebt
		{
			get { return "judical_gibdd_debt"; }
		}

		public static string WeltelinAbout
		{
			get { return "weltelin_about"; }
		}

		public static string CarTakenOffTheRegister
		{
			get { return "car_taken_off_the_register"; }
		}

		public static string FgisDo
		{
			get { return "fgis_do"; }
		}

		public static string HowAppealFineOrViolation
		{
			get { return "how_appeal_fine_or_violation"; }
		}

		public static string LatinTranslateForeignpass
		{
			get { return "latin_translate_foreignpass"; }
		}

		public static string GisGmp
		{
			// The returned code has a prefix that the property name lacks, so a caller must read
			// this property rather than rebuild the code from the name.
			get { return "whats_gis_gmp"; }
		}

		public static string BioMethric
		{
			// The returned code does not follow the property's spelling, so this property is the
			// only place that pairs the two.
			get { return "bio_data"; }
		}

		public static string HowAddSocialNetworks
		{
			get { return "how_add_social_networks"; }
		}

		public static string KakDobavitOrg
		{
			get { return "kak_dobavit_org"; }
		}

		public static string KakSozdatUzIp
		{
			get { return "kak_sozdat_uz_ip"; }
		}

		public static string KakSozdatUzUl
		{
			get { return "kak_sozdat_uz_ul"; }
		}

		public static string PodtverzhdeniePochty
		{
			get { return "podtverzhdenie_pochty"; }
		}

		public static string PravaSotrudnikov
		{
			get { return "prava_sotrudnikov"; }
		}

		public static string PravaAdmin
		{
			get { return "prava_admin"; }
		}

		public static string PravaChief
		{
			get { return "prava_chief"; }
		}

		public static string RabotaSFilialom
		{
			// Like every getter here, this returns a literal; renaming the property leaves the
			// code unchanged.
			get { return "rabota_s_filialom"; }
		}
	}
}
