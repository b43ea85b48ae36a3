/*
 * Reward offer with an expiry date and a loaded flag; the redeemable subclass adds an issue date
 * and an amount.
 */
using System;

namespace Solvonix.DataObjects
{
	public class PalsRewardOffer : IEquatable<PalsRewardOffer>
	{
		public string Id { get; set; }
		public string Text { get; set; }
		public DateTime ExpirationDate { get; set; }
		public bool Loaded { get; set; }
		public bool IsNutritionBonus { get; set; } = false;

		public bool Equals(PalsRewardOffer other)
		{
			// Compares only the ids, ignoring case under the current culture.
			return this.Id.Equals(other.Id, StringComparison.CurrentCultureIgnoreCase);
        }
	}

	public class PalsRewardOfferRedeemable : PalsRewardOffer
	{
		public DateTime IssueDate { get; set; }
		public double Amount { get; set; }
	}
}
