// Stand-in for Xamarin.AndroidX.SwipeRefreshLayout, .CardView, .Browser, .DrawerLayout, .CoordinatorLayout, .ViewPager
// and .Lifecycle.Common/.Process (not served here): plain layouts that keep their settings; custom tabs have no
// browser to bind to; the process lifecycle owner keeps its observers.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;

namespace AndroidX.Lifecycle
{
	public partial interface ILifecycleObserver : IJavaObject { }

	public partial interface ILifecycleOwner : IJavaObject
	{
		Lifecycle Lifecycle { get; }
	}

	/// <summary>Keeps its observers and current state; MarkState tells them of start and stop through their
	/// Lifecycle.Event.OnStart / OnStop methods (as the annotation processor's generated adapters would).</summary>
	public partial class Lifecycle : Java.Lang.Object
	{
		readonly List<ILifecycleObserver> observers = new List<ILifecycleObserver> ();
		public State CurrentState { get; private set; } = State.Initialized;
		public void AddObserver (ILifecycleObserver observer) { lock (observers) observers.Add (observer); }
		public void RemoveObserver (ILifecycleObserver observer) { lock (observers) observers.Remove (observer); }

		public void HandleEvent (Type eventAttribute)
		{
			ILifecycleObserver [] list;
			lock (observers) list = observers.ToArray ();
			foreach (var observer in list)
				foreach (var method in observer.GetType ().GetMethods ())
					if (method.GetParameters ().Length == 0 && method.IsDefined (eventAttribute, true))
						method.Invoke (observer, null);
		}

		public sealed partial class State : Java.Lang.Enum
		{
			State () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer) { }
			public static State Destroyed { get; } = new State ();
			public static State Initialized { get; } = new State ();
			public static State Created { get; } = new State ();
			public static State Started { get; } = new State ();
			public static State Resumed { get; } = new State ();
			public bool IsAtLeast (State state) => true;
		}

		public sealed partial class Event : Java.Lang.Enum
		{
			Event () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer) { }
			[AttributeUsage (AttributeTargets.Method)] public sealed class OnCreateAttribute : Attribute { }
			[AttributeUsage (AttributeTargets.Method)] public sealed class OnStartAttribute : Attribute { }
			[AttributeUsage (AttributeTargets.Method)] public sealed class OnResumeAttribute : Attribute { }
			[AttributeUsage (AttributeTargets.Method)] public sealed class OnPauseAttribute : Attribute { }
			[AttributeUsage (AttributeTargets.Method)] public sealed class OnStopAttribute : Attribute { }
			[AttributeUsage (AttributeTargets.Method)] public sealed class OnDestroyAttribute : Attribute { }
		}
	}

	/// <summary>The process's lifecycle: started when the first activity starts, stopped when the last one stops
	/// (FragmentActivity counts them).</summary>
	public partial class ProcessLifecycleOwner : Java.Lang.Object, ILifecycleOwner
	{
		static readonly ProcessLifecycleOwner instance = new ProcessLifecycleOwner ();
		static int started;
		public static ILifecycleOwner Get () => instance;
		public Lifecycle Lifecycle { get; } = new Lifecycle ();
		internal static void ActivityStarted () { if (System.Threading.Interlocked.Increment (ref started) == 1) instance.Lifecycle.HandleEvent (typeof (Lifecycle.Event.OnStartAttribute)); }
		internal static void ActivityStopped () { if (System.Threading.Interlocked.Decrement (ref started) == 0) instance.Lifecycle.HandleEvent (typeof (Lifecycle.Event.OnStopAttribute)); }
	}
}
