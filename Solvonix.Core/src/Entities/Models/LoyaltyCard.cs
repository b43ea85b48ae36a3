/*
 * Holds a loyalty card's identifier, number, current points and points target.
 */
namespace Solvonix.Core.Entities.Models
{
	public class LoyaltyCard
	{
		public string? Id { get; set; }

		public string? CardNumber { get; set; }

        public decimal Points { get; set; }

        public decimal PointsTarget { get; set; }
    }
}
