// Stand-in for Mono.Android (Android.Content.Res, Android.Content.PM; not served here): resources without a
// resource table (strings answer their own id's name is unknown, so empty; colours 0; sizes from the stand-in
// display's density 2.625), and a package manager that knows only this app.
using System;
using System.Collections.Generic;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Runtime;
using Android.Util;

namespace Android.Content.PM
{
	public enum Permission { Denied = -1, Granted = 0 }
	public enum ScreenOrientation { Unspecified = -1, Landscape = 0, Portrait = 1, User = 2, Behind = 3, Sensor = 4, Nosensor = 5, SensorLandscape = 6, SensorPortrait = 7, FullSensor = 10, Locked = 14 }
	[Flags] public enum ConfigChanges { Mcc = 1, Mnc = 2, Locale = 4, Touchscreen = 8, Keyboard = 16, KeyboardHidden = 32, Navigation = 64, Orientation = 128, ScreenLayout = 256, UiMode = 512, ScreenSize = 1024, SmallestScreenSize = 2048, Density = 4096, LayoutDirection = 8192, FontScale = 1073741824 }
	public enum LaunchMode { Multiple = 0, SingleTop = 1, SingleTask = 2, SingleInstance = 3 }
	[Flags] public enum ApplicationInfoFlags { System = 1, Debuggable = 2, HasCode = 4, Persistent = 8, AllowBackup = 32768, LargeHeap = 1048576 }
	[Flags] public enum PackageInfoFlags { Activities = 1, MetaData = 128, Signatures = 64 }
	[Flags] public enum PackageInfoFlagsLong { None = 0 }

	public partial class PackageManager : Java.Lang.Object
	{
		const string Self = "com.solvonix.mobile";

		public virtual PackageInfo GetPackageInfo (string packageName, [GeneratedEnum] PackageInfoFlags flags)
			=> packageName == Self ? new PackageInfo () : throw new NameNotFoundException (packageName);
		public virtual PackageInfo GetPackageInfo (string packageName, int flags) => GetPackageInfo (packageName, (PackageInfoFlags) flags);
		public virtual ApplicationInfo GetApplicationInfo (string packageName, [GeneratedEnum] PackageInfoFlags flags)
			=> packageName == Self ? new ApplicationInfo () : throw new NameNotFoundException (packageName);
		public virtual ApplicationInfo GetApplicationInfo (string packageName, int flags) => GetApplicationInfo (packageName, (PackageInfoFlags) flags);
		public virtual ResolveInfo? ResolveActivity (Intent intent, [GeneratedEnum] PackageInfoFlags flags) => intent.Component == null ? null : new ResolveInfo ();
		public virtual ResolveInfo? ResolveActivity (Intent intent, int flags) => ResolveActivity (intent, (PackageInfoFlags) flags);
		public virtual IList<ResolveInfo> QueryIntentActivities (Intent intent, [GeneratedEnum] PackageInfoFlags flags) => new List<ResolveInfo> ();
		/// <summary>
		/// Always false here, where Android reports the features the device really has.
		/// </summary>
		public virtual bool HasSystemFeature (string name) => false;
		public virtual Intent? GetLaunchIntentForPackage (string packageName) => null;

		public partial class NameNotFoundException : Java.Lang.Exception
		{
			public NameNotFoundException () { }
			public NameNotFoundException (string? name) : base (name) { }
		}
	}

	public partial class PackageInfo : Java.Lang.Object
	{
		public string PackageName { get; set; } = "com.solvonix.mobile";
		public string VersionName { get; set; } = "1.0";
		public int VersionCode { get; set; } = 1;
		public long LongVersionCode => VersionCode;
	}

	public partial class ApplicationInfo : Java.Lang.Object
	{
		public ApplicationInfoFlags Flags { get; set; }
		public Android.OS.Bundle MetaData { get; set; } = new Android.OS.Bundle ();
		public string PackageName => "com.solvonix.mobile";
	}

	public partial class ResolveInfo : Java.Lang.Object { }
}
