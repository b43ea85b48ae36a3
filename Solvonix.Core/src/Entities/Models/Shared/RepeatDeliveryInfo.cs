/*
 * Groups a list of repeat delivery listings with flags for PALS rewards, Food Club coupons and
 * opt-ins.
 */
using System.Collections.Generic;

namespace Solvonix.Core.Entities.Models.Shared
{
	public class RepeatDeliveryInfo
	{
		/// <summary>
		/// Initialized to an empty list, so a new instance can be enumerated without a null check.
		/// </summary>
		public List<RepeatDeliveryListing> RepeatDeliveries { get; set; } = new List<RepeatDeliveryListing> ();

		public bool CanApplyPalsRewards { get; set; }

		public bool PalsRewardsApplied { get; set; }

		public bool CanApplyFoodClubCoupons { get; set; }

		public bool FoodClubCouponsApplied { get; set; }

		public bool RdViaSddOptedIn { get; set; }

		public bool RdViaSddSmsOptedIn { get; set; }
	}
}
