/*
 * Intro header and text, a pet header, and the list of WholeHealthCheck items.
 */
using System.Collections.Generic;

namespace Solvonix.Core.Entities.Models.WholeHealth
{
	public class WholeHealthResponse
	{
		public string IntroHeader { get; set; }
		public string IntroText { get; set; }
		public string PetHeader { get; set; }
		public List<WholeHealthCheck> Checks { get; set; }
	}
}
