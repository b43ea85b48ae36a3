/*
 * Prescription section data: a title, a list of asset strings, and an action link given as text,
 * action type and id. It holds no logic.
 */
using Solvonix.Core.Entities.Enums.CompleteCare;
using System.Collections.Generic;

namespace Solvonix.Core.Entities.Models.WholeHealth
{
	public class WholeHealthDashboardPrescriptionDetail
	{
		public string TitleText { get; set; }
		public List<string> ProductAssetList { get; set; }
		public string ActionLinkText { get; set; }
		public CompleteCareButtonActionTypes ActionLinkActionType { get; set; }
		public string ActionLinkId { get; set; }
	}
}
