// Stand-in for Mono.Android (Android.Content, not served here): what the Android head calls on contexts, intents
// and preferences. A context answers its services with plain peers; StartActivity hands the intent to the host
// (ActivityStarted), which creates the activity the intent names. Shared preferences keep their values in memory.
using System;
using System.Collections.Generic;
using Android.Runtime;

namespace Android.Content
{
	public partial class Context
	{
		public const string InputMethodService = "input_method";
		public const string AccessibilityService = "accessibility";
		public const string ClipboardService = "clipboard";
		public const string LayoutInflaterService = "layout_inflater";
		public const string NotificationService = "notification";
		public const string LocationService = "location";
		public const string ConnectivityService = "connectivity";
		public const string TelephonyService = "phone";
		public const string WindowService = "window";
		public const string VibratorService = "vibrator";

		/// <summary>Stand-in hook: raised for each StartActivity, so the host can create the activity the intent names.</summary>
		public static event Action<Context, Intent>? ActivityStarted;

		static readonly Dictionary<string, ISharedPreferences> preferences = new Dictionary<string, ISharedPreferences> ();
		Res.Resources? resources;
		PM.PackageManager? packageManager;

		public virtual Context? ApplicationContext => Android.App.Application.Context ?? this;
		public virtual Res.Resources Resources => resources ??= new Res.Resources (this);
		public virtual PM.PackageManager PackageManager => packageManager ??= new PM.PackageManager ();
		public virtual string PackageName => "com.solvonix.mobile";
		public virtual ContentResolver ContentResolver => new ContentResolver ();
		public virtual Res.AssetManager Assets => new Res.AssetManager ();
		public virtual Res.Resources.Theme Theme => new Res.Resources.Theme ();
		public virtual PM.ApplicationInfo ApplicationInfo => new PM.ApplicationInfo ();
		/// <summary>Stand-in: the device's storage, a folder under $SOLVONIX_DATA_DIR, else under &lt;temp&gt;/solvonix.</summary>
		internal static string DataRoot => System.Environment.GetEnvironmentVariable ("SOLVONIX_DATA_DIR") is string d && d.Length > 0
			? d : System.IO.Path.Combine (System.IO.Path.GetTempPath (), "solvonix");
		public virtual Java.IO.File FilesDir => new Java.IO.File (System.IO.Path.Combine (DataRoot, "files"));
		public virtual Java.IO.File CacheDir => new Java.IO.File (System.IO.Path.Combine (DataRoot, "cache"));
		public virtual Java.IO.File? GetExternalFilesDir (string? type) => new Java.IO.File (System.IO.Path.Combine (DataRoot, "external", type ?? ""));

		public string GetString (int resId) => Resources.GetString (resId);
		public Java.Lang.ICharSequence GetTextFormatted (int resId) => Resources.GetText (resId);
		public Android.Graphics.Drawables.Drawable? GetDrawable (int id) => Resources.GetDrawable (id);
		/// <summary>
		/// The format arguments are ignored and the raw string comes back, while Android formats
		/// them in.
		/// </summary>
		public string GetString (int resId, params Java.Lang.Object [] formatArgs) => Resources.GetString (resId);

		/// <summary>The host's system services, one plain peer per name.</summary>
		public virtual Java.Lang.Object? GetSystemService (string name) => name switch {
			InputMethodService => new Android.Views.InputMethods.InputMethodManager (),
			AccessibilityService => new Android.Views.Accessibility.AccessibilityManager (),
			ClipboardService => new ClipboardManager (),
			LayoutInflaterService => new Android.Views.LayoutInflater (this),
			NotificationService => new Android.App.NotificationManager (),
			WindowService => new Android.Views.WindowManagerImpl (),
			TelephonyService => new Android.Telephony.TelephonyManager (),
			_ => null,
		};

		/// <summary>
		/// With no handler this does nothing, while Android throws ActivityNotFoundException when
		/// nothing handles the intent.
		/// </summary>
		public virtual void StartActivity (Intent intent) => ActivityStarted?.Invoke (this, intent);
		public virtual void StartActivity (Intent intent, Android.OS.Bundle? options) => StartActivity (intent);
		public virtual ComponentName? StartService (Intent service) => service.Component;
		public virtual void SendBroadcast (Intent intent) { }
		public virtual Intent? RegisterReceiver (BroadcastReceiver? receiver, IntentFilter filter) => null;
		public virtual void UnregisterReceiver (BroadcastReceiver receiver) { }

