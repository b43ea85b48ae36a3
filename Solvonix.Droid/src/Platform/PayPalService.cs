/*
 * Opens the PayPal web-view activity from the main activity and turns its activity result into a
 * task carrying the returned string, or null.
 */
using System.Threading.Tasks;
using Android.Content;
using Solvonix.Core.Entities.Interfaces.Services;
using Solvonix.Droid.PayPal;

namespace Solvonix.Droid.Platform
{
    public class PayPalService : IPayPalService
    {
        const int PayPal = 3333;

        public Task<string> GetAuthIdAsync(string url)
        {
            var authIdResult = new TaskCompletionSource<string>();
            var mainActivity = Xamarin.Essentials.Platform.CurrentActivity as MainActivity;

            Intent i = new Intent(mainActivity, typeof(PayPalWebViewActivity));
            i.PutExtra("url", url);

            // Request code 3333 ties the result to this launch. Any result other than Ok, Canceled
            // included, completes with null; otherwise the task completes with the "url" extra the
            // activity sent back.
            mainActivity.StartActivityWithResultCallback(i, PayPal, (resultCode, data) =>
            {
                if (resultCode == Android.App.Result.Canceled || resultCode != Android.App.Result.Ok)
                {
                    authIdResult.SetResult(null);
                }
                else
                {
                    var authId = data.GetStringExtra("url");

                    authIdResult.SetResult(authId);
                }
            });

            return authIdResult.Task;
        }
    }
}
