/*
 * A dashboard section with a title, display flags and two item lists, one for the normal items and
 * one for load-screen items. SortOrder is a string here, unlike the int SortOrder in
 * WholeHealthDashboardItem.
 */
using System.Collections.Generic;

namespace Solvonix.Core.Entities.Models.WholeHealth
{
	public class WholeHealthDashboardCategory
	{
		public string SortOrder { get; set; }
		public string TitleText { get; set; }
		public bool IsCollapsible { get; set; }
		public bool HasActionItems { get; set; }
		public bool HasWholeHealthReport { get; set; }
		public bool ShowDashboardLoadScreen { get; set; }
		public List<WholeHealthDashboardItem> DashboardItems { get; set; }
		public List<WholeHealthDashboardItem> DashboardLoadScreenItems { get; set; }
	}
}
