/*
 * Top-level care payload: per-pet-type groups and a maintenance message.
 */
using System.Collections.Generic;

namespace Solvonix.DataObjects
{
	public class CompleteCareResponse
	{
		public List<CompleteCarePet> CompleteCarePets { get; set; }

		public string MaintenanceMessage { get; set; }
	}
}
