// Stand-in for Mono.Android (Android.Views, not served here): plain views without drawing. A view keeps its
// properties; FindViewById answers the child with that id and creates it on demand (of the type
// asked for) when the layout has none, so activity and fragment code runs through. Inflating a layout builds the
// views its XML names, with their ids (the app embeds res/layout/<name>.xml; the name comes from its Resource.Layout),
// else an empty FrameLayout; menus keep their items, and inflating a menu adds the items of res/menu/<name>.xml.
using System;
using System.Collections.Generic;
using System.Reflection;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Runtime;
using Android.Util;

namespace Android.Views
{
	public enum ViewStates { Visible = 0, Invisible = 4, Gone = 8 }
	public enum ImportantForAccessibility { Auto = 0, Yes = 1, No = 2, NoHideDescendants = 4 }
	public enum FocusSearchDirection { Backward = 1, Forward = 2, Left = 17, Up = 33, Right = 66, Down = 130 }
	public enum LayoutDirection { Ltr = 0, Rtl = 1, Inherit = 2, Locale = 3 }
	public enum MeasureSpecMode { Unspecified = 0, Exactly = 1073741824, AtMost = -2147483648 }
	[Flags] public enum GravityFlags { NoGravity = 0, Left = 3, Right = 5, Top = 48, Bottom = 80, CenterVertical = 16, CenterHorizontal = 1, Center = 17, Start = 8388611, End = 8388613, FillVertical = 112, FillHorizontal = 7 }
	[Flags] public enum SoftInput { StateUnspecified = 0, StateHidden = 2, StateAlwaysHidden = 3, StateVisible = 4, AdjustUnspecified = 0, AdjustResize = 16, AdjustPan = 32, AdjustNothing = 48 }
	[Flags] public enum WindowManagerFlags { KeepScreenOn = 128, Fullscreen = 1024, TranslucentStatus = 67108864, TranslucentNavigation = 134217728, DrawsSystemBarBackgrounds = -2147483648, Secure = 8192, LayoutNoLimits = 512 }
	[Flags] public enum SystemUiFlags { Visible = 0, LowProfile = 1, HideNavigation = 2, Fullscreen = 4, LayoutStable = 256, LayoutHideNavigation = 512, LayoutFullscreen = 1024, Immersive = 2048, ImmersiveSticky = 4096, LightStatusBar = 8192 }
	public enum KeyEventActions { Down = 0, Up = 1, Multiple = 2 }
	public enum MotionEventActions { Down = 0, Up = 1, Move = 2, Cancel = 3, Outside = 4 }
	public enum Keycode { Back = 4, Enter = 66, Del = 67, Search = 84 }
	[Flags] public enum ShowAsAction { Never = 0, IfRoom = 1, Always = 2, WithText = 4, CollapseActionView = 8 }

	public static class MeasureSpec
	{
		public static int MakeMeasureSpec (int size, MeasureSpecMode mode) => (size & 0x3fffffff) | (int) mode;
		public static int GetSize (int measureSpec) => measureSpec & 0x3fffffff;
		public static MeasureSpecMode GetMode (int measureSpec) => (MeasureSpecMode) (measureSpec & unchecked ((int) 0xc0000000));
	}

	public partial class View : Java.Lang.Object, Drawable.ICallback, KeyEvent.ICallback, Android.Views.Accessibility.IAccessibilityEventSource
	{
		readonly Dictionary<int, View> found = new Dictionary<int, View> ();
		readonly Dictionary<int, Java.Lang.Object?> tags = new Dictionary<int, Java.Lang.Object?> ();
		ViewTreeObserver? observer;

		public View (Context? context) { Context = context; }
		public View (Context? context, IAttributeSet? attrs) : this (context) { }
		public View (Context? context, IAttributeSet? attrs, int defStyleAttr) : this (context) { }
		public View (Context? context, IAttributeSet? attrs, int defStyleAttr, int defStyleRes) : this (context) { }
		protected View (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }

		public Context? Context { get; private set; }
		public Android.Content.Res.Resources Resources => (Context ?? Android.App.Application.Context)?.Resources ?? new Android.Content.Res.Resources (null);
		public virtual int Id { get; set; } = -1;
		public virtual ViewStates Visibility { get; set; }
		public virtual bool Enabled { get; set; } = true;
		public virtual bool Clickable { get; set; }
		public virtual bool LongClickable { get; set; }
		public virtual bool Focusable { get; set; }
		public virtual bool FocusableInTouchMode { get; set; }
		public virtual bool Selected { get; set; }
		public virtual bool Activated { get; set; }
		public virtual bool Pressed { get; set; }
		public virtual Java.Lang.Object? Tag { get; set; }
		public virtual string? ContentDescription { get; set; }
		public virtual Java.Lang.ICharSequence? ContentDescriptionFormatted { get => ContentDescription == null ? null : new Java.Lang.String (ContentDescription); set => ContentDescription = value?.ToString (); }
		public virtual ImportantForAccessibility ImportantForAccessibility { get; set; }
		public virtual int AccessibilityLiveRegion { get; set; }
		public virtual bool ScreenReaderFocusable { get; set; }
		public virtual int AccessibilityTraversalAfter { get; set; }
		public virtual int AccessibilityTraversalBefore { get; set; }
		public virtual float Alpha { get; set; } = 1;
		public virtual float Elevation { get; set; }
		public virtual float ScaleX { get; set; } = 1;
		public virtual float ScaleY { get; set; } = 1;
		public virtual float TranslationX { get; set; }
		public virtual float TranslationY { get; set; }
		public virtual float Rotation { get; set; }
		public virtual float PivotX { get; set; }
		public virtual float PivotY { get; set; }
		public virtual float GetX () => Left + TranslationX;
		public virtual float GetY () => Top + TranslationY;
		public virtual void SetX (float x) => TranslationX = x - Left;
		public virtual void SetY (float y) => TranslationY = y - Top;
		public int Left { get; set; }
		public int Top { get; set; }
		public int Right { get; set; }
		public int Bottom { get; set; }
		public int Width => Right - Left;
		public int Height => Bottom - Top;
		public int MeasuredWidth { get; private set; }
		public int MeasuredHeight { get; private set; }
		/// <summary>
		/// No state bits here, unlike Android, which can set a too-small flag in the high bits.
		/// </summary>
		public int MeasuredWidthAndState => MeasuredWidth;
		public int MeasuredHeightAndState => MeasuredHeight;
		public virtual int MinimumHeight { get; set; }
		public virtual int MinimumWidth { get; set; }
		public int PaddingLeft { get; private set; }
		public int PaddingTop { get; private set; }
		public int PaddingRight { get; private set; }
		public int PaddingBottom { get; private set; }
		public int ScrollX { get; set; }
		public int ScrollY { get; set; }
		public virtual Drawable? Background { get; set; }
		public virtual Drawable? Foreground { get; set; }
		public virtual TextAlignment TextAlignment { get; set; }
		public virtual LayoutDirection LayoutDirection { get; set; }
		public virtual ViewGroup.LayoutParams? LayoutParameters { get; set; }
		public IViewParent? Parent { get; internal set; }
		public View RootView { get { View v = this; while (v.Parent is View p) v = p; return v; } }
		/// <summary>
		/// Only this view's own Visibility counts, unlike Android, which also needs the view
		/// attached and every ancestor visible.
		/// </summary>
		public virtual bool IsShown => Visibility == ViewStates.Visible;
		public virtual bool HasFocus => IsFocused;
		public virtual bool IsFocused { get; private set; }
		/// <summary>
		/// Any parent counts as attached here, unlike Android, which needs the hierarchy to be in a
		/// window.
		/// </summary>
		public virtual bool IsAttachedToWindow => Parent != null;
		public virtual bool IsLaidOut => true;
		public virtual IBinder? WindowToken => null;
		public virtual Handler Handler => new Handler ();
		public ViewTreeObserver ViewTreeObserver => observer ??= new ViewTreeObserver ();
		public virtual bool ScrollbarFadingEnabled { get; set; }
		public virtual int ScrollBarFadeDuration { get; set; }
		public virtual bool VerticalScrollBarEnabled { get; set; }
		public virtual bool HorizontalScrollBarEnabled { get; set; }
		public virtual bool NestedScrollingEnabled { get; set; }
		public virtual OverScrollMode OverScrollMode { get; set; }
		public virtual bool SoundEffectsEnabled { get; set; }
		public virtual SystemUiFlags SystemUiVisibility { get; set; }
		public virtual float TranslationZ { get; set; }
		public virtual int SystemUiFlags { get; set; }

