// Stand-in for Xamarin.AndroidX.AppCompat (androidx.appcompat, not served here): AppCompatActivity with its support
// action bar (a plain bar that keeps what is set), Toolbar, SearchView, AlertDialog and the compat widgets.
using System;
using Android.Content;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Views;

namespace AndroidX.AppCompat.App
{
	public partial class AppCompatActivity : AndroidX.Fragment.App.FragmentActivity
	{
		ActionBar? actionBar;
		public AppCompatActivity () { }
		protected AppCompatActivity (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }

		public virtual ActionBar? SupportActionBar => actionBar;
		public virtual void SetSupportActionBar (AndroidX.AppCompat.Widget.Toolbar? toolbar) => actionBar = toolbar == null ? null : new ActionBar (toolbar);
		public virtual AppCompatDelegate Delegate { get; } = new AppCompatDelegate ();
		public virtual bool OnSupportNavigateUp () { OnBackPressed (); return true; }
		public virtual void SupportRequestWindowFeature (int featureId) { }
	}

	/// <summary>The support action bar over a toolbar: the settings are kept, the toolbar gets title and visibility.</summary>
	public partial class ActionBar : Java.Lang.Object
	{
		readonly AndroidX.AppCompat.Widget.Toolbar toolbar;
		internal ActionBar (AndroidX.AppCompat.Widget.Toolbar toolbar) { this.toolbar = toolbar; }
		public bool DisplayHomeAsUpEnabled { get; private set; }
		public bool DisplayShowTitleEnabled { get; private set; } = true;
		public bool DisplayUseLogoEnabled { get; private set; }
		public bool DisplayShowHomeEnabled { get; private set; }
		public bool DisplayShowCustomEnabled { get; private set; }
		public bool IsShowing => toolbar.Visibility == ViewStates.Visible;
		public string? Title { get => toolbar.Title; set => toolbar.Title = value; }
		public string? Subtitle { get => toolbar.Subtitle; set => toolbar.Subtitle = value; }
		public Android.Views.View? CustomView { get; private set; }
		public float Elevation { get; set; }
		public void SetDisplayHomeAsUpEnabled (bool showHomeAsUp) => DisplayHomeAsUpEnabled = showHomeAsUp;
		public void SetDisplayShowTitleEnabled (bool showTitle) => DisplayShowTitleEnabled = showTitle;
		public void SetDisplayUseLogoEnabled (bool useLogo) => DisplayUseLogoEnabled = useLogo;
		public void SetDisplayShowHomeEnabled (bool showHome) => DisplayShowHomeEnabled = showHome;
		public void SetDisplayShowCustomEnabled (bool showCustom) => DisplayShowCustomEnabled = showCustom;
		/// <summary>
		/// The icon, logo, up indicator, background and descriptions are neither kept nor drawn in
		/// this stub, unlike AppCompat's bar.
		/// </summary>
		public void SetHomeButtonEnabled (bool enabled) { }
		public void SetLogo (Drawable? logo) { }
		public void SetLogo (int resId) { }
		public void SetIcon (int resId) { }
		public void SetHomeAsUpIndicator (Drawable? indicator) { }
		public void SetHomeAsUpIndicator (int resId) { }
		public void SetHomeActionContentDescription (string? description) { }
		public void SetHomeActionContentDescription (int resId) { }
		public void SetCustomView (Android.Views.View? view) => CustomView = view;
		public void SetCustomView (int resId) { }
		public void SetBackgroundDrawable (Drawable? d) { }
		public void SetTitle (int resId) { }
		public void Show () => toolbar.Visibility = ViewStates.Visible;
		public void Hide () => toolbar.Visibility = ViewStates.Gone;
	}

	public partial class AppCompatDelegate : Java.Lang.Object
	{
		public static bool CompatVectorFromResourcesEnabled { get; set; }
		public static int DefaultNightMode { get; set; }
		public const int ModeNightNo = 1, ModeNightYes = 2, ModeNightFollowSystem = -1;
	}

	public partial class AlertDialog : AppCompatDialog
	{
		protected AlertDialog (Context context) : base (context) { }

		public partial class Builder : Java.Lang.Object
		{
			readonly Context context;
			public Builder (Context context) { this.context = context; }
			public Builder (Context context, int themeResId) { this.context = context; }
			/// <summary>
			/// Title, message, view and buttons are dropped, so the dialog shown is empty and no
			/// button handler ever runs; AppCompat's builder applies them all.
			/// </summary>
			public Builder SetTitle (string? title) => this;
			public Builder SetTitle (int titleId) => this;
			public Builder SetMessage (string? message) => this;
			public Builder SetMessage (int messageId) => this;
			public Builder SetCancelable (bool cancelable) => this;
			public Builder SetView (Android.Views.View? view) => this;
			public Builder SetView (int layoutResId) => this;
			public Builder SetPositiveButton (string? text, EventHandler<DialogClickEventArgs>? handler) => this;
			public Builder SetPositiveButton (int textId, EventHandler<DialogClickEventArgs>? handler) => this;
			public Builder SetNegativeButton (string? text, EventHandler<DialogClickEventArgs>? handler) => this;
			public Builder SetNegativeButton (int textId, EventHandler<DialogClickEventArgs>? handler) => this;
			public Builder SetNeutralButton (string? text, EventHandler<DialogClickEventArgs>? handler) => this;
			public AlertDialog Create () => new AlertDialog (context);
			public AlertDialog Show () { var d = Create (); d.Show (); return d; }
		}
	}

	public partial class AppCompatDialog : Android.App.Dialog
	{
		public AppCompatDialog (Context context) : base (context) { }
		public AppCompatDialog (Context context, int theme) : base (context, theme) { }
	}

	public partial class AppCompatDialogFragment : AndroidX.Fragment.App.DialogFragment { }
}
