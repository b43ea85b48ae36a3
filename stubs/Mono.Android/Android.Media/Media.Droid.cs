// Stand-in for Mono.Android (Android.Net.Uri, Android.Database, Android.Media, Android.Locations, Android.Telephony,
// Android.Provider, Android.Manifest, Java.Security, Javax.Crypto, Java.Net/Java.IO exceptions and
// Xamarin.Android.Net; not served here). Uri parses as Android's; the device has no media, location or SIM;
// PhoneNumberUtils formats NANP numbers as Android's US formatting does; AndroidClientHandler is .NET's HttpClientHandler;
// the key store keeps its entries in memory and writes them to the stream it is stored to.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Runtime;

namespace Android.Media
{
	public enum Orientation { Undefined = 0, Normal = 1, FlipHorizontal = 2, Rotate180 = 3, FlipVertical = 4, Transpose = 5, Rotate90 = 6, Transverse = 7, Rotate270 = 8 }

	/// <summary>No image metadata is read: each attribute is its default.</summary>
	public partial class ExifInterface : Java.Lang.Object
	{
		public const string TagOrientation = "Orientation";
		public ExifInterface (string filename) { }
		public ExifInterface (System.IO.Stream inputStream) { }
		public int GetAttributeInt (string tag, int defaultValue) => defaultValue;
		public string? GetAttribute (string tag) => null;
		public void SetAttribute (string tag, string? value) { }
		public void SaveAttributes () { }
	}

	public partial class MediaPlayer : Java.Lang.Object
	{
		public bool Looping { get; set; }
		public void SetVolume (float leftVolume, float rightVolume) { }
		public void Start () { }
		public void Stop () { }
		public void Release () { }
		public interface IOnPreparedListener : IJavaObject { void OnPrepared (MediaPlayer? mp); }
		public interface IOnCompletionListener : IJavaObject { void OnCompletion (MediaPlayer? mp); }
	}
}