		public event EventHandler? Click;
		public event EventHandler<LongClickEventArgs>? LongClick;
		public event EventHandler<TouchEventArgs>? Touch;
		public event EventHandler<FocusChangeEventArgs>? FocusChange;
		public event EventHandler<LayoutChangeEventArgs>? LayoutChange;
		public event EventHandler<ScrollChangeEventArgs>? ScrollChange;
		public event EventHandler<KeyEventArgs>? KeyPress;
		public event EventHandler<ViewAttachedToWindowEventArgs>? ViewAttachedToWindow;
		public event EventHandler<ViewDetachedFromWindowEventArgs>? ViewDetachedFromWindow;
		public class ViewAttachedToWindowEventArgs : EventArgs { }
		public class ViewDetachedFromWindowEventArgs : EventArgs { }

		IOnClickListener? clickListener;
		/// <summary>
		/// Unlike Android, setting a listener here leaves Clickable as it was.
		/// </summary>
		public virtual void SetOnClickListener (IOnClickListener? l) => clickListener = l;
		/// <summary>
		/// The listener is dropped in this stub, unlike Android, which keeps it and calls it back.
		/// </summary>
		public virtual void SetOnLongClickListener (IOnLongClickListener? l) { }
		public virtual void SetOnTouchListener (IOnTouchListener? l) { }
		public virtual void SetOnFocusChangeListener (IOnFocusChangeListener? l) { }
		public virtual void SetOnKeyListener (IOnKeyListener? l) { }
		/// <summary>
		/// Always returns true, unlike Android, which returns false when no click listener is set.
		/// Here Click subscribers run before the listener, and a disabled or non-clickable view
		/// still fires both.
		/// </summary>
		public virtual bool PerformClick () { Click?.Invoke (this, EventArgs.Empty); clickListener?.OnClick (this); return true; }
		public virtual bool CallOnClick () => PerformClick ();

		/// <summary>The child (or this view) with the id; one of the type asked for is created on demand when there is none.</summary>
		public T? FindViewById<T> (int id) where T : View => (T?) Find (id, typeof (T));
		public View? FindViewById (int id) => Find (id, typeof (View));
		/// <summary>
		/// Always null in this stub, unlike Android, which searches the hierarchy for a view with
		/// an equal tag.
		/// </summary>
		public View? FindViewWithTag (Java.Lang.Object tag) => null;

		View? Find (int id, Type type)
		{
			if (id == -1 || id == 0)
				return null;
			var existing = Lookup (id);
			if (existing != null && type.IsInstanceOfType (existing))
				return existing;
			var view = Create (type, Context);
			if (view == null)
				return existing;
			view.Id = id;
			if (this is ViewGroup group && existing == null)
				group.AddView (view);
			else {
				view.Parent = this as IViewParent;
				found [id] = view;
			}
			return view;
		}

		internal virtual View? Lookup (int id)
		{
			if (Id == id)
				return this;
			return found.TryGetValue (id, out var v) ? v : null;
		}

		internal static View? Create (Type type, Context? context)
		{
			if (type.IsAbstract || type.IsInterface)
				type = type.IsAssignableFrom (typeof (Android.Widget.FrameLayout)) ? typeof (Android.Widget.FrameLayout) : type.Assembly.GetType (type.FullName + "Invoker") ?? typeof (View);
			const BindingFlags all = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
			// As a layout inflates it: with the (Context, IAttributeSet) constructor and an attribute set.
			if (type.GetConstructor (all, null, new [] { typeof (Context), typeof (IAttributeSet) }, null) is ConstructorInfo c2)
				return (View) c2.Invoke (new object? [] { context, Android.Util.EmptyAttributeSet.Instance });
			if (type.GetConstructor (all, null, new [] { typeof (Context) }, null) is ConstructorInfo c1)
				return (View) c1.Invoke (new object? [] { context });
			if (type.GetConstructor (all, null, new [] { typeof (IntPtr), typeof (JniHandleOwnership) }, null) is ConstructorInfo c3)
				return (View) c3.Invoke (new object [] { Java.Interop.JniHandles.NewHandle (), JniHandleOwnership.DoNotTransfer });
			return null;
		}

