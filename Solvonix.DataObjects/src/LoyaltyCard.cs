/*
 * Settable data object for a loyalty card: id, card number, and decimal points with a points
 * target.
 */
namespace Solvonix.DataObjects
{
    public class LoyaltyCard
    {
        public string Id { get; set; }
        public string CardNumber { get; set; }
        public decimal Points { get; set; }
        public decimal PointsTarget { get; set; }
    }
}
