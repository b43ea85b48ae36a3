/*
 * The launcher splash activity chooses how to start from the intent flags. When the task is
 * brought to the front, it initializes Forms and finishes at once. On a new-task reset launch with
 * no visible fragment, it starts without registering the CheckBox renderer. Otherwise it registers
 * that renderer and starts normally. InitForms sets up Essentials, Forms and the FFImageLoading
 * renderers only while Forms reports it is not initialized.
 */
using System;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using FFImageLoading.Forms.Platform;
using MvvmCross.Platforms.Android.Views;
using Solvonix.Core;
using Xamarin.Forms;

namespace Solvonix.Droid.Views
{
    [Activity(
        MainLauncher = true,
        LaunchMode = LaunchMode.SingleTask,
        ScreenOrientation = ScreenOrientation.Portrait,
        NoHistory = true,
        Theme = "@style/SplashTheme")]
    public class SplashScreenActivity : MvxSplashScreenActivity
    {
        protected override void OnCreate(Bundle bundle)
        {
            // This launch only brings an existing task forward. Forms is set up if needed, and the
            // splash finishes so the existing screens show.
            if (Intent.Flags.HasFlag(ActivityFlags.BroughtToFront))
            {
                base.OnCreate(bundle);
                
                InitForms(bundle);

                Finish();
                return;
            }

            // The third test always passes here, because the brought-to-front case has already
            // returned.
            if (
                Intent.Flags.HasFlag(ActivityFlags.NewTask)
                && Intent.Flags.HasFlag(ActivityFlags.ResetTaskIfNeeded)
                && !Intent.Flags.HasFlag(ActivityFlags.BroughtToFront)
                )
            {
                try
                {
                    // When Presenter.Current is null, currentFrag is null and the next assignment
                    // throws. The empty catch swallows that, so startup falls through to the
                    // normal path.
                    var currentFrag = Presenter.Current?.GetVisibleFragment();
                    if(currentFrag == null)
                    {
                        Presenter.Current.CurrentActivity = null;
                        // When this condition is true it is a HARD restart of the app NOT relaunching from back button
                        // Our app will be null and will be finished by android

                        base.OnCreate(bundle);

                        InitForms(bundle);
                        return;
                    }
                }
                catch (System.Exception)
                {
                }
            }

            base.OnCreate(bundle);
            // Maps the Forms CheckBox to its Android renderer; only the normal start path does
            // this.
            Xamarin.Forms.Internals.Registrar.Registered.Register(typeof(Xamarin.Forms.CheckBox), typeof(Xamarin.Forms.Platform.Android.CheckBoxRenderer));
            InitForms(bundle);
        }

        /// <summary>
        /// Essentials is initialized before Forms, then the FFImageLoading cached-image renderer,
        /// and finally a plain Application is set as current. Any failure is logged when an ILogger
        /// resolves and is otherwise ignored.
        /// </summary>
        public void InitForms(Bundle bundle)
        {
            //Since Xamarin Forms is called for the first time, handle defered startup in base method
            try
            {
                if (!Forms.IsInitialized)
                {

                    Xamarin.Essentials.Platform.Init(this, bundle);
                    Xamarin.Forms.Forms.Init(this, bundle);
                    CachedImageRenderer.Init(true);
                    CachedImageRenderer.InitImageViewHandler();

                    Xamarin.Forms.Application.Current = new Xamarin.Forms.Application(); // forcing creation of xamarin form instance
                }
            }
            catch (Exception ex)
            {
                if (MvvmCross.Mvx.IoCProvider.TryResolve<ILogger>(out ILogger logger) && logger != null)
                {
                    logger.Error(ex);
                }
            }

        }

    }
}