		internal void Attach (Context? context) { Context ??= context; }

		public virtual Java.Lang.Object? GetTag (int key) => tags.TryGetValue (key, out var v) ? v : null;
		public virtual void SetTag (int key, Java.Lang.Object? tag) => tags [key] = tag;
		public virtual void SetBackgroundColor (Color color) => Background = new ColorDrawable (color);
		public virtual void SetBackgroundResource (int resid) { }
		public virtual void SetBackgroundDrawable (Drawable? d) => Background = d;
		public virtual void SetBackground (Drawable? d) => Background = d;
		public virtual void SetPadding (int left, int top, int right, int bottom) { PaddingLeft = left; PaddingTop = top; PaddingRight = right; PaddingBottom = bottom; }
		/// <summary>
		/// Start and end always map to left and right here, unlike Android, which swaps them in a
		/// right-to-left layout.
		/// </summary>
		public virtual void SetPaddingRelative (int start, int top, int end, int bottom) => SetPadding (start, top, end, bottom);
		public virtual void SetMinimumHeight (int minHeight) => MinimumHeight = minHeight;
		public virtual void SetMinimumWidth (int minWidth) => MinimumWidth = minWidth;
		public virtual void SetLayerType (LayerType layerType, Paint? paint) { }
		public virtual void SetWillNotDraw (bool willNotDraw) { }
		public virtual void SetFocusable (bool focusable) => Focusable = focusable;
		public virtual void SetContentDescription (string? description) => ContentDescription = description;
		public virtual void SetAccessibilityDelegate (AccessibilityDelegate? d) { }
		public virtual void SetOutlineProvider (ViewOutlineProvider? provider) { }
		public virtual bool ClipToOutline { get; set; }
		public virtual void Measure (int widthMeasureSpec, int heightMeasureSpec) => OnMeasure (widthMeasureSpec, heightMeasureSpec);
		protected virtual void OnMeasure (int widthMeasureSpec, int heightMeasureSpec) => SetMeasuredDimension (MeasureSpec.GetSize (widthMeasureSpec), MeasureSpec.GetSize (heightMeasureSpec));
		protected void SetMeasuredDimension (int measuredWidth, int measuredHeight) { MeasuredWidth = measuredWidth; MeasuredHeight = measuredHeight; }
		public void Layout (int l, int t, int r, int b)
		{
			int ol = Left, ot = Top, or = Right, ob = Bottom;
			Left = l; Top = t; Right = r; Bottom = b;
			OnLayout (true, l, t, r, b);
			LayoutChange?.Invoke (this, new LayoutChangeEventArgs (this, l, t, r, b, ol, ot, or, ob));
		}
		protected virtual void OnLayout (bool changed, int left, int top, int right, int bottom) { }
		protected virtual void OnDraw (Canvas canvas) { }
		public virtual void Draw (Canvas canvas) => OnDraw (canvas);
		protected virtual void DispatchDraw (Canvas canvas) { }
		protected virtual void OnSizeChanged (int w, int h, int oldw, int oldh) { }
		protected virtual void OnAttachedToWindow () => ViewAttachedToWindow?.Invoke (this, new ViewAttachedToWindowEventArgs ());
		protected virtual void OnDetachedFromWindow () => ViewDetachedFromWindow?.Invoke (this, new ViewDetachedFromWindowEventArgs ());
		protected virtual void OnFocusChanged (bool gainFocus, [GeneratedEnum] FocusSearchDirection direction, Rect? previouslyFocusedRect) { }
		protected virtual void OnVisibilityChanged (View changedView, [GeneratedEnum] ViewStates visibility) { }
		protected virtual void OnScrollChanged (int l, int t, int oldl, int oldt) { }
		protected virtual void OnConfigurationChanged (Android.Content.Res.Configuration? newConfig) { }
		protected virtual Android.OS.IParcelable? OnSaveInstanceState () => null;
		protected virtual void OnRestoreInstanceState (Android.OS.IParcelable? state) { }
		public virtual bool OnTouchEvent (MotionEvent? e) => false;
		public virtual bool DispatchTouchEvent (MotionEvent? e) => OnTouchEvent (e);
		public virtual bool OnKeyDown ([GeneratedEnum] Keycode keyCode, KeyEvent? e) => false;
		public virtual bool OnKeyUp ([GeneratedEnum] Keycode keyCode, KeyEvent? e) => false;
		public virtual bool OnKeyMultiple ([GeneratedEnum] Keycode keyCode, int count, KeyEvent? e) => false;
		public virtual bool OnKeyLongPress ([GeneratedEnum] Keycode keyCode, KeyEvent? e) => false;
		public virtual void OnInitializeAccessibilityNodeInfo (Android.Views.Accessibility.AccessibilityNodeInfo? info) { }
		public virtual void OnInitializeAccessibilityEvent (Android.Views.Accessibility.AccessibilityEvent? e) { }
		public virtual void SendAccessibilityEvent ([GeneratedEnum] Android.Views.Accessibility.EventTypes eventType) { }
		public virtual void SendAccessibilityEventUnchecked (Android.Views.Accessibility.AccessibilityEvent? e) { }
		public virtual void AnnounceForAccessibility (string? text) { }
		public virtual void AnnounceForAccessibility (Java.Lang.ICharSequence? text) { }
		public virtual bool PerformAccessibilityAction ([GeneratedEnum] Android.Views.Accessibility.Action action, Bundle? arguments) => false;
		public virtual void AddChildrenForAccessibility (IList<View>? outChildren) { }
		public virtual View? FocusSearch ([GeneratedEnum] FocusSearchDirection direction) => null;
		public virtual bool IsDirty => false;
		public virtual bool StartNestedScroll ([GeneratedEnum] ScrollAxis axes) => false;
		public virtual void StopNestedScroll () { }
		public virtual bool DispatchNestedPreScroll (int dx, int dy, int []? consumed, int []? offsetInWindow) => false;
		public virtual bool DispatchNestedScroll (int dxConsumed, int dyConsumed, int dxUnconsumed, int dyUnconsumed, int []? offsetInWindow) => false;
		/// <summary>
		/// Focus is always granted, unlike Android, which refuses it (returning false) for a view
		/// that is not focusable.
		/// </summary>
		public virtual bool RequestFocus () { IsFocused = true; return true; }
		public virtual bool RequestFocus ([GeneratedEnum] FocusSearchDirection direction) => RequestFocus ();
		public virtual void ClearFocus () => IsFocused = false;
		public virtual void RequestLayout () { }
		public virtual void Invalidate () { }
		public virtual void PostInvalidate () { }
		public virtual void ForceLayout () { }
		public virtual void BringToFront () { }
		/// <summary>
		/// Runs the action at once on the calling thread, unlike Android, which queues it to run
		/// later on the view's UI thread.
		/// </summary>
		public virtual bool Post (Action action) { action (); return true; }
		public virtual bool Post (Java.Lang.IRunnable action) { action.Run (); return true; }
		public virtual bool PostDelayed (Action action, long delayMillis) => Handler.PostDelayed (action, delayMillis);
		public virtual bool PostDelayed (Java.Lang.IRunnable action, long delayMillis) => Handler.PostDelayed (action, delayMillis);
		public virtual bool RemoveCallbacks (Java.Lang.IRunnable action) => true;
		/// <summary>
		/// Gives Left and Top, which are relative to the parent, unlike Android, which gives
		/// absolute screen coordinates.
		/// </summary>
		public virtual void GetLocationOnScreen (int [] location) { location [0] = Left; location [1] = Top; }
		public virtual void GetLocationInWindow (int [] location) => GetLocationOnScreen (location);
		public virtual bool GetGlobalVisibleRect (Rect r) { r.Set (Left, Top, Right, Bottom); return true; }
		public virtual void GetDrawingRect (Rect outRect) => outRect.Set (ScrollX, ScrollY, ScrollX + Width, ScrollY + Height);
		public virtual void GetHitRect (Rect outRect) => outRect.Set (Left, Top, Right, Bottom);
		public virtual void ScrollTo (int x, int y) { ScrollX = x; ScrollY = y; }
		public virtual void ScrollBy (int x, int y) { ScrollX += x; ScrollY += y; }
		public virtual bool CanScrollVertically (int direction) => false;
		public virtual ViewPropertyAnimator Animate () => new ViewPropertyAnimator (this);
		public virtual void StartAnimation (Android.Views.Animations.Animation? animation) { }
		public virtual void ClearAnimation () { }
		public virtual Bitmap? DrawingCache => null;
		public virtual bool DrawingCacheEnabled { get; set; }
		public virtual void BuildDrawingCache () { }

