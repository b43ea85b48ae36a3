// Stand-in for Mono.Android (the manifest attributes of Android.App and Android.Content, not served here): they only
// describe AndroidManifest.xml, which Solvonix.Droid writes by hand for aapt.
using System;
using Android.Content.PM;
using Android.Views;

namespace Android.App
{
	[AttributeUsage (AttributeTargets.Class, AllowMultiple = false, Inherited = false)]
	public sealed partial class ActivityAttribute : Attribute
	{
		public bool MainLauncher { get; set; }
		public string? Label { get; set; }
		public string? Icon { get; set; }
		public string? RoundIcon { get; set; }
		public string? Theme { get; set; }
		public string? Name { get; set; }
		public bool NoHistory { get; set; }
		public bool Exported { get; set; }
		public LaunchMode LaunchMode { get; set; }
		public ScreenOrientation ScreenOrientation { get; set; }
		public ConfigChanges ConfigurationChanges { get; set; }
		public SoftInput WindowSoftInputMode { get; set; }
		public string? TaskAffinity { get; set; }
		public bool ExcludeFromRecents { get; set; }
	}

	[AttributeUsage (AttributeTargets.Class, AllowMultiple = false, Inherited = false)]
	public sealed partial class ApplicationAttribute : Attribute
	{
		public string? Label { get; set; }
		public string? Icon { get; set; }
		public string? RoundIcon { get; set; }
		public string? Theme { get; set; }
		public string? Name { get; set; }
		public bool LargeHeap { get; set; }
		public bool AllowBackup { get; set; }
		public bool Debuggable { get; set; }
		public bool UsesCleartextTraffic { get; set; }
		public string? NetworkSecurityConfig { get; set; }
	}

	[AttributeUsage (AttributeTargets.Class, AllowMultiple = false, Inherited = false)]
	public sealed partial class ServiceAttribute : Attribute
	{
		public string? Name { get; set; }
		public bool Exported { get; set; }
		public bool Enabled { get; set; }
		public string? Permission { get; set; }
	}

	[AttributeUsage (AttributeTargets.Class, AllowMultiple = true, Inherited = false)]
	public sealed partial class IntentFilterAttribute : Attribute
	{
		public IntentFilterAttribute (string [] actions) { Actions = actions; }
		public string [] Actions { get; }
		public string []? Categories { get; set; }
		public string? DataScheme { get; set; }
		public string []? DataSchemes { get; set; }
		public string? DataHost { get; set; }
		public string []? DataHosts { get; set; }
		public string? DataPath { get; set; }
		public string []? DataPaths { get; set; }
		public string? DataPathPrefix { get; set; }
		public string []? DataPathPrefixes { get; set; }
		public string? DataMimeType { get; set; }
		public int Priority { get; set; }
		public bool AutoVerify { get; set; }
	}

	[AttributeUsage (AttributeTargets.Assembly | AttributeTargets.Class, AllowMultiple = true, Inherited = false)]
	public sealed partial class MetaDataAttribute : Attribute
	{
		public MetaDataAttribute (string name) { Name = name; }
		public string Name { get; }
		public string? Value { get; set; }
		public string? Resource { get; set; }
	}

	[AttributeUsage (AttributeTargets.Assembly, AllowMultiple = true)]
	public sealed partial class UsesPermissionAttribute : Attribute
	{
		public UsesPermissionAttribute () { }
		public UsesPermissionAttribute (string name) { Name = name; }
		public string? Name { get; set; }
	}
}
