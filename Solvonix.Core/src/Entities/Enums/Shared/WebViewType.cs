/*
 * Lists web view kinds; None is the zero default and comes before Default.
 */
namespace Solvonix.Core.Entities.Enums.Shared
{
	public enum WebViewType
	{
		None,
		Default,
		WcsGrooming,
		WcsManageGrooming,
		Zalrinix,
		DogTraining,
		VitalCareMembership,
		VitalCareDashboard,
		RightFoodFinderFoodCoach,
		Benefits,
		Klarna,
		AciPayment
	}
}