		public static View Inflate (Context? context, int resource, ViewGroup? root) => new LayoutInflater (context).Inflate (resource, root)!;

		public interface IOnClickListener : IJavaObject { void OnClick (View? v); }
		public interface IOnLongClickListener : IJavaObject { bool OnLongClick (View? v); }
		public interface IOnTouchListener : IJavaObject { bool OnTouch (View? v, MotionEvent? e); }
		public interface IOnFocusChangeListener : IJavaObject { void OnFocusChange (View? v, bool hasFocus); }
		public interface IOnKeyListener : IJavaObject { bool OnKey (View? v, [GeneratedEnum] Keycode keyCode, KeyEvent? e); }
		public interface IOnLayoutChangeListener : IJavaObject { void OnLayoutChange (View? v, int left, int top, int right, int bottom, int oldLeft, int oldTop, int oldRight, int oldBottom); }
		public interface IOnScrollChangeListener : IJavaObject { void OnScrollChange (View? v, int scrollX, int scrollY, int oldScrollX, int oldScrollY); }

		public partial class AccessibilityDelegate : Java.Lang.Object
		{
			public virtual void OnInitializeAccessibilityNodeInfo (View? host, Android.Views.Accessibility.AccessibilityNodeInfo? info) { }
			public virtual bool PerformAccessibilityAction (View? host, [GeneratedEnum] Android.Views.Accessibility.Action action, Bundle? args) => false;
		}

		public class LongClickEventArgs : EventArgs { public LongClickEventArgs (bool handled) { Handled = handled; } public bool Handled { get; set; } }
		public class TouchEventArgs : EventArgs { public TouchEventArgs (bool handled, MotionEvent? e) { Handled = handled; Event = e; } public bool Handled { get; set; } public MotionEvent? Event { get; } }
		public class FocusChangeEventArgs : EventArgs { public FocusChangeEventArgs (bool hasFocus) { HasFocus = hasFocus; } public bool HasFocus { get; } }
		public class KeyEventArgs : EventArgs { public KeyEventArgs (bool handled, Keycode keyCode, KeyEvent? e) { Handled = handled; KeyCode = keyCode; Event = e; } public bool Handled { get; set; } public Keycode KeyCode { get; } public KeyEvent? Event { get; } }
		public class ScrollChangeEventArgs : EventArgs
		{
			public ScrollChangeEventArgs (View? v, int scrollX, int scrollY, int oldScrollX, int oldScrollY) { V = v; ScrollX = scrollX; ScrollY = scrollY; OldScrollX = oldScrollX; OldScrollY = oldScrollY; }
			public View? V { get; }
			public int ScrollX { get; }
			public int ScrollY { get; }
			public int OldScrollX { get; }
			public int OldScrollY { get; }
		}
		public class LayoutChangeEventArgs : EventArgs
		{
			public LayoutChangeEventArgs (View? v, int left, int top, int right, int bottom, int oldLeft, int oldTop, int oldRight, int oldBottom) { V = v; Left = left; Top = top; Right = right; Bottom = bottom; OldLeft = oldLeft; OldTop = oldTop; OldRight = oldRight; OldBottom = oldBottom; }
			public View? V { get; }
			public int Left { get; }
			public int Top { get; }
			public int Right { get; }
			public int Bottom { get; }
			public int OldLeft { get; }
			public int OldTop { get; }
			public int OldRight { get; }
			public int OldBottom { get; }
		}
	}

	public enum LayerType { None = 0, Software = 1, Hardware = 2 }
	[Flags] public enum ScrollAxis { None = 0, Horizontal = 1, Vertical = 2 }
	public enum OverScrollMode { Always = 0, IfContentScrolls = 1, Never = 2 }
	public enum TextAlignment { Inherit = 0, Gravity = 1, TextStart = 2, TextEnd = 3, Center = 4, ViewStart = 5, ViewEnd = 6 }

	public partial interface IViewParent : IJavaObject { }

	public partial interface IViewManager : IJavaObject
	{
		void AddView (View? view, ViewGroup.LayoutParams? @params);
		void RemoveView (View? view);
	}

