/*
 * Wraps Google Sign-In for the current activity. It requests an ID token for the configured
 * Android client id plus the user's email, and maps accounts to GoogleAccountInfo. Interactive
 * sign-in starts Google's intent through MainActivity's result-callback helper, and a
 * TaskCompletionSource turns the activity result into a Task. Silent sign-in and sign-out log Java
 * exceptions to the analytics service and fall back to null or a completed task.
 */
using System;
using System.Threading.Tasks;
using Android.Gms.Auth.Api;
using Android.Gms.Auth.Api.SignIn;
using Android.Gms.Common.Apis;
using Solvonix.Core.Entities.Implementations.Configuration;
using Solvonix.Core.Entities.Interfaces.Services;
using Solvonix.Core.Entities.Interfaces.Services.Auth;
using Solvonix.Core.Entities.Models.Auth.Google;
using Debug = System.Diagnostics.Debug;

namespace Solvonix.Droid.Platform.Auth
{
    public class GoogleSignInService : IGoogleSignInService
    {
        /// <summary>
        /// Request code that pairs the sign-in activity result with its callback in MainActivity.
        /// </summary>
        const int GoogleSignInAuth = 2;
        readonly GoogleSignInOptions _signInOptions;
        readonly IAnalyticsService _analyticsService;

        public GoogleSignInService(IAnalyticsService analyticsService)
        {
            _analyticsService = analyticsService;
            _signInOptions = new GoogleSignInOptions.Builder(GoogleSignInOptions.DefaultSignIn)
                .RequestIdToken(AppSettings.AndroidGoogleSignInClientId)
                .RequestEmail()
                .Build();
        }

        /// <summary>
        /// The catch covers only exceptions thrown while creating the client or starting sign-out.
        /// A failure inside the returned task reaches whoever awaits it.
        /// </summary>
        public Task SignOutAsync()
        {
            try
            {
                var client = GoogleSignIn.GetClient(Xamarin.Essentials.Platform.CurrentActivity, _signInOptions);
                return client.SignOutAsync();
            }
            catch (Java.Lang.Exception ex)
            {
                _analyticsService.LogException(ex);
            }
            return Task.CompletedTask;
        }

        public async Task<GoogleAccountInfo> GetLastSignedInUserAsync()
        {
            try
            {
                var client = GoogleSignIn.GetClient(Xamarin.Essentials.Platform.CurrentActivity, _signInOptions);
                // Because the silent sign-in is awaited inside the try, its Java exceptions are
                // logged and turned into a null result.
                return CreateAccountInfo(await client.SilentSignInAsync());
            }
            catch (Java.Lang.Exception ex)
            {
                _analyticsService.LogException(ex);
            }
            return null;
        }

        public Task<GoogleAccountInfo> SignInAsync()
        {
            var tcs = new TaskCompletionSource<GoogleAccountInfo>();

            // The cast yields null when the current activity is missing or is not MainActivity.
            // The method then returns a null account instead of throwing.
            var activity = Xamarin.Essentials.Platform.CurrentActivity as MainActivity;
            var client = GoogleSignIn.GetClient(activity, _signInOptions);

            if (activity == null)
            {
                return Task.FromResult((GoogleAccountInfo)null);
            }

            activity.StartActivityWithResultCallback(client.SignInIntent, GoogleSignInAuth, (resultCode, data) =>
            {
                // A user cancel completes the task with null rather than with an exception.
                if (resultCode == Android.App.Result.Canceled)
                {
                    tcs.TrySetResult(null);
                    return;
                }

                var task = GoogleSignIn.GetSignedInAccountFromIntent(data);
                try
                {
                    // Passing ApiException's class makes GetResult throw that exception on
                    // failure, which then faults the returned task.
                    var account = task.GetResult(Java.Lang.Class.FromType(typeof(ApiException))) as GoogleSignInAccount;
                    tcs.TrySetResult(CreateAccountInfo(account));
                }
                catch (ApiException ex)
                {
                    tcs.TrySetException(ex);
                }
            });

            return tcs.Task;
        }

        /// <summary>
        /// Copies the name, email and ID token fields straight from the Google account.
        /// </summary>
        GoogleAccountInfo CreateAccountInfo(GoogleSignInAccount account) =>
            new GoogleAccountInfo
            {
                FirstName = account.GivenName,
                LastName = account.FamilyName,
                DisplayName = account.DisplayName,
                Email = account.Email,
                IdToken = account.IdToken
            };
    }
}
