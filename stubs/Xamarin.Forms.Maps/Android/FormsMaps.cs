// Stand-in for Xamarin.Forms.Maps' Android start call (Xamarin.FormsMaps, not served): Init records that maps are ready;
// there is no Google Play Services map SDK to start.
using Android.App;
using Android.OS;

namespace Xamarin
{
	public static class FormsMaps
	{
		public static bool IsInitialized { get; private set; }

		public static void Init(Activity activity, Bundle bundle) => IsInitialized = true;
	}
}
