/*
 * Holds one catalog node as read from JSON, with nested child categories and passports, and
 * derives display values from it. The image URL comes from the icon list: an icon is picked by
 * type preference, and an SVG path is turned into a PNG variant path. IconUrl and Subtitle only
 * forward to ImageUrl and Description.
 */
using Newtonsoft.Json;
using SolnoLor.Entities.Base;
using System.Collections.Generic;
using System.Linq;

namespace SolnoLor.Entities.Catalog
{
	public class CatalogCategory : BaseResponse
	{
		[JsonProperty("id")]
		public int Id { get; set; }
		[JsonProperty("code")]
		public string Code { get; set; }
		[JsonProperty("title")]
		public string Title { get; set; }
		[JsonProperty("description")]
		public string Description { get; set; }
		[JsonProperty("icons")]
		[System.Obsolete("Испрользовать свойство Icon")]
		public List<Icon> Icons { get; set; }
		[JsonProperty("children")]
		public List<CatalogCategory> Children { get; set; }
		[JsonProperty("passports")]
		public List<Passport> Passports { get; set; }
		[JsonProperty("parentId")]
		public int ParentId { get; set; }

		[JsonIgnore]
		public int Level
		{
			get
			{
				string id = ParentId.ToString();
				return string.IsNullOrEmpty(id) ? 0 : id.Split('.').Length;
			}
		}

		/// <summary>
		/// True when at least one of Passports or Children is non-null and has an element; two null
		/// lists or two empty lists both give false.
		/// </summary>
		public bool IsNotEmptyPassportsOrChildren
		{
			get
			{
				return (Passports != null && Passports.Any()) ||
					   (Children != null && Children.Any());
			}
		}

		/// <summary>
		/// Picks icons by type in the order Small, SmallBanner, Banner, then falls back to the
		/// first icon in the list. For example, icons [Banner, SmallBanner] give the SmallBanner
		/// one, and icons of other types give the first one. A null or empty list gives null.
		/// </summary>
		private Icon AppropriateIcon
		{
			get
			{
				if (Icons == null || !Icons.Any())
				{
					return null;
				}
				var target = Icons.FirstOrDefault(x => x.IconType == IconType.Small);
				if (target == null)
				{
					target = Icons.FirstOrDefault(x => x.IconType == IconType.SmallBanner);
				}
				if (target == null)
				{
					target = Icons.FirstOrDefault(x => x.IconType == IconType.Banner);
				}
				if (target == null)
				{
					target = Icons.FirstOrDefault();
				}
				return target;
			}
		}

		/// <summary>
		/// Has no JsonIgnore, so Json.NET writes it out under the name ImageUrl when this object is
		/// serialized.
		/// </summary>
		public string ImageUrl
		{
			get
			{
				// AppropriateIcon is a computed property, so each reference here repeats the icon
				// search.
				if (AppropriateIcon == null || string.IsNullOrWhiteSpace(AppropriateIcon.Path))
				{
					return string.Empty;
				}
				// For an SVG path, a PNG path is built by appending a suffix, so "a/b.svg" becomes
				// "a/b.svg.256.png". The match is case-sensitive, so ".SVG" paths are returned
				// unchanged.
				if (AppropriateIcon.Path.EndsWith(".svg"))
				{
					return $"{AppropriateIcon.Path}.256.png";
				}
				return AppropriateIcon.Path;
			}
		}

		[JsonIgnore]
		public string IconUrl => ImageUrl;
		[JsonIgnore]
		public string Subtitle => Description;

	}
}
