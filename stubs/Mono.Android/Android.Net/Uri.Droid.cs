// Stand-in for Mono.Android (Android.Net.Uri, Android.Database, Android.Media, Android.Locations, Android.Telephony,
// Android.Provider, Android.Manifest, Java.Security, Javax.Crypto, Java.Net/Java.IO exceptions and
// Xamarin.Android.Net; not served here). Uri parses as Android's; the device has no media, location or SIM;
// PhoneNumberUtils formats NANP numbers as Android's US formatting does; AndroidClientHandler is .NET's HttpClientHandler;
// the key store keeps its entries in memory and writes them to the stream it is stored to.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Runtime;

namespace Android.Net
{
	public partial class Uri : IComparable, Android.OS.IParcelable
	{
		readonly string text;
		Uri (string text) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer) { this.text = text; }

		System.Uri? Parsed => System.Uri.TryCreate (text, UriKind.Absolute, out var u) ? u : null;
		/// <summary>
		/// A null string gives an empty Uri in this stub, unlike Android, where Uri.Parse(null)
		/// throws a NullPointerException.
		/// </summary>
		public static Uri Parse (string? uriString) => new Uri (uriString ?? "");
		public static Uri FromParts (string scheme, string ssp, string? fragment) => new Uri (scheme + ":" + ssp + (fragment == null ? "" : "#" + fragment));
		public static Uri FromFile (Java.IO.File file) => new Uri ("file://" + file.AbsolutePath);
		public static Uri Empty => new Uri ("");
		public virtual string? Scheme => text.IndexOf (':') is var i && i > 0 ? text.Substring (0, i) : null;
		public virtual string? Host => Parsed?.Host is var h && !string.IsNullOrEmpty (h) ? h : null;
		public virtual string? Authority => Parsed?.Authority;
		public virtual string? Path => Parsed != null ? System.Uri.UnescapeDataString (Parsed.AbsolutePath) : text.StartsWith ("/") ? text : null;
		public virtual string? EncodedPath => Parsed?.AbsolutePath;
		public virtual string? Query => Parsed?.Query.TrimStart ('?') is var q && q?.Length > 0 ? System.Uri.UnescapeDataString (q) : null;
		public virtual string? Fragment => Parsed?.Fragment.TrimStart ('#') is var f && f?.Length > 0 ? f : null;
		public virtual string? LastPathSegment => PathSegments.LastOrDefault ();
		public virtual IList<string> PathSegments => (Path ?? "").Split ('/', StringSplitOptions.RemoveEmptyEntries).ToList ();
		/// <summary>
		/// An explicit default port such as 80 on http gives -1 in this stub, since System.Uri
		/// treats it as default, while Android returns 80.
		/// </summary>
		public virtual int Port => Parsed?.IsDefaultPort == false ? Parsed.Port : -1;
		public virtual bool IsAbsolute => Scheme != null;
		public virtual ICollection<string> QueryParameterNames => QueryPairs ().Select (p => p.Key).Distinct ().ToList ();
		public virtual string? GetQueryParameter (string key) => QueryPairs ().FirstOrDefault (p => p.Key == key).Value;
		public virtual IList<string> GetQueryParameters (string key) => QueryPairs ().Where (p => p.Key == key).Select (p => p.Value).ToList ();
		IEnumerable<KeyValuePair<string, string>> QueryPairs ()
		{
			var q = Parsed?.Query.TrimStart ('?') ?? "";
			foreach (var part in q.Split ('&', StringSplitOptions.RemoveEmptyEntries)) {
				var eq = part.IndexOf ('=');
				var key = System.Uri.UnescapeDataString ((eq < 0 ? part : part.Substring (0, eq)).Replace ('+', ' '));
				var value = eq < 0 ? "" : System.Uri.UnescapeDataString (part.Substring (eq + 1).Replace ('+', ' '));
				yield return new KeyValuePair<string, string> (key, value);
			}
		}
		public virtual Builder BuildUpon () => new Builder (text);
		public override string ToString () => text;
		public override bool Equals (object? obj) => obj is Uri u && u.text == text;
		public override int GetHashCode () => text.GetHashCode ();
		public int CompareTo (object? obj) => string.CompareOrdinal (text, obj?.ToString ());

		public sealed partial class Builder : Java.Lang.Object
		{
			string text;
			public Builder () { text = ""; }
			internal Builder (string text) { this.text = text; }
			/// <summary>
			/// The scheme is put in front of whatever text the builder already holds, so call order
			/// changes the result; Android's builder keeps each part apart.
			/// </summary>
			public Builder Scheme (string? scheme) { text = scheme + "://" + text; return this; }
			public Builder Authority (string? authority) { text += authority; return this; }
			public Builder AppendPath (string? path) { text = text.TrimEnd ('/') + "/" + path; return this; }
			public Builder AppendQueryParameter (string? key, string? value) { text += (text.Contains ('?') ? "&" : "?") + System.Uri.EscapeDataString (key ?? "") + "=" + System.Uri.EscapeDataString (value ?? ""); return this; }
			public Uri Build () => new Uri (text);
		}
	}
}

namespace Android.Net
{
	/// <summary>A mailto: address split into its recipient and header fields, as android.net.MailTo does.</summary>
	public partial class MailTo : Java.Lang.Object
	{
		readonly Dictionary<string, string> headers = new Dictionary<string, string> (StringComparer.OrdinalIgnoreCase);

		MailTo () { }

		public static bool IsMailTo (string? url) => url != null && url.StartsWith ("mailto:", StringComparison.OrdinalIgnoreCase);

		public static MailTo Parse (string url)
		{
			if (!IsMailTo (url))
				throw new ParseException ("Not a mailto scheme");
			var mailTo = new MailTo ();
			var rest = url.Substring ("mailto:".Length);
			var q = rest.IndexOf ('?');
			var to = System.Uri.UnescapeDataString (q < 0 ? rest : rest.Substring (0, q));
			if (q >= 0)
				foreach (var part in rest.Substring (q + 1).Split ('&', StringSplitOptions.RemoveEmptyEntries)) {
					var eq = part.IndexOf ('=');
					if (eq > 0)
						mailTo.headers [System.Uri.UnescapeDataString (part.Substring (0, eq))] = System.Uri.UnescapeDataString (part.Substring (eq + 1));
				}
			if (mailTo.headers.TryGetValue ("to", out var more))
				to = string.IsNullOrEmpty (to) ? more : to + ", " + more;
			mailTo.headers ["to"] = to;
			return mailTo;
		}

		string? Header (string name) => headers.TryGetValue (name, out var value) ? value : null;
		public string? To => Header ("to");
		public string? Cc => Header ("cc");
		public string? Subject => Header ("subject");
		public string? Body => Header ("body");
		public IDictionary<string, string> Headers => headers;
	}

	public partial class ParseException : Java.Lang.RuntimeException
	{
		public ParseException (string? message) : base (message) { }
	}
}
