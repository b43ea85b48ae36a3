// Stand-in for Xamarin.AndroidX.AppCompat (androidx.appcompat, not served here): AppCompatActivity with its support
// action bar (a plain bar that keeps what is set), Toolbar, SearchView, AlertDialog and the compat widgets.
using System;
using Android.Content;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Views;

namespace AndroidX.AppCompat.View.Menu
{
	public partial class MenuBuilder : Java.Lang.Object { }
}
