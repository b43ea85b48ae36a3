// Stand-in for Mono.Android (Android.OS, not served here): bundles keep their values; Build answers a fixed
// description of the stand-in device (API 29); handlers run posted work at once on the caller's thread.
using System;
using System.Collections.Generic;
using Android.Runtime;

namespace Android.OS
{
	public sealed partial class Bundle : Java.Lang.Object, IParcelable
	{
		readonly Dictionary<string, object?> values = new Dictionary<string, object?> ();

		public Bundle () { }
		public Bundle (Bundle? b) { if (b != null) PutAll (b); }

		public ICollection<string> KeySet () => values.Keys;
		public bool ContainsKey (string? key) => key != null && values.ContainsKey (key);
		public bool IsEmpty => values.Count == 0;
		public int Size () => values.Count;
		public void Remove (string? key) { if (key != null) values.Remove (key); }
		public void Clear () => values.Clear ();
		public void PutAll (Bundle bundle) { foreach (var kv in bundle.values) values [kv.Key] = kv.Value; }
		public Java.Lang.Object? Get (string? key) => key != null && values.TryGetValue (key, out var v) ? v as Java.Lang.Object ?? (v == null ? null : new Java.Lang.String (v.ToString ())) : null;

		T Read<T> (string? key, T defaultValue) => key != null && values.TryGetValue (key, out var v) && v is T t ? t : defaultValue;

		public void PutString (string? key, string? value) { if (key != null) values [key] = value; }
		public void PutStringArray (string? key, string []? value) { if (key != null) values [key] = value; }
		public void PutBoolean (string? key, bool value) { if (key != null) values [key] = value; }
		public void PutInt (string? key, int value) { if (key != null) values [key] = value; }
		public void PutLong (string? key, long value) { if (key != null) values [key] = value; }
		public void PutDouble (string? key, double value) { if (key != null) values [key] = value; }
		public void PutFloat (string? key, float value) { if (key != null) values [key] = value; }
		public float GetFloat (string? key) => Read (key, 0f);
		public float GetFloat (string? key, float defaultValue) => Read (key, defaultValue);
		public void PutBundle (string? key, Bundle? value) { if (key != null) values [key] = value; }
		public void PutParcelable (string? key, IParcelable? value) { if (key != null) values [key] = value; }
		public string? GetString (string? key) => Read<string?> (key, null);
		public string? GetString (string? key, string? defaultValue) => Read (key, defaultValue);
		public string []? GetStringArray (string? key) => Read<string []?> (key, null);
		public bool GetBoolean (string? key) => Read (key, false);
		public bool GetBoolean (string? key, bool defaultValue) => Read (key, defaultValue);
		public int GetInt (string? key) => Read (key, 0);
		public int GetInt (string? key, int defaultValue) => Read (key, defaultValue);
		public long GetLong (string? key) => Read (key, 0L);
		public long GetLong (string? key, long defaultValue) => Read (key, defaultValue);
		public double GetDouble (string? key) => Read (key, 0d);
		public Bundle? GetBundle (string? key) => Read<Bundle?> (key, null);
		public Java.Lang.Object? GetParcelable (string? key) => Read<IParcelable?> (key, null) as Java.Lang.Object;
	}

	public partial interface IParcelable : IJavaObject { }

	public partial class Parcel : Java.Lang.Object { }

	public enum BuildVersionCodes { Lollipop = 21, LollipopMr1 = 22, M = 23, N = 24, NMr1 = 25, O = 26, OMr1 = 27, P = 28, Q = 29, R = 30 }

	public static partial class Build
	{
		public static string Brand => "standin";
		public static string Device => "standin";
		public static string Fingerprint => "standin/standin/standin:10/standin/0:user/release-keys";
		public static string Manufacturer => "Stand-in";
		public static string Model => "Stand-in device";
		public static string Product => "standin";

		public static partial class VERSION
		{
			public static BuildVersionCodes SdkInt => BuildVersionCodes.Q;
			public static string Release => "10";
		}
	}

	public partial class Looper : Java.Lang.Object
	{
		static readonly Looper main = new Looper ();
		public static Looper MainLooper => main;
		public static Looper? MyLooper () => main;

