// Stand-in for Mono.Android (Android.Net.Uri, Android.Database, Android.Media, Android.Locations, Android.Telephony,
// Android.Provider, Android.Manifest, Java.Security, Javax.Crypto, Java.Net/Java.IO exceptions and
// Xamarin.Android.Net; not served here). Uri parses as Android's; the device has no media, location or SIM;
// PhoneNumberUtils formats NANP numbers as Android's US formatting does; AndroidClientHandler is .NET's HttpClientHandler;
// the key store keeps its entries in memory and writes them to the stream it is stored to.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Runtime;

namespace Android.Locations
{
	public partial class Location : Java.Lang.Object
	{
		public Location (string? provider) { Provider = provider; }
		public string? Provider { get; }
		public double Latitude { get; set; }
		public double Longitude { get; set; }
		public float Accuracy { get; set; }
	}

	public partial class LocationManager : Java.Lang.Object
	{
		public const string GpsProvider = "gps";
		public const string NetworkProvider = "network";
		public bool IsProviderEnabled (string provider) => false;
		public Location? GetLastKnownLocation (string provider) => null;
	}
}