		public virtual ISharedPreferences GetSharedPreferences (string name, FileCreationMode mode)
		{
			// Values live only in memory and are lost with the process, while Android writes them
			// to a file.
			lock (preferences) {
				if (!preferences.TryGetValue (name, out var prefs))
					preferences [name] = prefs = new SharedPreferences ();
				return prefs;
			}
		}

		/// <summary>
		/// Every permission counts as granted here, where Android returns Denied for any the user
		/// has not granted.
		/// </summary>
		public virtual PM.Permission CheckSelfPermission (string permission) => PM.Permission.Granted;

		public Res.TypedArray ObtainStyledAttributes (Android.Util.IAttributeSet? set, int [] attrs) => new Res.TypedArray ();
		public Res.TypedArray ObtainStyledAttributes (Android.Util.IAttributeSet? set, int [] attrs, int defStyleAttr, int defStyleRes) => new Res.TypedArray ();

		public virtual System.IO.Stream OpenFileInput (string name) => System.IO.File.OpenRead (System.IO.Path.Combine (FilesDir.AbsolutePath, name));
		public virtual System.IO.Stream OpenFileOutput (string name, FileCreationMode mode)
		{
			System.IO.Directory.CreateDirectory (FilesDir.AbsolutePath);
			return System.IO.File.Create (System.IO.Path.Combine (FilesDir.AbsolutePath, name));
		}
	}

	public partial class ContextWrapper
	{
		public ContextWrapper (Context? @base) { BaseContext = @base; }
		public virtual Context? BaseContext { get; }
	}

	public enum FileCreationMode { Private = 0, Append = 32768 }

	[Flags]
	public enum ActivityFlags { NoHistory = 0x40000000, NewTask = 0x10000000, ClearTop = 0x04000000, SingleTop = 0x20000000, BroughtToFront = 0x00400000, ResetTaskIfNeeded = 0x00200000, ClearTask = 0x00008000, GrantReadUriPermission = 1 }

	public partial class Intent : Android.OS.IParcelable
	{
		public const string ActionMain = "android.intent.action.MAIN";
		public const string ActionView = "android.intent.action.VIEW";
		public const string ActionDial = "android.intent.action.DIAL";
		public const string ActionSend = "android.intent.action.SEND";
		public const string ActionPick = "android.intent.action.PICK";
		public const string ActionOpenDocument = "android.intent.action.OPEN_DOCUMENT";
		public const string CategoryDefault = "android.intent.category.DEFAULT";
		public const string CategoryBrowsable = "android.intent.category.BROWSABLE";
		public const string CategoryHome = "android.intent.category.HOME";
		public const string CategoryOpenable = "android.intent.category.OPENABLE";
		public const string CategoryLauncher = "android.intent.category.LAUNCHER";
		public const string ExtraText = "android.intent.extra.TEXT";
		public const string ExtraSubject = "android.intent.extra.SUBJECT";
		public const string ExtraEmail = "android.intent.extra.EMAIL";
		public const string ExtraCc = "android.intent.extra.CC";

		readonly HashSet<string> categories = new HashSet<string> ();
		// Set by Activity.StartActivityForResult: who gets the result of the activity this intent starts.
		internal Android.App.Activity? resultTo;
		internal int requestCode;

		public Intent () { }
		public Intent (string? action) { Action = action; }
		public Intent (string? action, Android.Net.Uri? uri) { Action = action; Data = uri; }
		public Intent (Context packageContext, Type type) { Component = new ComponentName (packageContext, type); }
		/// <summary>
		/// Type and categories are not copied here, unlike Android's copy constructor.
		/// </summary>
		public Intent (Intent o) { Action = o.Action; Data = o.Data; Component = o.Component; Flags = o.Flags; Extras = o.Extras == null ? null : new Android.OS.Bundle (o.Extras); }

		public string? Action { get; set; }
		public Android.Net.Uri? Data { get; set; }
		public string? DataString => Data?.ToString ();
		public string? Type { get; set; }
		public ActivityFlags Flags { get; set; }
		public ComponentName? Component { get; set; }
		public Android.OS.Bundle? Extras { get; private set; }
		public ICollection<string> Categories => categories;

		Android.OS.Bundle Bundle => Extras ??= new Android.OS.Bundle ();

