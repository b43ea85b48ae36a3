/*
 * Extends the Acr user-dialogs implementation so that dialogs aimed at the current top activity
 * are skipped while that activity is paused, and plain dialogs are also skipped for a null or
 * destroyed activity. Skipped calls return a no-op disposable, so callers can dispose the result
 * without checking whether anything was shown.
 */
using Acr.UserDialogs;
using AndroidX.AppCompat.App;
using Android.Content;
using MvvmCross;
using System;
using Android.App;
using MvvmCross.Platforms.Android;
using MvvmCross.Platforms.Android.Binding;

namespace Solvonix.Droid
{
    public class ZalsaLorerDialogs : UserDialogsImpl
    {
        public ZalsaLorerDialogs(Func<Activity> getTopActivity) : base(getTopActivity)
        {
        }

        protected override IDisposable ShowDialog<TFragment, TConfig>(AppCompatActivity activity, TConfig config)
        {
            var topMostActivity = Mvx.IoCProvider.Resolve<IMvxAndroidCurrentTopActivity>().Activity;
            if (activity == topMostActivity)
            {
                BaseMvxActivity mvxActivity = topMostActivity as BaseMvxActivity;
                if(mvxActivity != null && mvxActivity.IsPaused)
                {
                    // Nothing is shown here; a paused activity that is not the top one, or is not
                    // a BaseMvxActivity, still reaches the base call.
                    return new DisposableAction(() => { });
                }
            }
            return base.ShowDialog<TFragment, TConfig>(activity, config);
        }

        protected override IDisposable Show(Activity activity, Func<global::Android.App.Dialog> dialogBuilder)
        {
            var topMostActivity = Mvx.IoCProvider.Resolve<IMvxAndroidCurrentTopActivity>().Activity;
            if (activity == topMostActivity)
            {
                BaseMvxActivity mvxActivity = topMostActivity as BaseMvxActivity;
                if(mvxActivity != null && mvxActivity.IsPaused)
                {
                    return new DisposableAction(() => { });
                }
            }

            if (activity == null || IsActivityDestroyedOnJellyBeanAndAboveOrFalse(activity))
            {
                return new DisposableAction(() => { });
            }
            return base.Show(activity, dialogBuilder);
        }

        private static bool IsActivityDestroyedOnJellyBeanAndAboveOrFalse(Activity act)
        {
            // Short-circuits so IsDestroyed is read only on SDK level 18 or higher; below that an
            // activity always counts as not destroyed.
            return (int)global::Android.OS.Build.VERSION.SdkInt >= 18 && act.IsDestroyed;
        }
    }
}
