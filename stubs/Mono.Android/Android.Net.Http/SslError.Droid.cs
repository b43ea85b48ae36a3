// Stand-in for Mono.Android (Android.Webkit, not served here): a web view without a web engine. LoadUrl records
// the address and tells the client the page started and finished (no content is fetched or run); cookies are kept
// per address in memory; JavaScript interfaces are kept but nothing calls them.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Android.Util;

namespace Android.Net.Http
{
	public partial class SslError : Java.Lang.Object { }
}
