// Stand-in for Mono.Android (Android.Net.Uri, Android.Database, Android.Media, Android.Locations, Android.Telephony,
// Android.Provider, Android.Manifest, Java.Security, Javax.Crypto, Java.Net/Java.IO exceptions and
// Xamarin.Android.Net; not served here). Uri parses as Android's; the device has no media, location or SIM;
// PhoneNumberUtils formats NANP numbers as Android's US formatting does; AndroidClientHandler is .NET's HttpClientHandler;
// the key store keeps its entries in memory and writes them to the stream it is stored to.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Runtime;

namespace Android.Provider
{
	public sealed partial class Settings : Java.Lang.Object
	{
		public const string ActionSettings = "android.settings.SETTINGS";
		public const string ActionApplicationDetailsSettings = "android.settings.APPLICATION_DETAILS_SETTINGS";
		public const string ActionLocationSourceSettings = "android.settings.LOCATION_SOURCE_SETTINGS";
		public const string ActionAppNotificationSettings = "android.settings.APP_NOTIFICATION_SETTINGS";
		public sealed partial class Secure : Java.Lang.Object
		{
			public const string AndroidId = "android_id";
			public static string? GetString (Android.Content.ContentResolver? resolver, string? name) => null;
		}
	}

	public sealed partial class MediaStore : Java.Lang.Object
	{
		public const string ActionImageCapture = "android.media.action.IMAGE_CAPTURE";
		public const string ExtraOutput = "output";
		public sealed partial class Images : Java.Lang.Object
		{
			public sealed partial class Media : Java.Lang.Object
			{
				public static Android.Net.Uri ExternalContentUri => Android.Net.Uri.Parse ("content://media/external/images/media");
			}
			public static partial class ImageColumns
			{
				public const string Id = "_id";
				public const string Data = "_data";
				public const string DateTaken = "datetaken";
			}
		}
	}
}
