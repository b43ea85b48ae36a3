// Stand-in for Mono.Android (the manifest attributes of Android.App and Android.Content, not served here): they only
// describe AndroidManifest.xml, which Solvonix.Droid writes by hand for aapt.
using System;
using Android.Content.PM;
using Android.Views;

namespace Android.Content
{
	[AttributeUsage (AttributeTargets.Class, AllowMultiple = false, Inherited = false)]
	public sealed partial class BroadcastReceiverAttribute : Attribute
	{
		public string? Name { get; set; }
		public bool Enabled { get; set; }
		public bool Exported { get; set; }
	}
}
