// Stand-in for Xamarin.Google.Android.Material (Google.Android.Material.*, not served here): plain views. A tab layout
// keeps its tabs and selection; selecting a tab (Select, or AddTab with setSelected) tells the listeners as a tap does.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Graphics.Drawables;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;

namespace Google.Android.Material.Tabs
{
	public partial class TabLayout : HorizontalScrollView
	{
		public const int ModeScrollable = 0;
		public const int ModeFixed = 1;
		public const int ModeAuto = 2;
		public const int GravityFill = 0;
		public const int GravityCenter = 1;

		private readonly List<Tab> _tabs = new List<Tab>();
		private readonly List<IOnTabSelectedListener> _listeners = new List<IOnTabSelectedListener>();
		private Tab _selected;

		public TabLayout(Context context) : base(context) { }
		public TabLayout(Context context, IAttributeSet attrs) : base(context, attrs) { }
		/// <summary>
		/// defStyleAttr is dropped here, while the library applies that style.
		/// </summary>
		public TabLayout(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs) { }
		protected TabLayout(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

		public int TabMode { get; set; } = ModeFixed;
		public int TabGravity { get; set; }
		public int TabCount => _tabs.Count;
		public int SelectedTabPosition => _selected == null ? -1 : _selected.Position;

		public Tab NewTab() => new Tab(this);
		public Tab GetTabAt(int index) => index >= 0 && index < _tabs.Count ? _tabs[index] : null;
		public void AddTab(Tab tab) => AddTab(tab, _tabs.Count, _tabs.Count == 0);
		public void AddTab(Tab tab, bool setSelected) => AddTab(tab, _tabs.Count, setSelected);
		public void AddTab(Tab tab, int position) => AddTab(tab, position, _tabs.Count == 0);

		public void AddTab(Tab tab, int position, bool setSelected)
		{
			_tabs.Insert(Math.Min(position, _tabs.Count), tab);
			// Only a custom view is added as a child; the library builds a tab view for every tab.
			if (tab.CustomView != null) AddView(tab.CustomView);
			if (setSelected) SelectTab(tab);
		}

		public void RemoveAllTabs() { _tabs.Clear(); _selected = null; }
		public void AddOnTabSelectedListener(IOnTabSelectedListener listener) => _listeners.Add(listener);
		public void RemoveOnTabSelectedListener(IOnTabSelectedListener listener) => _listeners.Remove(listener);
		public void ClearOnTabSelectedListeners() => _listeners.Clear();
		/// <summary>
		/// The colors are ignored here, while the library repaints the indicator and tab text.
		/// </summary>
		public void SetSelectedTabIndicatorColor(int color) { }
		public void SetTabTextColors(int normalColor, int selectedColor) { }

		internal void SelectTab(Tab tab)
		{
			var previous = _selected;
			if (previous == tab)
			{
				foreach (var l in _listeners.ToArray()) l.OnTabReselected(tab);
				return;
			}
			_selected = tab;
			if (previous != null)
				foreach (var l in _listeners.ToArray()) l.OnTabUnselected(previous);
			foreach (var l in _listeners.ToArray()) l.OnTabSelected(tab);
		}

		internal int IndexOf(Tab tab) => _tabs.IndexOf(tab);

		public interface IOnTabSelectedListener : IJavaObject
		{
			void OnTabReselected(Tab tab);
			void OnTabSelected(Tab tab);
			void OnTabUnselected(Tab tab);
		}

		public partial class Tab : Java.Lang.Object
		{
			private readonly TabLayout _parent;
			internal Tab(TabLayout parent) { _parent = parent; View = new TabView(parent.Context); }

			public int Position => _parent.IndexOf(this);
			public Java.Lang.Object Tag { get; private set; }
			public string Text { get; private set; }
			public string ContentDescription { get; private set; }
			public global::Android.Views.View CustomView { get; private set; }
			public Drawable Icon { get; private set; }
			public TabView View { get; }
			public bool IsSelected => _parent._selected == this;

			public Tab SetTag(Java.Lang.Object tag) { Tag = tag; return this; }
			public Tab SetText(string text) { Text = text; return this; }
			/// <summary>
			/// The resource is ignored and the text is left as it was, while the library loads it.
			/// </summary>
			public Tab SetText(int resId) => this;
			public Tab SetContentDescription(string contentDesc) { ContentDescription = contentDesc; return this; }
			public Tab SetIcon(Drawable icon) { Icon = icon; return this; }
			public Tab SetIcon(int resId) => this;
			public Tab SetCustomView(global::Android.Views.View view) { CustomView = view; return this; }
			/// <summary>
			/// An empty FrameLayout stands in for the layout, which the library inflates.
			/// </summary>
			public Tab SetCustomView(int layoutResId) => SetCustomView(new FrameLayout(_parent.Context));
			public void Select() => _parent.SelectTab(this);
		}

		public partial class TabView : LinearLayout
		{
			public TabView(Context context) : base(context) { }
		}
	}
}

namespace Google.Android.Material.TextField
{
	public partial class TextInputLayout : LinearLayout
	{
		public TextInputLayout(Context context) : base(context) { }
		public TextInputLayout(Context context, IAttributeSet attrs) : base(context, attrs) { }
		public TextInputLayout(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr) { }
		protected TextInputLayout(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
		public global::Android.Graphics.Typeface Typeface { get; set; }
		public string Hint { get; set; }
		public string Error { get; set; }
		public bool ErrorEnabled { get; set; }
		public bool HintEnabled { get; set; } = true;
		public EditText EditText { get; set; }
	}

	public partial class TextInputEditText : AndroidX.AppCompat.Widget.AppCompatEditText
	{
		public TextInputEditText(Context context) : base(context) { }
		public TextInputEditText(Context context, IAttributeSet attrs) : base(context, attrs) { }
		public TextInputEditText(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr) { }
		protected TextInputEditText(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
	}
}

namespace Google.Android.Material.TextView
{
	public partial class MaterialTextView : AndroidX.AppCompat.Widget.AppCompatTextView
	{
		public MaterialTextView(Context context) : base(context) { }
		public MaterialTextView(Context context, IAttributeSet attrs) : base(context, attrs) { }
		protected MaterialTextView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
	}
}

namespace Google.Android.Material.AppBar
{
	public partial class AppBarLayout : LinearLayout
	{
		public AppBarLayout(Context context) : base(context) { }
		public AppBarLayout(Context context, IAttributeSet attrs) : base(context, attrs) { }
		protected AppBarLayout(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
		/// <summary>
		/// A no-op here, while the library expands or collapses the bar.
		/// </summary>
		public void SetExpanded(bool expanded) { }
	}
}

namespace Google.Android.Material.Navigation
{
	public partial class NavigationView : FrameLayout
	{
		public NavigationView(Context context) : base(context) { }
		public NavigationView(Context context, IAttributeSet attrs) : base(context, attrs) { }
		protected NavigationView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
	}
}

namespace Google.Android.Material.FloatingActionButton
{
	public partial class FloatingActionButton : ImageButton
	{
		public FloatingActionButton(Context context) : base(context) { }
		public FloatingActionButton(Context context, IAttributeSet attrs) : base(context, attrs) { }
		protected FloatingActionButton(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
	}
}

namespace Google.Android.Material.Dialog
{
	public partial class MaterialAlertDialogBuilder : AndroidX.AppCompat.App.AlertDialog.Builder
	{
		public MaterialAlertDialogBuilder(Context context) : base(context) { }
	}
}