		public Intent AddFlags (ActivityFlags flags) { Flags |= flags; return this; }
		public Intent SetFlags (ActivityFlags flags) { Flags = flags; return this; }
		public Intent AddCategory (string category) { categories.Add (category); return this; }
		public Intent SetAction (string? action) { Action = action; return this; }
		/// <summary>
		/// Android's SetData clears the type and its SetType clears the data, but here each setter
		/// keeps the other value.
		/// </summary>
		public Intent SetData (Android.Net.Uri? data) { Data = data; return this; }
		public Intent SetType (string? type) { Type = type; return this; }
		public Intent SetDataAndType (Android.Net.Uri? data, string? type) { Data = data; Type = type; return this; }
		/// <summary>
		/// Both ignore their arguments here, while Android sets the target package or component.
		/// </summary>
		public Intent SetPackage (string? packageName) => this;
		public Intent SetClassName (Context packageContext, string className) => this;
		public Intent PutExtra (string name, string? value) { Bundle.PutString (name, value); return this; }
		public Intent PutExtra (string name, string []? value) { Bundle.PutStringArray (name, value); return this; }
		public Intent PutExtra (string name, bool value) { Bundle.PutBoolean (name, value); return this; }
		public Intent PutExtra (string name, int value) { Bundle.PutInt (name, value); return this; }
		public Intent PutExtra (string name, long value) { Bundle.PutLong (name, value); return this; }
		public Intent PutExtra (string name, Android.OS.IParcelable? value) { Bundle.PutParcelable (name, value); return this; }
		public Intent PutExtra (string name, Android.OS.Bundle? value) { Bundle.PutBundle (name, value); return this; }
		public Intent PutExtras (Android.OS.Bundle extras) { Bundle.PutAll (extras); return this; }
		public bool HasExtra (string name) => Extras?.ContainsKey (name) ?? false;
		public string? GetStringExtra (string name) => Extras?.GetString (name);
		public bool GetBooleanExtra (string name, bool defaultValue) => Extras?.GetBoolean (name, defaultValue) ?? defaultValue;
		public int GetIntExtra (string name, int defaultValue) => Extras?.GetInt (name, defaultValue) ?? defaultValue;
		public Android.OS.Bundle? GetBundleExtra (string name) => Extras?.GetBundle (name);
		public Java.Lang.Object? GetParcelableExtra (string name) => Extras?.GetParcelable (name);
		public void RemoveExtra (string name) => Extras?.Remove (name);
		public ComponentName? ResolveActivity (PM.PackageManager pm) => Component;

		/// <summary>
		/// The title is dropped here, while Android passes it on as the chooser's title extra.
		/// </summary>
		public static Intent CreateChooser (Intent target, string? title) => new Intent ("android.intent.action.CHOOSER").PutExtra ("android.intent.extra.INTENT", (Android.OS.IParcelable) target);
		public static Intent CreateChooser (Intent target, Java.Lang.ICharSequence? title) => CreateChooser (target, title?.ToString ());
	}

	/// <summary>The class an intent names (the managed type of the activity or service it starts).</summary>
	public partial class ComponentName : Java.Lang.Object
	{
		public ComponentName (Context pkg, Type cls) { PackageName = pkg.PackageName; ManagedType = cls; ClassName = cls.FullName!; }
		public ComponentName (string pkg, string cls) { PackageName = pkg; ClassName = cls; }
		public string PackageName { get; }
		public string ClassName { get; }
		public Type? ManagedType { get; }
	}

	public partial class IntentFilter : Java.Lang.Object
	{
		public IntentFilter () { }
		public IntentFilter (string action) { AddAction (action); }
		public List<string> Actions { get; } = new List<string> ();
		public void AddAction (string action) => Actions.Add (action);
	}

	public partial class ContentResolver : Java.Lang.Object
	{
		public System.IO.Stream? OpenInputStream (Android.Net.Uri uri) => System.IO.File.Exists (uri.Path) ? System.IO.File.OpenRead (uri.Path!) : null;
		public System.IO.Stream? OpenOutputStream (Android.Net.Uri uri) => uri.Path == null ? null : System.IO.File.Create (uri.Path);
		public string? GetType (Android.Net.Uri uri) => null;
		public Android.Database.ICursor? Query (Android.Net.Uri uri, string []? projection, string? selection, string []? selectionArgs, string? sortOrder) => new Android.Database.EmptyCursor (projection);
	}