	public partial class ViewGroup : View, IViewParent, IViewManager
	{
		readonly List<View> children = new List<View> ();

		public ViewGroup (Context? context) : base (context) { }
		public ViewGroup (Context? context, IAttributeSet? attrs) : base (context, attrs) { }
		public ViewGroup (Context? context, IAttributeSet? attrs, int defStyleAttr) : base (context, attrs, defStyleAttr) { }
		public ViewGroup (Context? context, IAttributeSet? attrs, int defStyleAttr, int defStyleRes) : base (context, attrs, defStyleAttr, defStyleRes) { }
		protected ViewGroup (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }

		public int ChildCount => children.Count;
		public virtual bool ClipChildren { get; set; } = true;
		public virtual bool ClipToPadding { get; set; } = true;
		public virtual DescendantFocusability DescendantFocusability { get; set; }
		public View? GetChildAt (int index) => index >= 0 && index < children.Count ? children [index] : null;
		public int IndexOfChild (View? child) => child == null ? -1 : children.IndexOf (child);
		public virtual void AddView (View? child) => AddView (child, -1);
		public virtual void AddView (View? child, int index)
		{
			if (child == null)
				return;
			(child.Parent as ViewGroup)?.RemoveView (child);
			if (index < 0 || index > children.Count) children.Add (child); else children.Insert (index, child);
			child.Parent = this;
			child.Attach (Context);
		}
		public virtual void AddView (View? child, LayoutParams? @params) { if (child != null) child.LayoutParameters = @params; AddView (child); }
		public virtual void AddView (View? child, int index, LayoutParams? @params) { if (child != null) child.LayoutParameters = @params; AddView (child, index); }
		public virtual void AddView (View? child, int width, int height) => AddView (child, new LayoutParams (width, height));
		public virtual void RemoveView (View? view) { if (view != null && children.Remove (view)) view.Parent = null; }
		public virtual void RemoveViewAt (int index) => RemoveView (GetChildAt (index));
		public virtual void RemoveAllViews () { foreach (var c in children) c.Parent = null; children.Clear (); }
		public virtual void SetClipChildren (bool clipChildren) => ClipChildren = clipChildren;
		public virtual void SetClipToPadding (bool clipToPadding) => ClipToPadding = clipToPadding;
		public virtual bool OnInterceptTouchEvent (MotionEvent? ev) => false;
		public virtual void RequestDisallowInterceptTouchEvent (bool disallowIntercept) { }
		protected override void OnLayout (bool changed, int l, int t, int r, int b) { }

		internal override View? Lookup (int id)
		{
			var self = base.Lookup (id);
			if (self != null)
				return self;
			foreach (var child in children) {
				var match = child.Lookup (id);
				if (match != null)
					return match;
			}
			return null;
		}

		public partial class LayoutParams : Java.Lang.Object
		{
			public const int MatchParent = -1;
			public const int FillParent = -1;
			public const int WrapContent = -2;
			public LayoutParams (int width, int height) { Width = width; Height = height; }
			/// <summary>
			/// Width and Height stay 0 in this stub, unlike Android, which reads layout_width and
			/// layout_height from the attributes.
			/// </summary>
			public LayoutParams (LayoutParams? source) { Width = source?.Width ?? 0; Height = source?.Height ?? 0; }
			public LayoutParams (Context? c, IAttributeSet? attrs) { }
			public int Width { get; set; }
			public int Height { get; set; }
		}

		public partial class MarginLayoutParams : LayoutParams
		{
			public MarginLayoutParams (int width, int height) : base (width, height) { }
			public MarginLayoutParams (LayoutParams? source) : base (source) { }
			public MarginLayoutParams (Context? c, IAttributeSet? attrs) : base (c, attrs) { }
			public int LeftMargin { get; set; }
			public int TopMargin { get; set; }
			public int RightMargin { get; set; }
			public int BottomMargin { get; set; }
			public int MarginStart { get => LeftMargin; set => LeftMargin = value; }
			public int MarginEnd { get => RightMargin; set => RightMargin = value; }
			public void SetMargins (int left, int top, int right, int bottom) { LeftMargin = left; TopMargin = top; RightMargin = right; BottomMargin = bottom; }
		}
	}

	public enum DescendantFocusability { BeforeDescendants = 131072, AfterDescendants = 262144, BlockDescendants = 393216 }

	public abstract partial class ViewOutlineProvider : Java.Lang.Object
	{
		public abstract void GetOutline (View? view, Outline? outline);
	}

	public sealed partial class Outline : Java.Lang.Object
	{
		public void SetRoundRect (int left, int top, int right, int bottom, float radius) { }
		public void SetOval (int left, int top, int right, int bottom) { }
	}

	public partial class ViewPropertyAnimator : Java.Lang.Object
	{
		readonly View view;
		internal ViewPropertyAnimator (View view) { this.view = view; }
		public ViewPropertyAnimator Alpha (float value) { view.Alpha = value; return this; }
		public ViewPropertyAnimator TranslationX (float value) { view.TranslationX = value; return this; }
		public ViewPropertyAnimator TranslationY (float value) { view.TranslationY = value; return this; }
		public ViewPropertyAnimator ScaleX (float value) { view.ScaleX = value; return this; }
		public ViewPropertyAnimator ScaleY (float value) { view.ScaleY = value; return this; }
		public ViewPropertyAnimator Rotation (float value) { view.Rotation = value; return this; }
		public ViewPropertyAnimator X (float value) { view.SetX (value); return this; }
		public ViewPropertyAnimator Y (float value) { view.SetY (value); return this; }
		public ViewPropertyAnimator SetDuration (long duration) => this;
		public ViewPropertyAnimator SetStartDelay (long delay) => this;
		public ViewPropertyAnimator SetInterpolator (Android.Animation.ITimeInterpolator? interpolator) => this;
		public ViewPropertyAnimator SetListener (Android.Animation.Animator.IAnimatorListener? listener) => this;
		/// <summary>
		/// The runnable runs at once, unlike Android, which runs it when the animation ends; the
		/// property setters above also take effect at once.
		/// </summary>
		public ViewPropertyAnimator WithEndAction (Java.Lang.IRunnable? runnable) { runnable?.Run (); return this; }
		public ViewPropertyAnimator WithEndAction (Action action) { action (); return this; }
		public void Start () { }
		public void Cancel () { }
	}

