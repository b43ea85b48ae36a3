/*
 * Wraps Google Sign-In on Android behind IGoogleAuthService and turns a GoogleSignInAccount into
 * the shared GoogleAccountInfo. The constructor builds one GoogleSignInOptions that asks for an ID
 * token for the server client id and for the e-mail address. Every call reuses those options with
 * a fresh client built from the current top activity, which is resolved through MvvmCross. Silent
 * sign-in, interactive sign-in and sign-out all go through that client, and interactive sign-in
 * turns the activity-result callback into a task.
 */
using Android.Content;
using Android.Gms.Auth.Api.SignIn;
using Android.Gms.Common.Apis;
using MvvmCross;
using Solvonix.Core;
using Xamarin.Essentials;
using MvvmCross.Platforms.Android;
using System;
using System.Threading.Tasks;

namespace Solvonix.Droid
{
    public class GoogleAuthService : IGoogleAuthService
    {
        private readonly GoogleSignInOptions _signInOptions;
        private String serverClientId = "YOUR_SERVER_CLIENT_ID.apps.googleusercontent.com";
        public GoogleAuthService()
        {
            // The token requested here is what CreateAccountInfo later copies into
            // GoogleAccountInfo.IdToken.
            _signInOptions = new GoogleSignInOptions.Builder(GoogleSignInOptions.DefaultSignIn)
                  .RequestIdToken(serverClientId)
                  .RequestEmail()
                  .Build();
        }

        public bool IsFromIOS()
        {
            return false;
        }

        public Task SignOutAsync()
        {
            var topActivity = Mvx.IoCProvider.Resolve<IMvxAndroidCurrentTopActivity>().Activity;
            var client = GoogleSignIn.GetClient(topActivity, _signInOptions);
            return client.SignOutAsync();
        }

        public async Task<GoogleAccountInfo> GetLastSignedInUser()
        {
            try
            {
                var topActivity = Mvx.IoCProvider.Resolve<IMvxAndroidCurrentTopActivity>().Activity;
                var client = GoogleSignIn.GetClient(topActivity, _signInOptions);
                // SilentSignInAsync reuses an earlier sign-in without showing any UI. When there
                // is none, the Java task fails, the exception is caught below and
                // default(GoogleAccountInfo) is returned, so callers have to handle that default.
                var account = await client.SilentSignInAsync();
                return CreateAccountInfo(account);
            }
            catch (Java.Lang.Exception ex)
            {
                System.Diagnostics.Debug.WriteLine("No last signin found");
                return default(GoogleAccountInfo);
            }
        }

        public Task<GoogleAccountInfo> SignInAsync()
        {
            // The TaskCompletionSource connects the activity-result callback to a task. The task
            // completes with default on cancel, with the account on success, or fails with the
            // ApiException.
            var tcs = new TaskCompletionSource<GoogleAccountInfo>();
            // The top activity has to be a BaseMvxActivity, because that type's
            // StartActivityWithResultCallback is what delivers the sign-in result back here.
            var topActivity = Mvx.IoCProvider.Resolve<IMvxAndroidCurrentTopActivity>().Activity as BaseMvxActivity;

            var client = GoogleSignIn.GetClient(topActivity, _signInOptions);
            topActivity.StartActivityWithResultCallback(client.SignInIntent, ActivityResultCodes.GOOGLE_SIGNIN_AUTH, (resultCode, data) =>
            {
                if (resultCode == Android.App.Result.Canceled)
                {
                    tcs.TrySetResult(default(GoogleAccountInfo));
                    return;
                }

                var getSignInAccountTask = GoogleSignIn.GetSignedInAccountFromIntent(data);
                try
                {
                    // Passing the ApiException class to GetResult makes a failed sign-in throw as
                    // ApiException, which the catch turns into a faulted task.
                    var account = getSignInAccountTask.GetResult(Java.Lang.Class.FromType(typeof(ApiException))) as GoogleSignInAccount;
                    tcs.TrySetResult(CreateAccountInfo(account));
                }
                catch (ApiException ex)
                {
                    tcs.TrySetException(ex);
                }
            }
            );

            return tcs.Task;
        }

        private GoogleAccountInfo CreateAccountInfo(GoogleSignInAccount account)
        {
            return new GoogleAccountInfo()
            {
                FirstName = account.GivenName,
                LastName = account.FamilyName,
                DisplayName = account.DisplayName,
                Email = account.Email,
                IdToken = account.IdToken
            };
        }
    }
}
