// Stand-in for Xamarin.AndroidX.AppCompat (androidx.appcompat, not served here): AppCompatActivity with its support
// action bar (a plain bar that keeps what is set), Toolbar, SearchView, AlertDialog and the compat widgets.
using System;
using System.Linq;
using Android.Content;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Views;

namespace AndroidX.AppCompat.Widget
{
	public partial class Toolbar : Android.Views.ViewGroup
	{
		public Toolbar (Context? context) : base (context) { }
		public Toolbar (Context? context, IAttributeSet? attrs) : base (context, attrs) { }
		public Toolbar (Context? context, IAttributeSet? attrs, int defStyleAttr) : base (context, attrs, defStyleAttr) { }
		protected Toolbar (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }
		public virtual string? Title { get; set; }
		public virtual string? Subtitle { get; set; }
		public virtual Drawable? NavigationIcon { get; set; }
		public virtual string? NavigationContentDescription { get; set; }
		public virtual Drawable? Logo { get; set; }
		public virtual IMenu Menu { get; } = MenuInflater.NewMenu (null);
		Android.Views.View.IOnClickListener? navigationListener;
		public virtual void SetNavigationOnClickListener (Android.Views.View.IOnClickListener? listener) => navigationListener = listener;
		/// <summary>
		/// A navigation icon given by resource id and the title colours are ignored in this stub;
		/// AppCompat's Toolbar applies them.
		/// </summary>
		public virtual void SetNavigationIcon (int resId) { }
		public virtual void SetTitleTextColor (Android.Graphics.Color color) { }
		public virtual void SetSubtitleTextColor (Android.Graphics.Color color) { }
		public virtual void SetContentInsetsAbsolute (int contentInsetLeft, int contentInsetRight) { }
		/// <summary>
		/// No menu resource is inflated, so Menu stays empty; AppCompat's Toolbar adds the
		/// resource's items to its menu.
		/// </summary>
		public virtual void InflateMenu (int resId) { }
		public event EventHandler<NavigationClickEventArgs>? NavigationClick;
		public event EventHandler<MenuItemClickEventArgs>? MenuItemClick;
		/// <summary>As a tap on the navigation button would.</summary>
		public void PerformNavigationClick () { NavigationClick?.Invoke (this, new NavigationClickEventArgs ()); navigationListener?.OnClick (this); }
		public class NavigationClickEventArgs : EventArgs { }
		public class MenuItemClickEventArgs : EventArgs { public IMenuItem? Item { get; set; } public bool Handled { get; set; } }
	}

