/*
 * Receives Firebase Cloud Messaging callbacks and forwards both new tokens and incoming messages
 * to the Airship integration. A non-empty token is also saved to the app settings and registered
 * with the app's push backend on the UI thread.
 */
using Android.App;
using Firebase.Messaging;
using MvvmCross;
using Solvonix.Core;
using ElnoNix.Push.Fcm;

namespace Solvonix.Droid
{
  [Service(Name = "com.solvonix.mobile.SolvonixFirebaseMessagingService"), IntentFilter(new[] { "com.google.firebase.MESSAGING_EVENT" })]
  [IntentFilter(new[] { "com.google.firebase.INSTANCE_ID_EVENT" })]
  public class SolvonixFirebaseMessagingService : FirebaseMessagingService
  {
    public override void OnNewToken(string token)
    {
      // Airship is told about every new token, including an empty one, before the app-side
      // handling.
      AirshipFirebaseIntegration.ProcessNewToken(ApplicationContext);

      if (!string.IsNullOrEmpty(token))
      {
        try
        {
          ThreadExtensions.InvokeOnUIThread(this, () =>
          {
            // The token is saved once ICachedSettingsService is registered, which covers launches
            // where the IoC setup is not finished yet.
            Mvx.IoCProvider.CallbackWhenRegistered<ICachedSettingsService>(() => Core.Settings.PushNotificationToken = token);
            PushNotificationService.SolvonixTokenRegistration(token, "android");
          });
        }
        catch (System.Exception e)
        {
          // suppress error if the Mvx has not been establised yet (e.g. when not launched from the app and instead from background notifications).
          if (Mvx.IoCProvider != null)
          {
            // TryResolve avoids a second exception when no logger has been registered.
            Mvx.IoCProvider.TryResolve(out ILogger logger);
            logger?.Error(e);
          }
        }
      }
    }

    public override void OnMessageReceived(RemoteMessage message)
    {
      if (message != null)
      {
        AirshipFirebaseIntegration.ProcessMessageSync(ApplicationContext, message);
      }
    }
  }
}
