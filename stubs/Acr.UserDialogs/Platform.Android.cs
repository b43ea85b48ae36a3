// Stand-in for Acr.UserDialogs' Android implementation (not served): the dialogs of UserDialogs, with the hooks through
// which an Android build shows a dialog on the top activity; nothing is drawn on the host.
using System;
using Android.App;
using AndroidX.AppCompat.App;

namespace Acr.UserDialogs
{
    public class UserDialogsImpl : UserDialogs
    {
        public UserDialogsImpl(Func<Activity> getTopActivity)
        {
            TopActivityFunc = getTopActivity;
        }

        protected Func<Activity> TopActivityFunc { get; }

        protected virtual IDisposable ShowDialog<TFragment, TConfig>(AppCompatActivity activity, TConfig config)
            where TFragment : AbstractAppCompatDialogFragment<TConfig>
            where TConfig : class, new()
        {
            var fragment = (TFragment)Activator.CreateInstance(typeof(TFragment));
            fragment.Config = config;
            fragment.Show(activity.SupportFragmentManager, typeof(TFragment).Name);
            return new DisposableAction(fragment.Dismiss);
        }

        protected virtual IDisposable Show(Activity activity, Func<Dialog> dialogBuilder)
        {
            var dialog = dialogBuilder();
            dialog.Show();
            return new DisposableAction(dialog.Dismiss);
        }
    }

    public partial class UserDialogs
    {
        /// <summary>The Android start-up call: dialogs are shown over the given activity.</summary>
        public static void Init(Activity activity) => Instance = new UserDialogsImpl(() => activity);

        public static void Init(Func<Activity> topActivityFactory) => Instance = new UserDialogsImpl(topActivityFactory);
    }

    public abstract class AbstractAppCompatDialogFragment<T> : AppCompatDialogFragment where T : class
    {
        public T Config { get; set; }
    }

    public class DisposableAction : IDisposable
    {
        private readonly Action _action;
        public DisposableAction(Action action) { _action = action; }
        public void Dispose() => _action?.Invoke();
    }
}
