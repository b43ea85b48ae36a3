/*
 * A web view screen for ZalrinixWebViewViewModel, pushed under MainViewModel, that supplies only
 * its layout to BaseWebViewFragment.
 */
using Android.App;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using AndroidX.Lifecycle;
using Solvonix.Core;

namespace Solvonix.Droid
{
    [PushPresentation(typeof(MainViewModel))]
    public class ZalrinixWebViewFragment : BaseWebViewFragment<ZalrinixWebViewViewModel>
    {
        protected override int FragmentId => Resource.Layout.fragment_zalrinix_webview;
    }
}
