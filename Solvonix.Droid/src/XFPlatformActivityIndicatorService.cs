using MvvmCross;
using Solvonix.Core;
using Solvonix.Droid;
using Xamarin.Essentials;

[assembly: Xamarin.Forms.Dependency(typeof(XFPlatformActivityIndicatorService))]
namespace Solvonix.Droid
{
    /// <summary>
    /// This is a Xamarin forms/dependecy defined service for showing an indicator on Android
    /// </summary>
    public class XFPlatformActivityIndicatorService : IXFPlatformActivityIndicatorService
    {
        /// <summary>
        /// Toggles the progress dialog on the current activity. With no activity, or one that is
        /// not a BaseMvxActivity, the call has no effect, and every exception is swallowed.
        /// </summary>
        public void SetIsBusy(bool bState)
        {
            try
            {
                var activity = (BaseMvxActivity)Xamarin.Essentials.Platform.CurrentActivity;
                if (activity != null)
                {
                    activity.ProgressDialog.Visible = bState;
                }
            }
            catch
            {
                ;
            }
        }
    }
}
