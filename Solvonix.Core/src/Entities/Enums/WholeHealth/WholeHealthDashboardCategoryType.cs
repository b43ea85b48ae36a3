/*
 * Lists whole health dashboard category kinds, with Default as the zero value.
 */
namespace Solvonix.Core.Entities.Enums.WholeHealth
{
	public enum WholeHealthDashboardCategoryType
	{
		Default,
		UpToDate,
		NeedsAction,
		WholeHealthCheck,
        Dismissed
	}
}
