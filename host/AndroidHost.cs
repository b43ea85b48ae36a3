// The start: Android is not on these machines, so this does Android's part and no more. It creates the
// application and calls OnCreate, starts the launcher activity, creates each activity the app starts and runs
// its lifecycle, and reports each view model the app shows (an activity's or fragment's view model).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Android.App;
using Android.Content;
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
            Context.ActivityStarted += (context, intent) =>
            {
                var type = intent.Component?.ManagedType;
                if (type != null)
                    Post(() =>
                    {
                        var activity = (Activity)Activator.CreateInstance(type);
                        activity.Intent = intent;
                        activity.PerformCreate(null);
                        activity.PerformStart();
                        activity.PerformResume();
                    });
            };
            Activity.Finished += activity => Post(() =>
            {
                activity.PerformPause();
                activity.PerformStop();
                activity.PerformDestroy();
            });

            new Solvonix.Droid.MainApplication(IntPtr.Zero, JniHandleOwnership.DoNotTransfer).OnCreate();

            var splash = new Solvonix.Droid.Views.SplashScreenActivity
            {
                Intent = new Intent(Intent.ActionMain).AddCategory(Intent.CategoryLauncher)
            };
            Post(() =>
            {
                splash.PerformCreate(null);
                splash.PerformStart();
                splash.PerformResume();
            });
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
            var started = DateTime.UtcNow;
            var lastChange = started;
            bool Within(TimeSpan span, DateTime since) => span == Timeout.InfiniteTimeSpan || DateTime.UtcNow - since < span;
            while (!stop.IsCancellationRequested && Within(limit ?? TimeSpan.FromSeconds(60), started) && Within(quiet ?? TimeSpan.FromSeconds(2), lastChange))
            {
                Action next = null;
                lock (_lifecycle) if (_lifecycle.Count > 0) next = _lifecycle.Dequeue();
                if (next != null)
                {
                    try { next(); }
                    catch (Exception e) { _print("error: " + e); }
                    lastChange = DateTime.UtcNow;
                }
                if (ReportShown())
                    lastChange = DateTime.UtcNow;
                if (next == null)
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
            foreach (var viewModel in views.OfType<IMvxView>().Select(v => v.ViewModel).Where(vm => vm != null))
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
