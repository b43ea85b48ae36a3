/*
 * Holds a completeness number and an image url; the constant ProfileComplete is 100.
 */
namespace Solvonix.Core.Entities.Models.Shared
{
	public class PetStatus
	{
		public const int ProfileComplete = 100;

		public double Completeness { get; set; }
		public string ImageUrl { get; set; }
	}
}
