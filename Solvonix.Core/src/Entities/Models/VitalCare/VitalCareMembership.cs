/*
 * Membership flags read from JSON: one overall flag plus one flag for each animal group (dog, cat,
 * fish, bird, reptile and small animal). The class does not link the overall flag to the
 * per-animal ones, so the JSON sets each flag independently.
 */
using Newtonsoft.Json;

namespace Solvonix.Core.Entities.Models.VitalCare
{
	public class VitalCareMembership
	{
		[JsonProperty("is_vc_member")] public bool IsVcMember { get; set; }

		[JsonProperty("is_vc_dog_member")] public bool IsVcDogMember { get; set; }

		[JsonProperty("is_vc_cat_member")] public bool IsVcCatMember { get; set; }

		[JsonProperty("is_vc_fish_member")] public bool IsVcFishMember { get; set; }

		[JsonProperty("is_vc_bird_member")] public bool IsVcBirdMember { get; set; }

		[JsonProperty("is_vc_reptile_member")] public bool IsVcReptileMember { get; set; }

		[JsonProperty("is_vc_small_animal_member")]
		public bool IsVcSmallAnimalMember { get; set; }
	}
}
