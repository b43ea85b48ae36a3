/*
 * Top-level dashboard payload: the pet's name and image, two progress bars sharing one
 * accessibility text, the list of categories, prescription details, and the DateTime when the
 * response was last cached. The class does not check whether that cache time is stale.
 */
using System;
using System.Collections.Generic;

namespace Solvonix.Core.Entities.Models.WholeHealth
{
	public class WholeHealthDashboardResponse
	{
		public DateTime DateLastCached { get; set; }
		public string Name { get; set; }
		public string ImageUrl { get; set; }
		public string AccessibilityProgressBarText { get; set; }
		public WholeHealthProgressBar ProgressBar1Detail { get; set; }
		public WholeHealthProgressBar ProgressBar2Detail { get; set; }
		public List<WholeHealthDashboardCategory> DashboardCategories { get; set; }
		public WholeHealthDashboardPrescriptionDetail PrescriptionsDetail { get; set; }
	}
}