	public abstract partial class ContentProvider : Java.Lang.Object { }

	public partial class ClipboardManager : Java.Lang.Object
	{
		public ClipData? PrimaryClip { get; set; }
	}

	public partial class ClipData : Java.Lang.Object
	{
		ClipData (string? label, string? text) { Label = label; Text = text; }
		public string? Label { get; }
		public string? Text { get; }
		public static ClipData NewPlainText (string? label, string? text) => new ClipData (label, text);
	}

	public interface IDialogInterface : IJavaObject
	{
		void Cancel ();
		void Dismiss ();
	}

	public interface IDialogInterfaceOnClickListener : IJavaObject
	{
		void OnClick (IDialogInterface? dialog, int which);
	}

	public class DialogClickEventArgs : EventArgs
	{
		public DialogClickEventArgs (int which) { Which = which; }
		public int Which { get; }
	}

	public partial class ActivityNotFoundException : Java.Lang.RuntimeException
	{
		public ActivityNotFoundException () { }
		public ActivityNotFoundException (string? message) : base (message) { }
	}

	public interface ISharedPreferences : IJavaObject
	{
		string? GetString (string key, string? defValue);
		bool GetBoolean (string key, bool defValue);
		int GetInt (string key, int defValue);
		long GetLong (string key, long defValue);
		bool Contains (string key);
		IDictionary<string, object> All { get; }
		ISharedPreferencesEditor Edit ();
	}

	public interface ISharedPreferencesEditor : IJavaObject
	{
		ISharedPreferencesEditor PutString (string key, string? value);
		ISharedPreferencesEditor PutBoolean (string key, bool value);
		ISharedPreferencesEditor PutInt (string key, int value);
		ISharedPreferencesEditor PutLong (string key, long value);
		ISharedPreferencesEditor Remove (string key);
		ISharedPreferencesEditor Clear ();
		bool Commit ();
		void Apply ();
	}

	/// <summary>Preferences kept in memory for the life of the process; an editor's changes land on Commit/Apply.</summary>
	sealed class SharedPreferences : Java.Lang.Object, ISharedPreferences
	{
		readonly Dictionary<string, object> values = new Dictionary<string, object> ();

		public IDictionary<string, object> All { get { lock (values) return new Dictionary<string, object> (values); } }
		/// <summary>
		/// A stored value of another type gives the default here, while Android throws
		/// ClassCastException.
		/// </summary>
		T Get<T> (string key, T defValue) { lock (values) return values.TryGetValue (key, out var v) && v is T t ? t : defValue; }
		public string? GetString (string key, string? defValue) => Get (key, defValue);
		public bool GetBoolean (string key, bool defValue) => Get (key, defValue);
		public int GetInt (string key, int defValue) => Get (key, defValue);
		public long GetLong (string key, long defValue) => Get (key, defValue);
		public bool Contains (string key) { lock (values) return values.ContainsKey (key); }
		public ISharedPreferencesEditor Edit () => new Editor (this);

		sealed class Editor : Java.Lang.Object, ISharedPreferencesEditor
		{
			readonly SharedPreferences owner;
			readonly List<Action<Dictionary<string, object>>> changes = new List<Action<Dictionary<string, object>>> ();
			public Editor (SharedPreferences owner) { this.owner = owner; }
			ISharedPreferencesEditor Put (string key, object? value) { changes.Add (v => { if (value == null) v.Remove (key); else v [key] = value; }); return this; }
			public ISharedPreferencesEditor PutString (string key, string? value) => Put (key, value);
			public ISharedPreferencesEditor PutBoolean (string key, bool value) => Put (key, value);
			public ISharedPreferencesEditor PutInt (string key, int value) => Put (key, value);
			public ISharedPreferencesEditor PutLong (string key, long value) => Put (key, value);
			public ISharedPreferencesEditor Remove (string key) => Put (key, null);
			/// <summary>
			/// Changes apply in call order, so a Clear after a Put wipes that Put, while Android
			/// runs Clear first whatever the order.
			/// </summary>
			public ISharedPreferencesEditor Clear () { changes.Add (v => v.Clear ()); return this; }
			public bool Commit () { lock (owner.values) foreach (var change in changes) change (owner.values); changes.Clear (); return true; }
			public void Apply () => Commit ();
		}
	}
}
