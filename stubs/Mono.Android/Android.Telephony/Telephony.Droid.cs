// Stand-in for Mono.Android (Android.Net.Uri, Android.Database, Android.Media, Android.Locations, Android.Telephony,
// Android.Provider, Android.Manifest, Java.Security, Javax.Crypto, Java.Net/Java.IO exceptions and
// Xamarin.Android.Net; not served here). Uri parses as Android's; the device has no media, location or SIM;
// PhoneNumberUtils formats NANP numbers as Android's US formatting does; AndroidClientHandler is .NET's HttpClientHandler;
// the key store keeps its entries in memory and writes them to the stream it is stored to.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Runtime;

namespace Android.Telephony
{
	public partial class TelephonyManager : Java.Lang.Object
	{
		public string? SimCountryIso => "";
		public string? NetworkCountryIso => "";
	}

	/// <summary>Formats numbers of the North American plan as Android does for the US: (AAA) BBB-CCCC, 1 AAA-BBB-CCCC.</summary>
	public partial class PhoneNumberUtils : Java.Lang.Object
	{
		public static string? FormatNumber (string? phoneNumber, string? defaultCountryIso)
		{
			if (phoneNumber == null)
				return null;
			var digits = new string (phoneNumber.Where (char.IsDigit).ToArray ());
			if (digits.Length == 10)
				return $"({digits.Substring (0, 3)}) {digits.Substring (3, 3)}-{digits.Substring (6)}";
			if (digits.Length == 11 && digits [0] == '1')
				return $"1 {digits.Substring (1, 3)}-{digits.Substring (4, 3)}-{digits.Substring (7)}";
			return phoneNumber;
		}

		public static string? FormatNumber (string? source)
		{
			if (source == null)
				return null;
			var digits = new string (source.Where (char.IsDigit).ToArray ());
			if (digits.Length == 10)
				return $"{digits.Substring (0, 3)}-{digits.Substring (3, 3)}-{digits.Substring (6)}";
			if (digits.Length == 11 && digits [0] == '1')
				return $"1-{digits.Substring (1, 3)}-{digits.Substring (4, 3)}-{digits.Substring (7)}";
			return source;
		}

		public static string? StripSeparators (string? phoneNumber)
			=> phoneNumber == null ? null : new string (phoneNumber.Where (c => char.IsDigit (c) || c == '+' || c == '*' || c == '#' || c == ',' || c == ';' || c == 'N').ToArray ());
	}

	public partial class PhoneNumberFormattingTextWatcher : Java.Lang.Object, Android.Text.ITextWatcher
	{
		public PhoneNumberFormattingTextWatcher () { }
		public PhoneNumberFormattingTextWatcher (string? countryCode) { }
		public virtual void AfterTextChanged (Android.Text.IEditable? s) { }
		public virtual void BeforeTextChanged (Java.Lang.ICharSequence? s, int start, int count, int after) { }
		public virtual void OnTextChanged (Java.Lang.ICharSequence? s, int start, int before, int count) { }
	}
}