	/// <summary>
	/// The app's layouts: an assembly that embeds res/layout/&lt;name&gt;.xml and has a Resource class with nested
	/// Layout and Id classes. Each element becomes a view of the type it names (a framework view by its simple name,
	/// others by full name, in any case, so a Java class name finds its managed type; an unknown one a FrameLayout) with
	/// the id its android:id names, nested as written.
	/// </summary>
	static class LayoutResources
	{
		const string AndroidNs = "http://schemas.android.com/apk/res/android";
		static readonly Dictionary<int, (Assembly assembly, string name)> layouts = new Dictionary<int, (Assembly, string)> ();
		static readonly HashSet<Assembly> scanned = new HashSet<Assembly> ();

		public static View? Inflate (int resource, Context? context)
		{
			(Assembly assembly, string name) layout;
			lock (layouts) {
				foreach (var a in AppDomain.CurrentDomain.GetAssemblies ())
					if (scanned.Add (a) && !a.IsDynamic && Array.Exists (a.GetManifestResourceNames (), n => n.StartsWith ("res/layout/")))
						foreach (var (id, name) in Constants (a, "Layout"))
							layouts [id] = (a, name);
				if (!layouts.TryGetValue (resource, out layout))
					return null;
			}
			using var stream = layout.assembly.GetManifestResourceStream ("res/layout/" + layout.name + ".xml");
			if (stream == null)
				return null;
			var ids = new Dictionary<string, int> ();
			foreach (var (id, name) in Constants (layout.assembly, "Id"))
				ids [name] = id;
			return Build (System.Xml.Linq.XDocument.Load (stream).Root!, context, ids);
		}

		/// <summary>The items of an embedded res/menu/&lt;name&gt;.xml, in order: each id and the class its android:actionViewClass
		/// names, if any (none for a menu the app does not embed).</summary>
		public static IEnumerable<(int id, string? actionViewClass)> MenuItems (int resource)
		{
			foreach (var a in AppDomain.CurrentDomain.GetAssemblies ()) {
				if (a.IsDynamic || !Array.Exists (a.GetManifestResourceNames (), n => n.StartsWith ("res/menu/")))
					continue;
				foreach (var (value, name) in Constants (a, "Menu")) {
					if (value != resource)
						continue;
					using var stream = a.GetManifestResourceStream ("res/menu/" + name + ".xml");
					if (stream == null)
						yield break;
					var ids = new Dictionary<string, int> ();
					foreach (var (id, idName) in Constants (a, "Id"))
						ids [idName] = id;
					foreach (var item in System.Xml.Linq.XDocument.Load (stream).Descendants ("item")) {
						var id = (string?) item.Attribute (System.Xml.Linq.XName.Get ("id", AndroidNs));
						if (id != null && ids.TryGetValue (id.Substring (id.IndexOf ('/') + 1), out var itemId))
							yield return (itemId, (string?) item.Attribute (System.Xml.Linq.XName.Get ("actionViewClass", AndroidNs)));
					}
					yield break;
				}
			}
		}

		static IEnumerable<(int id, string name)> Constants (Assembly assembly, string kind)
		{
			Type []? types;
			try { types = assembly.GetTypes (); } catch (ReflectionTypeLoadException e) { types = Array.FindAll (e.Types, t => t != null)!; }
			foreach (var t in types)
				if (t.Name == kind && t.DeclaringType?.Name == "Resource")
					foreach (var f in t.GetFields (BindingFlags.Public | BindingFlags.Static))
						if (f.IsLiteral && f.GetRawConstantValue () is int value)
							yield return (value, f.Name);
		}

		static View Build (System.Xml.Linq.XElement element, Context? context, Dictionary<string, int> ids)
		{
			var view = View.Create (ViewType (element.Name.LocalName), context) ?? new Android.Widget.FrameLayout (context);
			var id = (string?) element.Attribute (System.Xml.Linq.XName.Get ("id", AndroidNs));
			if (id != null && ids.TryGetValue (id.Substring (id.IndexOf ('/') + 1), out var value))
				view.Id = value;
			foreach (var child in element.Elements ())
				if (view is ViewGroup group)
					group.AddView (Build (child, context, ids));
			return view;
		}

		public static Type ViewType (string name)
		{
			if (name.Contains ('.')) {
				foreach (var a in AppDomain.CurrentDomain.GetAssemblies ())
					if (a.GetType (name, false, true) is Type t && typeof (View).IsAssignableFrom (t))
						return t;
				return typeof (Android.Widget.FrameLayout);
			}
			foreach (var ns in new [] { "Android.Widget.", "Android.Views.", "Android.Webkit." })
				if (typeof (View).Assembly.GetType (ns + name) is Type t)
					return t;
			return typeof (Android.Widget.FrameLayout);
		}
	}

	/// <summary>Builds the layout's views (see LayoutResources); a layout the app does not embed gives an empty FrameLayout.</summary>
	public partial class LayoutInflater : Java.Lang.Object
	{
		public LayoutInflater (Context? context) { Context = context; }
		public Context? Context { get; }
		public static LayoutInflater From (Context? context) => new LayoutInflater (context);
		public virtual View? Inflate (int resource, ViewGroup? root) => Inflate (resource, root, root != null);
		public virtual View? Inflate (int resource, ViewGroup? root, bool attachToRoot)
		{
			var view = LayoutResources.Inflate (resource, Context) ?? new Android.Widget.FrameLayout (Context);
			if (root != null && attachToRoot) {
				root.AddView (view);
				return root;
			}
			return view;
		}
		/// <summary>
		/// The parser is ignored, and resource 0 yields an empty FrameLayout, unlike Android, which
		/// builds the views the XML describes.
		/// </summary>
		public virtual View? Inflate (System.Xml.XmlReader parser, ViewGroup? root) => Inflate (0, root);
		public virtual LayoutInflater CloneInContext (Context? newContext) => new LayoutInflater (newContext);
		public IFactory? Factory { get; set; }
		public IFactory2? Factory2 { get; set; }
		public interface IFactory : IJavaObject { View? OnCreateView (string name, Context context, IAttributeSet attrs); }
		public interface IFactory2 : IFactory { View? OnCreateView (View? parent, string name, Context context, IAttributeSet attrs); }
	}