		/// <summary>Stand-in hook: the host's thread while it runs the main looper's work (else none), and how work is queued to it.</summary>
		public static System.Threading.Thread? HostThread { get; set; }
		public static Action<Action>? HostQueue { get; set; }

		public bool IsCurrentThread => HostThread == null || HostThread == System.Threading.Thread.CurrentThread;
	}

	/// <summary>Posted work goes to the host's main thread while the host runs one; else it runs at once on the caller's thread (delayed work after its delay).</summary>
	public partial class Handler : Java.Lang.Object
	{
		public Handler () { }
		public Handler (Looper looper) { }
		public bool Post (Action action) { if (Looper.HostThread != null && Looper.HostQueue != null) Looper.HostQueue (action); else action (); return true; }
		/// <summary>
		/// Runs at once on the caller's thread even while the host runs the main looper, unlike
		/// Post(Action) here and unlike Android, which queues it.
		/// </summary>
		public bool Post (Java.Lang.IRunnable r) { r.Run (); return true; }
		public bool PostDelayed (Action action, long delayMillis) { System.Threading.Tasks.Task.Delay ((int) delayMillis).ContinueWith (_ => Post (action)); return true; }
		public bool PostDelayed (Java.Lang.IRunnable r, long delayMillis) => PostDelayed (r.Run, delayMillis);
		/// <summary>
		/// Does nothing in this stub, so delayed work already posted still runs; Android removes
		/// pending callbacks.
		/// </summary>
		public void RemoveCallbacks (Java.Lang.IRunnable r) { }
		public void RemoveCallbacksAndMessages (Java.Lang.Object? token) { }
		/// <summary>
		/// Handles the message at once on the caller's thread, where Android queues it on the
		/// handler's looper.
		/// </summary>
		public bool SendMessage (Message msg) { HandleMessage (msg); return true; }
		public virtual void HandleMessage (Message msg) { }
	}

	public sealed partial class Message : Java.Lang.Object
	{
		public int What { get; set; }
		public Java.Lang.Object? Obj { get; set; }
		public Bundle Data { get; set; } = new Bundle ();
		public Handler? Target { get; set; }
		public void SendToTarget () => Target?.SendMessage (this);
	}

	/// <summary>The host process: killing it ends the program, as on a device.</summary>
	public partial class Process : Java.Lang.Object
	{
		public static int MyPid () => System.Environment.ProcessId;
		public static void KillProcess (int pid) { if (pid == MyPid ()) System.Environment.Exit (0); }
	}

	public static partial class StrictMode
	{
		public static void SetThreadPolicy (ThreadPolicy policy) { }
		public static void SetVmPolicy (VmPolicy policy) { }

		public sealed partial class ThreadPolicy : Java.Lang.Object
		{
			public sealed partial class Builder : Java.Lang.Object
			{
				public Builder PermitAll () => this;
				public ThreadPolicy Build () => new ThreadPolicy ();
			}
		}

		public sealed partial class VmPolicy : Java.Lang.Object
		{
			public sealed partial class Builder : Java.Lang.Object
			{
				public VmPolicy Build () => new VmPolicy ();
			}
		}
	}

	public partial class Environment : Java.Lang.Object
	{
		public static string DirectoryPictures => "Pictures";
		public static string DirectoryDownloads => "Download";
		public static Java.IO.File ExternalStorageDirectory => new Java.IO.File (System.IO.Path.Combine (Android.Content.Context.DataRoot, "external"));
		public static Java.IO.File GetExternalStoragePublicDirectory (string type) => new Java.IO.File (System.IO.Path.Combine (ExternalStorageDirectory.AbsolutePath, type));
	}

	public abstract partial class CountDownTimer : Java.Lang.Object
	{
		protected CountDownTimer (long millisInFuture, long countDownInterval) { }
		public abstract void OnFinish ();
		public abstract void OnTick (long millisUntilFinished);
		/// <summary>
		/// Does nothing in this stub, so OnTick and OnFinish are never called, unlike Android,
		/// which calls them on schedule.
		/// </summary>
		public CountDownTimer Start () => this;
		public void Cancel () { }
	}
}
