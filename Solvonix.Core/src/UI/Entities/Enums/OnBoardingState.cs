/*
 * Onboarding states, ending in Done after two permission steps.
 */
namespace Solvonix.Core.UI.Entities.Enums
{
    public enum OnBoardingState
    {
        PushNotificationsPermissions,
        ActivityTrackingPermissions,
        Done
    }
}
