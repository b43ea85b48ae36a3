/*
 * Carries the vehicle details for a curbside pickup, with a flag marking the order as a curbside
 * BOPUS order.
 */
namespace Solvonix.Core.Entities.Models.Shared
{
	public class CurbsideUpdate
	{
		public bool CurbsideBopusOrder { get; set; }

		public string CarBrand { get; set; }

		public string CarModel { get; set; }

		public string CarColor { get; set; }

		public string CarStyle { get; set; }

		public string CarLicensePlateNumber { get; set; }
	}
}
