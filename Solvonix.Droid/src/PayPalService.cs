/*
 * Opens a PayPal web-view activity from the current top activity and returns a task completed with
 * whatever string that activity later passes to its PayPal callback.
 */
using Solvonix.Core;
using Android.App;
using Android.Content;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.OS;
using MvvmCross.Platforms.Android;
using MvvmCross;
using System.Threading.Tasks;

namespace Solvonix.Droid
{
    public class PayPalService : IPayPalService
    {

        private TaskCompletionSource<string> _authIdResult;

        Task<string> IPayPalService.GetAuthIdAsync(string url)
        {
            // Replaced on each call, so the callback completes only the latest request's task.
            _authIdResult = new TaskCompletionSource<string>();
            var activity = Mvx.IoCProvider.Resolve<IMvxAndroidCurrentTopActivity>().Activity as FragmentContainerActivity;
            if (activity == null)
            {
                // Callers get null instead of a task when the top activity is not a
                // FragmentContainerActivity.
                return null;
            }
            activity.PayPalCallback = (obj) =>
            {
                _authIdResult.SetResult(obj);
            };

            var intent = new Intent(activity, typeof(PayPalWebViewActivity));
            intent.PutExtra("url", url);
            // Request code PAY_PAL is what lets the activity result be matched to this request.
            activity.StartActivityForResult(intent, FragmentContainerActivity.PAY_PAL);
            return _authIdResult.Task;
        }
    }
}