	/// <summary>A search field that keeps its query; setting it with submit tells the listener as the keyboard would. It holds
	/// its text field as AppCompat's layout does, with the id the app's resources give search_src_text.</summary>
	public partial class SearchView : Android.Widget.LinearLayout
	{
		IOnQueryTextListener? listener;
		public SearchView (Context? context) : this (context, null) { }
		public SearchView (Context? context, IAttributeSet? attrs) : base (context, attrs)
		{
			var ids = context?.GetType ().Assembly.GetTypes ().FirstOrDefault (t => t.Name == "Id" && t.DeclaringType?.Name == "Resource");
			AddView (new Android.Widget.EditText (context) { Id = (int) (ids?.GetField ("search_src_text")?.GetRawConstantValue () ?? 0) });
		}
		protected SearchView (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }
		public virtual string Query { get; private set; } = "";
		public virtual string? QueryHint { get; set; }
		public virtual bool Iconified { get; set; } = true;
		public virtual bool IconifiedByDefault { get; set; } = true;
		public virtual bool SubmitButtonEnabled { get; set; }
		public virtual int MaxWidth { get; set; }
		public virtual Android.Views.InputMethods.ImeAction ImeOptions { get; set; }
		public virtual Android.Text.InputTypes InputType { get; set; }
		public virtual void SetIconifiedByDefault (bool iconified) => IconifiedByDefault = iconified;
		public virtual void SetQueryHint (string? hint) => QueryHint = hint;
		public virtual void SetOnQueryTextListener (IOnQueryTextListener? listener) => this.listener = listener;
		public virtual void SetQuery (string? query, bool submit)
		{
			Query = query ?? "";
			if (listener?.OnQueryTextChange (Query) != true)
				QueryTextChange?.Invoke (this, new QueryTextChangeEventArgs (false, Query));
			if (submit && listener?.OnQueryTextSubmit (Query) != true)
				QueryTextSubmit?.Invoke (this, new QueryTextSubmitEventArgs (false, Query));
		}
		public virtual void ClearFocusOfQuery () => ClearFocus ();
		public event EventHandler<QueryTextChangeEventArgs>? QueryTextChange;
		public event EventHandler<QueryTextSubmitEventArgs>? QueryTextSubmit;
		public event EventHandler? SearchClick;
		public event EventHandler<CloseEventArgs>? Close;
		public interface IOnQueryTextListener : IJavaObject
		{
			bool OnQueryTextChange (string newText);
			bool OnQueryTextSubmit (string query);
		}
		public class QueryTextChangeEventArgs : EventArgs { public QueryTextChangeEventArgs (bool handled, string newText) { Handled = handled; NewText = newText; } public bool Handled { get; set; } public string NewText { get; } }
		public class QueryTextSubmitEventArgs : EventArgs { public QueryTextSubmitEventArgs (bool handled, string query) { Handled = handled; Query = query; } public bool Handled { get; set; } public string Query { get; } }
		public class CloseEventArgs : EventArgs { public bool Handled { get; set; } }
	}

	public partial class AppCompatImageView : Android.Widget.ImageView
	{
		public AppCompatImageView (Context? context) : base (context) { }
		public AppCompatImageView (Context? context, IAttributeSet? attrs) : base (context, attrs) { }
		public AppCompatImageView (Context? context, IAttributeSet? attrs, int defStyleAttr) : base (context, attrs, defStyleAttr) { }
		protected AppCompatImageView (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }
	}

	public partial class AppCompatTextView : Android.Widget.TextView
	{
		public AppCompatTextView (Context? context) : base (context) { }
		public AppCompatTextView (Context? context, IAttributeSet? attrs) : base (context, attrs) { }
		public AppCompatTextView (Context? context, IAttributeSet? attrs, int defStyleAttr) : base (context, attrs, defStyleAttr) { }
		protected AppCompatTextView (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }
	}

	public partial class AppCompatEditText : Android.Widget.EditText
	{
		public AppCompatEditText (Context? context) : base (context) { }
		public AppCompatEditText (Context? context, IAttributeSet? attrs) : base (context, attrs) { }
		public AppCompatEditText (Context? context, IAttributeSet? attrs, int defStyleAttr) : base (context, attrs, defStyleAttr) { }
		protected AppCompatEditText (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }
	}

	public partial class AppCompatButton : Android.Widget.Button
	{
		public AppCompatButton (Context? context) : base (context) { }
		public AppCompatButton (Context? context, IAttributeSet? attrs) : base (context, attrs) { }
		public AppCompatButton (Context? context, IAttributeSet? attrs, int defStyleAttr) : base (context, attrs, defStyleAttr) { }
		protected AppCompatButton (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }
	}

	public partial class AppCompatCheckBox : Android.Widget.CheckBox
	{
		public AppCompatCheckBox (Context? context) : base (context) { }
		public AppCompatCheckBox (Context? context, IAttributeSet? attrs) : base (context, attrs) { }
		protected AppCompatCheckBox (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }
	}

	public partial class TooltipCompat : Java.Lang.Object
	{
		/// <summary>
		/// This stub sets no tooltip on the view; TooltipCompat shows the text on long press or
		/// hover.
		/// </summary>
		public static void SetTooltipText (Android.Views.View view, string? tooltipText) { }
	}
}
