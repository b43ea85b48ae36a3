/*
 * A latitude and longitude pair stored as two plain doubles, with no range checks.
 */
namespace Solvonix.Core.Entities.Models.Shared
{
	public class Coordinates
	{
		public double Latitude { get; set; }
		public double Longitude { get; set; }
	}
}
