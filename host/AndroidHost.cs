// The start: Android is not on these machines, so this does Android's part and no more. It creates the
// application and calls OnCreate, starts the launcher activity, creates each activity the app starts and runs
// its lifecycle, and reports each view model the app shows (an activity's or fragment's view model).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Runtime;
using AndroidX.Fragment.App;
using MvvmCross;
using MvvmCross.Platforms.Android;
using MvvmCross.ViewModels;
using MvvmCross.Views;

namespace Solvonix.Host
{
    public class AndroidHost
    {
        private readonly Queue<Action> _lifecycle = new Queue<Action>();
        private readonly List<IMvxViewModel> _shown = new List<IMvxViewModel>();
        private readonly List<Activity> _started = new List<Activity>();
        private readonly Action<string> _print;

        public AndroidHost(Action<string> print)
        {
            _print = print;
        }

        /// <summary>The view models shown so far, in the order they appeared.</summary>
        public IReadOnlyList<IMvxViewModel> Shown { get { lock (_shown) return _shown.ToList(); } }

        /// <summary>The last shown view model of the given type.</summary>
        public T Find<T>() where T : class, IMvxViewModel => Shown.OfType<T>().LastOrDefault();

        public void Start()
        {
            // The thread running the lifecycle queue is the app's main thread: work posted to it waits for the queue.
            Android.OS.Looper.HostQueue = Post;
            Context.ActivityStarted += (context, intent) =>
            {
                var type = intent.Component?.ManagedType;
                if (type != null)
                    Post(() =>
                    {
                        // As Android, a running single-task activity comes back to the front (those above it finish)
                        // and gets the intent as a new one.
                        var running = type.GetCustomAttribute<ActivityAttribute>()?.LaunchMode == LaunchMode.SingleTask
                            ? _started.LastOrDefault(a => a.GetType() == type && !a.IsFinishing) : null;
                        if (running != null)
                        {
                            _started.SkipWhile(a => a != running).Skip(1).ToList().ForEach(a => a.Finish());
                            // As Android, the activity in front is paused for its new intent.
                            if (_started.LastOrDefault() == running)
                                running.PerformPause();
                            running.PerformNewIntent(intent);
                            running.PerformResume();
                            return;
                        }
                        var activity = (Activity)Activator.CreateInstance(type);
                        activity.Intent = intent;
                        Started(activity);
                    });
            };
            // As Android, the options menu is built once the work at hand is done.
            Activity.OptionsMenuInvalidated += activity => Post(() =>
            {
                if (!activity.IsFinishing && !activity.IsDestroyed)
                    activity.PerformCreateOptionsMenu();
            });
            // As Android, the activity beneath the finishing one comes back to the front (it was paused, not stopped, so it
            // only resumes; that is where the head makes it the presenter's current activity again).
            Activity.Finished += activity => Post(() =>
            {
                activity.PerformPause();
                var wasTop = _started.LastOrDefault() == activity;
                _started.Remove(activity);
                if (wasTop)
                    _started.LastOrDefault(a => !a.IsFinishing)?.PerformResume();
                activity.PerformStop();
                activity.PerformDestroy();
            });

            new Solvonix.Droid.MainApplication(IntPtr.Zero, JniHandleOwnership.DoNotTransfer).OnCreate();

            var splash = new Solvonix.Droid.Views.SplashScreenActivity
            {
                Intent = new Intent(Intent.ActionMain).AddCategory(Intent.CategoryLauncher)
            };
            Post(() => Started(splash));
        }

        private void Started(Activity activity)
        {
            // As Android, the activity beneath is paused when another starts over it.
            _started.LastOrDefault(a => !a.IsFinishing)?.PerformPause();
            _started.Add(activity);
            activity.PerformCreate(null);
            activity.PerformStart();
            activity.PerformResume();
        }

        private void Post(Action action)
        {
            lock (_lifecycle) _lifecycle.Enqueue(action);
        }

        /// <summary>
        /// Runs the queued lifecycle calls and reports what is shown, until nothing has changed for
        /// <paramref name="quiet"/> (or <paramref name="limit"/> has passed, or <paramref name="stop"/> is cancelled).
        /// </summary>
        public void RunUntilIdle(TimeSpan? quiet = null, TimeSpan? limit = null, CancellationToken stop = default)
        {
            // While this runs, this thread is Android's main thread: UI work from other threads is queued to it.
            Android.OS.Looper.HostThread = Thread.CurrentThread;
            try { RunQueue(quiet, limit, stop); }
            finally { Android.OS.Looper.HostThread = null; }
            // What was queued meanwhile runs now, on the caller's thread, as all UI work does until the next run.
            while (RunNext() || ReportShown()) { }
        }

        private bool RunNext()
        {
            Action next = null;
            lock (_lifecycle) if (_lifecycle.Count > 0) next = _lifecycle.Dequeue();
            if (next == null)
                return false;
            try { next(); }
            catch (Exception e) { _print("error: " + e); }
            return true;
        }

        private void RunQueue(TimeSpan? quiet, TimeSpan? limit, CancellationToken stop)
        {
            var started = DateTime.UtcNow;
            var lastChange = started;
            bool Within(TimeSpan span, DateTime since) => span == Timeout.InfiniteTimeSpan || DateTime.UtcNow - since < span;
            while (!stop.IsCancellationRequested && Within(limit ?? TimeSpan.FromSeconds(60), started) && Within(quiet ?? TimeSpan.FromSeconds(2), lastChange))
            {
                var ran = RunNext();
                if (ran || ReportShown())
                    lastChange = DateTime.UtcNow;
                if (!ran)
                    Thread.Sleep(20);
            }
        }

        private bool ReportShown()
        {
            if (!Mvx.IoCProvider.TryResolve(out IMvxAndroidCurrentTopActivity top) || top.Activity == null)
                return false;
            var views = new List<object> { top.Activity };
            if (top.Activity is FragmentActivity activity)
                AddFragments(activity.SupportFragmentManager, views);

            var changed = false;
            // A fragment whose screen is a Forms page shows the page's view model too.
            var xfViewModels = views.OfType<Solvonix.Droid.BaseFragment>().Select(f => (IMvxViewModel)f.XFViewModel);
            foreach (var viewModel in views.OfType<IMvxView>().Select(v => v.ViewModel).Concat(xfViewModels).Where(vm => vm != null))
                lock (_shown)
                    if (!_shown.Contains(viewModel))
                    {
                        _shown.Add(viewModel);
                        _print("shown: " + viewModel.GetType().Name);
                        changed = true;
                    }
            return changed;
        }

        private static void AddFragments(FragmentManager manager, List<object> views)
        {
            foreach (var fragment in manager.Fragments)
            {
                views.Add(fragment);
                AddFragments(fragment.ChildFragmentManager, views);
            }
        }
    }
}