	public partial interface IMenuItem : IJavaObject
	{
		int ItemId { get; }
		bool IsVisible { get; }
		bool IsEnabled { get; }
		bool IsChecked { get; }
		string? TitleFormatted { get; }
		View? ActionView { get; }
		Android.Graphics.Drawables.Drawable? Icon { get; }
		IMenuItem SetVisible (bool visible);
		IMenuItem SetEnabled (bool enabled);
		IMenuItem SetChecked (bool @checked);
		IMenuItem SetTitle (string? title);
		IMenuItem SetTitle (int title);
		IMenuItem SetIcon (int iconRes);
		IMenuItem SetIcon (Drawable? icon);
		IMenuItem SetActionView (View? view);
		IMenuItem SetActionView (int resId);
		IMenuItem SetContentDescription (string? contentDescription);
		IMenuItem SetShowAsActionFlags ([GeneratedEnum] ShowAsAction actionEnum);
		void SetShowAsAction ([GeneratedEnum] ShowAsAction actionEnum);
		bool ExpandActionView ();
		bool CollapseActionView ();
		event EventHandler<IMenuItemOnMenuItemClickEventArgs> MenuItemClick;
	}

	public class IMenuItemOnMenuItemClickEventArgs : EventArgs
	{
		public IMenuItemOnMenuItemClickEventArgs (bool handled, IMenuItem item) { Handled = handled; Item = item; }
		public bool Handled { get; set; }
		public IMenuItem Item { get; }
	}

	public partial interface ISubMenu : IMenu { }

	public partial interface IMenu : IJavaObject
	{
		int Size ();
		IMenuItem GetItem (int index);
		IMenuItem? FindItem (int id);
		IMenuItem Add (string? title);
		IMenuItem Add (int groupId, int itemId, int order, string? title);
		void RemoveItem (int id);
		void Clear ();
		bool HasVisibleItems { get; }
	}

	/// <summary>Menus keep their items; an item's action view is created on demand.</summary>
	sealed class Menu : Java.Lang.Object, IMenu
	{
		readonly Context? context;
		readonly List<MenuItem> items = new List<MenuItem> ();
		public Menu (Context? context) { this.context = context; }
		public int Size () => items.Count;
		public IMenuItem GetItem (int index) => items [index];
		public IMenuItem? FindItem (int id) => items.Find (i => i.ItemId == id);
		public IMenuItem Add (string? title) => Add (0, 0, 0, title);
		/// <summary>
		/// Order is ignored and items keep insertion order, unlike Android, which sorts items by
		/// their order value.
		/// </summary>
		public IMenuItem Add (int groupId, int itemId, int order, string? title) { var item = new MenuItem (context, itemId) { Title = title }; items.Add (item); return item; }
		public void RemoveItem (int id) => items.RemoveAll (i => i.ItemId == id);
		public void Clear () => items.Clear ();
		public bool HasVisibleItems => items.Exists (i => i.IsVisible);
	}

	sealed class MenuItem : Java.Lang.Object, IMenuItem
	{
		readonly Context? context;
		View? actionView;
		public MenuItem (Context? context, int id) { this.context = context; ItemId = id; }
		public int ItemId { get; }
		public string? Title { get; set; }
		public bool IsVisible { get; private set; } = true;
		public bool IsEnabled { get; private set; } = true;
		public bool IsChecked { get; private set; }
		public string? TitleFormatted => Title;
		public View? ActionView => actionView ??= new View (context);
		public Drawable? Icon { get; private set; }
		public IMenuItem SetVisible (bool visible) { IsVisible = visible; return this; }
		public IMenuItem SetEnabled (bool enabled) { IsEnabled = enabled; return this; }
		public IMenuItem SetChecked (bool @checked) { IsChecked = @checked; return this; }
		public IMenuItem SetTitle (string? title) { Title = title; return this; }
		public IMenuItem SetTitle (int title) => this;
		public IMenuItem SetIcon (int iconRes) => this;
		public IMenuItem SetIcon (Drawable? icon) { Icon = icon; return this; }
		public IMenuItem SetActionView (View? view) { actionView = view; return this; }
		public IMenuItem SetActionView (int resId) => this;
		public IMenuItem SetContentDescription (string? contentDescription) => this;
		public IMenuItem SetShowAsActionFlags (ShowAsAction actionEnum) => this;
		public void SetShowAsAction (ShowAsAction actionEnum) { }
		public bool ExpandActionView () => true;
		public bool CollapseActionView () => true;
		public event EventHandler<IMenuItemOnMenuItemClickEventArgs>? MenuItemClick;
	}

	/// <summary>Inflating adds the items the app's res/menu/&lt;name&gt;.xml names (see LayoutResources), with their ids and
	/// an action view of the class an item declares.</summary>
	public partial class MenuInflater : Java.Lang.Object
	{
		readonly Context? context;
		public MenuInflater (Context? context) { this.context = context; }
		public virtual void Inflate (int menuRes, IMenu? menu)
		{
			if (menu != null)
				foreach (var (id, actionViewClass) in LayoutResources.MenuItems (menuRes)) {
					var item = menu.Add (0, id, 0, null);
					if (actionViewClass != null)
						item.SetActionView (View.Create (LayoutResources.ViewType (actionViewClass), context));
				}
		}
		/// <summary>A menu for the host to pass to OnCreateOptionsMenu.</summary>
		public static IMenu NewMenu (Context? context) => new Menu (context);
	}

	public partial class MotionEvent : Java.Lang.Object
	{
		public MotionEventActions Action { get; set; }
		public MotionEventActions ActionMasked => Action;
		public float RawX { get; set; }
		public float RawY { get; set; }
		public float GetX () => RawX;
		public float GetY () => RawY;
		public static MotionEvent Obtain (long downTime, long eventTime, MotionEventActions action, float x, float y, int metaState) => new MotionEvent { Action = action, RawX = x, RawY = y };
	}

	public partial class KeyEvent : Java.Lang.Object
	{
		public KeyEvent (KeyEventActions action, Keycode code) { Action = action; KeyCode = code; }
		public KeyEventActions Action { get; }
		public Keycode KeyCode { get; }
		public interface ICallback : IJavaObject { }
	}

