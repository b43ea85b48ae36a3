// Stand-in for Mono.Android (Android.Net.Uri, Android.Database, Android.Media, Android.Locations, Android.Telephony,
// Android.Provider, Android.Manifest, Java.Security, Javax.Crypto, Java.Net/Java.IO exceptions and
// Xamarin.Android.Net; not served here). Uri parses as Android's; the device has no media, location or SIM;
// PhoneNumberUtils formats NANP numbers as Android's US formatting does; AndroidClientHandler is .NET's HttpClientHandler;
// the key store keeps its entries in memory and writes them to the stream it is stored to.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Runtime;

namespace Xamarin.Android.Net
{
	/// <summary>Android's HTTP stack is .NET's here: requests go out through HttpClientHandler.</summary>
	public partial class AndroidClientHandler : System.Net.Http.HttpClientHandler
	{
		public TimeSpan ConnectTimeout { get; set; } = TimeSpan.FromSeconds (120);
		public TimeSpan ReadTimeout { get; set; } = TimeSpan.FromSeconds (100);
	}
}
