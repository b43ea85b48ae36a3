/*
 * Prompt model that sets a shared active flag when built and, on continue, posts the chosen
 * status, records that the user answered, then closes.
 */
namespace Solvonix.Core
{
    public class ActivityTrackingPermissionViewModel : BaseViewModel
    {
        public static bool IsActive;

        public ActivityTrackingPermissionViewModel(IAggregatedServices aggregatedServices) : base(aggregatedServices)
        {
            IsActive = true;
        }

        public async void OnContinue(string resultStatus)
        {
            await TrackingService.PostTrackingEventAsync(resultStatus);
            // Set only after the tracking post finishes; if that post throws, this flag stays
            // unset and the view does not close.
            Settings.UserHasInteractedWithActivityPrompt = true;
            await Close();
        }
    }
}