	public partial class Window : Java.Lang.Object
	{
		readonly Android.Widget.FrameLayout decor;
		public Window (Context context) { Context = context; decor = new Android.Widget.FrameLayout (context); }
		public Context Context { get; }
		public View DecorView => decor;
		public WindowManagerLayoutParams Attributes { get; set; } = new WindowManagerLayoutParams ();
		public virtual void SetContentView (int layoutResID) => decor.AddView (new LayoutInflater (Context).Inflate (layoutResID, null, false)!);
		public virtual void SetContentView (View view) => decor.AddView (view);
		public virtual void SetSoftInputMode ([GeneratedEnum] SoftInput mode) { }
		/// <summary>
		/// Attributes.Flags is left unchanged here, unlike Android, which updates the window's
		/// flags.
		/// </summary>
		public void AddFlags ([GeneratedEnum] WindowManagerFlags flags) { }
		public void ClearFlags ([GeneratedEnum] WindowManagerFlags flags) { }
		public void SetFlags ([GeneratedEnum] WindowManagerFlags flags, [GeneratedEnum] WindowManagerFlags mask) { }
		public virtual void SetStatusBarColor (Color color) { }
		public virtual void SetNavigationBarColor (Color color) { }
		public virtual void SetBackgroundDrawable (Drawable? drawable) { }
		public virtual void SetBackgroundDrawableResource (int resId) { }
		public virtual void SetLayout (int width, int height) { }
		public virtual void SetGravity ([GeneratedEnum] GravityFlags gravity) { }
		public virtual View? CurrentFocus => null;
		public T? FindViewById<T> (int id) where T : View => decor.FindViewById<T> (id);
	}

	public partial class WindowManagerLayoutParams : ViewGroup.LayoutParams
	{
		public WindowManagerLayoutParams () : base (MatchParent, MatchParent) { }
		public SoftInput SoftInputMode { get; set; }
		public WindowManagerFlags Flags { get; set; }
		public float DimAmount { get; set; }
		public GravityFlags Gravity { get; set; }
	}

	public partial interface IWindowManager : IViewManager
	{
		Display DefaultDisplay { get; }
	}

	/// <summary>The stand-in device's window manager: one 1080x1920 display.</summary>
	public sealed class WindowManagerImpl : Java.Lang.Object, IWindowManager
	{
		public Display DefaultDisplay => new Display ();
		public void AddView (View? view, ViewGroup.LayoutParams? @params) { }
		public void RemoveView (View? view) { }
	}

	public partial class Display : Java.Lang.Object
	{
		public int Width => 1080;
		public int Height => 1920;
		public void GetSize (Point outSize) { outSize.X = Width; outSize.Y = Height; }
		public void GetMetrics (DisplayMetrics outMetrics) { outMetrics.WidthPixels = Width; outMetrics.HeightPixels = Height; outMetrics.Density = 2.625f; outMetrics.DensityDpi = 420; outMetrics.ScaledDensity = 2.625f; }
		public void GetRealMetrics (DisplayMetrics outMetrics) => GetMetrics (outMetrics);
	}

	/// <summary>Listeners are kept; layout passes never happen, so they are not called back.</summary>
	public sealed partial class ViewTreeObserver : Java.Lang.Object
	{
		public bool IsAlive => true;
		public event EventHandler? GlobalLayout;
		public event EventHandler<PreDrawEventArgs>? PreDraw;
		public event EventHandler<ScrollChangedEventArgs>? ScrollChanged;
		public void AddOnGlobalLayoutListener (IOnGlobalLayoutListener? victim) { }
		public void RemoveOnGlobalLayoutListener (IOnGlobalLayoutListener? victim) { }
		public void RemoveGlobalOnLayoutListener (IOnGlobalLayoutListener? victim) { }
		public void AddOnPreDrawListener (IOnPreDrawListener? listener) { }
		public void RemoveOnPreDrawListener (IOnPreDrawListener? victim) { }
		public void AddOnScrollChangedListener (IOnScrollChangedListener? listener) { }
		public void RemoveOnScrollChangedListener (IOnScrollChangedListener? victim) { }
		public interface IOnGlobalLayoutListener : IJavaObject { void OnGlobalLayout (); }
		public interface IOnPreDrawListener : IJavaObject { bool OnPreDraw (); }
		public interface IOnScrollChangedListener : IJavaObject { void OnScrollChanged (); }
		public class PreDrawEventArgs : EventArgs { public bool Handled { get; set; } }
		public class ScrollChangedEventArgs : EventArgs { }
	}

	public partial class ScaleGestureDetector : Java.Lang.Object
	{
		public ScaleGestureDetector (Context? context, IOnScaleGestureListener? listener) { }
		public float ScaleFactor => 1;
		public float FocusX => 0;
		public float FocusY => 0;
		public virtual bool OnTouchEvent (MotionEvent? e) => false;
		public interface IOnScaleGestureListener : IJavaObject
		{
			bool OnScale (ScaleGestureDetector? detector);
			bool OnScaleBegin (ScaleGestureDetector? detector);
			void OnScaleEnd (ScaleGestureDetector? detector);
		}
		public partial class SimpleOnScaleGestureListener : Java.Lang.Object, IOnScaleGestureListener
		{
			public virtual bool OnScale (ScaleGestureDetector? detector) => false;
			public virtual bool OnScaleBegin (ScaleGestureDetector? detector) => true;
			public virtual void OnScaleEnd (ScaleGestureDetector? detector) { }
		}
	}

	public partial class GestureDetector : Java.Lang.Object
	{
		public GestureDetector (Context? context, IOnGestureListener? listener) { }
		public virtual bool OnTouchEvent (MotionEvent? ev) => false;
		public interface IOnGestureListener : IJavaObject
		{
			bool OnDown (MotionEvent? e);
			bool OnFling (MotionEvent? e1, MotionEvent? e2, float velocityX, float velocityY);
			void OnLongPress (MotionEvent? e);
			bool OnScroll (MotionEvent? e1, MotionEvent? e2, float distanceX, float distanceY);
			void OnShowPress (MotionEvent? e);
			bool OnSingleTapUp (MotionEvent? e);
		}
		public partial class SimpleOnGestureListener : Java.Lang.Object, IOnGestureListener
		{
			public virtual bool OnDown (MotionEvent? e) => false;
			public virtual bool OnFling (MotionEvent? e1, MotionEvent? e2, float velocityX, float velocityY) => false;
			public virtual void OnLongPress (MotionEvent? e) { }
			public virtual bool OnScroll (MotionEvent? e1, MotionEvent? e2, float distanceX, float distanceY) => false;
			public virtual void OnShowPress (MotionEvent? e) { }
			public virtual bool OnSingleTapUp (MotionEvent? e) => false;
		}
	}
}
