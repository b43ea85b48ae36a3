/*
 * Describes a filter with a title, buckets and a type that JSON carries as upper-case text.
 * CategoryFilterConverter maps those strings to CategoryFilterType values and back.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace Solvonix.DataObjects
{
	public class CategoryFilter
	{
		/// <summary>
		/// Applied by attribute, so Json.NET uses the converter for this property without
		/// consulting CanConvert.
		/// </summary>
		[JsonConverter(typeof(CategoryFilterConverter))]
		public CategoryFilterType Type { get; set; }
		public string Title { get; set; }
		public List<CategoryBucket> Buckets { get; set; }
		public string FilterName { get; set; }
	}


	public class CategoryFilterConverter : JsonConverter
	{
		public override bool CanConvert(Type objectType)
		{
			return objectType == typeof(string);
		}

		public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
		{
			CategoryFilterType theValue = CategoryFilterType.Unknown;

			// Casts the token to string, so a JSON null reads as Unknown, while a number or other
			// non-string token throws InvalidCastException.
			string s = (string)reader.Value;

			// Matching is exact and case-sensitive, and the separators are mixed: "MULTI-SELECT"
			// uses a hyphen, "SINGLE_SELECT" an underscore. Any other text, such as
			// "multi-select", yields Unknown.
			switch (s)
			{
				case "BOOLEAN":
					theValue = CategoryFilterType.Boolean;
					break;
				case "STARS":
					theValue = CategoryFilterType.Stars;
					break;
				case "MULTI-SELECT":
					theValue = CategoryFilterType.MultiSelect;
					break;
				case "SINGLE_SELECT":
					theValue = CategoryFilterType.SingleSelect;
					break;
				case "MULTI-SELECT_MUTEX":
					theValue = CategoryFilterType.MultiSelectMutext;
					break;
				default:
					break;
			}
			return theValue;
		}
		public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
		{
			// Writes the same strings ReadJson accepts, so known values round-trip. Unknown and
			// any unlisted value are written as "", which reads back as Unknown.
			switch ((CategoryFilterType)value)
			{
				case CategoryFilterType.Boolean:
					writer.WriteValue("BOOLEAN");
					break;
				case CategoryFilterType.MultiSelect:
					writer.WriteValue("MULTI-SELECT");
					break;
				case CategoryFilterType.MultiSelectMutext:
					writer.WriteValue("MULTI-SELECT_MUTEX");
					break;
				case CategoryFilterType.SingleSelect:
					writer.WriteValue("SINGLE_SELECT");
					break;
				case CategoryFilterType.Stars:
					writer.WriteValue("STARS");
					break;
				default:
					writer.WriteValue("");
					break;
			}
		}
	}
}
