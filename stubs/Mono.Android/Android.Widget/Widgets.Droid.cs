// Stand-in for Mono.Android (Android.Widget, not served here): plain widgets that keep what the code sets (text,
// images, values, checked state) and raise their events when their state is changed from code; an image view draws
// its image onto the canvas it is given (see Android.Graphics), nothing else is drawn.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Runtime;
using Android.Text;
using Android.Util;
using Android.Views;

namespace Android.Widget
{
	public partial class FrameLayout : ViewGroup
	{
		public FrameLayout (Context? context) : base (context) { }
		public FrameLayout (Context? context, IAttributeSet? attrs) : base (context, attrs) { }
		public FrameLayout (Context? context, IAttributeSet? attrs, int defStyleAttr) : base (context, attrs, defStyleAttr) { }
		public FrameLayout (Context? context, IAttributeSet? attrs, int defStyleAttr, int defStyleRes) : base (context, attrs, defStyleAttr, defStyleRes) { }
		protected FrameLayout (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }
		public new partial class LayoutParams : MarginLayoutParams
		{
			public LayoutParams (int width, int height) : base (width, height) { }
			public LayoutParams (int width, int height, [GeneratedEnum] GravityFlags gravity) : base (width, height) { Gravity = gravity; }
			public LayoutParams (ViewGroup.LayoutParams? source) : base (source) { }
			public GravityFlags Gravity { get; set; }
		}
	}

	public enum Orientation { Horizontal = 0, Vertical = 1 }

	public partial class LinearLayout : ViewGroup
	{
		public LinearLayout (Context? context) : base (context) { }
		public LinearLayout (Context? context, IAttributeSet? attrs) : base (context, attrs) { }
		public LinearLayout (Context? context, IAttributeSet? attrs, int defStyleAttr) : base (context, attrs, defStyleAttr) { }
		public LinearLayout (Context? context, IAttributeSet? attrs, int defStyleAttr, int defStyleRes) : base (context, attrs, defStyleAttr, defStyleRes) { }
		protected LinearLayout (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }
		public virtual Orientation Orientation { get; set; }
		public virtual GravityFlags Gravity { get; set; }
		public virtual void SetGravity ([GeneratedEnum] GravityFlags gravity) => Gravity = gravity;
		public new partial class LayoutParams : MarginLayoutParams
		{
			public LayoutParams (int width, int height) : base (width, height) { }
			public LayoutParams (int width, int height, float weight) : base (width, height) { Weight = weight; }
			public LayoutParams (ViewGroup.LayoutParams? source) : base (source) { }
			public LayoutParams (Context? c, IAttributeSet? attrs) : base (c, attrs) { }
			public float Weight { get; set; }
			public GravityFlags Gravity { get; set; }
		}
	}

	public enum LayoutRules { LeftOf = 0, RightOf = 1, Above = 2, Below = 3, AlignParentLeft = 9, AlignParentTop = 10, AlignParentRight = 11, AlignParentBottom = 12, CenterInParent = 13, CenterHorizontal = 14, CenterVertical = 15, AlignParentStart = 20, AlignParentEnd = 21 }

	public partial class RelativeLayout : ViewGroup
	{
		public RelativeLayout (Context? context) : base (context) { }
		public RelativeLayout (Context? context, IAttributeSet? attrs) : base (context, attrs) { }
		public RelativeLayout (Context? context, IAttributeSet? attrs, int defStyleAttr) : base (context, attrs, defStyleAttr) { }
		public RelativeLayout (Context? context, IAttributeSet? attrs, int defStyleAttr, int defStyleRes) : base (context, attrs, defStyleAttr, defStyleRes) { }
		protected RelativeLayout (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }
		public new partial class LayoutParams : MarginLayoutParams
		{
			public LayoutParams (int width, int height) : base (width, height) { }
			public LayoutParams (ViewGroup.LayoutParams? source) : base (source) { }
			/// <summary>
			/// Rules are discarded, so this layout places no child by them, unlike Android.
			/// </summary>
			public void AddRule ([GeneratedEnum] LayoutRules verb) { }
			public void AddRule ([GeneratedEnum] LayoutRules verb, int subject) { }
			public void RemoveRule ([GeneratedEnum] LayoutRules verb) { }
		}
	}

	public partial class ScrollView : FrameLayout
	{
		public ScrollView (Context? context) : base (context) { }
		public ScrollView (Context? context, IAttributeSet? attrs) : base (context, attrs) { }
		protected ScrollView (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }
		public void SmoothScrollTo (int x, int y) => ScrollTo (x, y);
		public bool FullScroll ([GeneratedEnum] FocusSearchDirection direction) => true;
	}

	public partial class HorizontalScrollView : FrameLayout
	{
		public HorizontalScrollView (Context? context) : base (context) { }
		public HorizontalScrollView (Context? context, IAttributeSet? attrs) : base (context, attrs) { }
		protected HorizontalScrollView (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }
	}

	public partial class TextView : View
	{
		string? text;
		readonly List<ITextWatcher> watchers = new List<ITextWatcher> ();

		public TextView (Context? context) : base (context) { }
		public TextView (Context? context, IAttributeSet? attrs) : base (context, attrs) { }
		public TextView (Context? context, IAttributeSet? attrs, int defStyleAttr) : base (context, attrs, defStyleAttr) { }
		public TextView (Context? context, IAttributeSet? attrs, int defStyleAttr, int defStyleRes) : base (context, attrs, defStyleAttr, defStyleRes) { }
		protected TextView (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }

		/// <summary>Setting the text tells the text watchers and raises the text-changed events, as typing would.</summary>
		public virtual string? Text {
			get => text ?? "";
			set {
				var before = text ?? "";
				BeforeTextChanged?.Invoke (this, new TextChangedEventArgs (new Java.Lang.String (before), 0, before.Length, (value ?? "").Length));
				foreach (var w in watchers.ToArray ()) w.BeforeTextChanged (new Java.Lang.String (before), 0, before.Length, (value ?? "").Length);
				text = value;
				OnTextChanged (new Java.Lang.String (value ?? ""), 0, before.Length, (value ?? "").Length);
				TextChanged?.Invoke (this, new TextChangedEventArgs (new Java.Lang.String (value ?? ""), 0, before.Length, (value ?? "").Length));
				foreach (var w in watchers.ToArray ()) w.OnTextChanged (new Java.Lang.String (value ?? ""), 0, before.Length, (value ?? "").Length);
				var editable = new SpannableStringBuilder (value ?? "");
				AfterTextChanged?.Invoke (this, new AfterTextChangedEventArgs (editable));
				foreach (var w in watchers.ToArray ()) w.AfterTextChanged (editable);
			}
		}
		public virtual Java.Lang.ICharSequence? TextFormatted { get => new Java.Lang.String (Text); set => Text = value?.ToString (); }
		public virtual string? Hint { get; set; }
		public virtual Java.Lang.ICharSequence? HintFormatted { get => Hint == null ? null : new Java.Lang.String (Hint); set => Hint = value?.ToString (); }
		public virtual Typeface? Typeface { get; set; }
		public virtual float TextSize { get; set; } = 14;
		public virtual GravityFlags Gravity { get; set; }
		public virtual InputTypes InputType { get; set; }
		public virtual Android.Views.InputMethods.ImeAction ImeOptions { get; set; }
		public virtual int MaxLines { get; set; }
		/// <summary>
		/// Always 1 whatever the text, unlike Android, where this comes from the laid-out text.
		/// </summary>
		public virtual int LineCount => 1;
		public virtual PaintFlags PaintFlags { get; set; }
		public virtual Paint Paint { get; } = new Paint ();
		public virtual Color CurrentTextColor { get; private set; }
		public virtual Android.Text.Method.IMovementMethod? MovementMethod { get; set; }
		public virtual Android.Text.Method.ITransformationMethod? TransformationMethod { get; set; }
		public virtual Android.Text.Method.IKeyListener? KeyListener { get; set; }
		public virtual TextUtils.TruncateAt? Ellipsize { get; set; }
		public virtual bool LinksClickable { get; set; }
		public virtual Color HighlightColor { get; set; }
		/// <summary>
		/// The selection is always at the end of the text, and EditText.SetSelection has no effect,
		/// unlike Android.
		/// </summary>
		public virtual int SelectionStart => Text?.Length ?? 0;
		public virtual int SelectionEnd => Text?.Length ?? 0;
		public virtual IInputFilter []? GetFilters () => filters;
		public virtual void SetFilters (IInputFilter []? filters) => this.filters = filters;
		IInputFilter []? filters;

		public virtual void SetText (string? text, BufferType? type) => Text = text;
		public virtual void SetText (Java.Lang.ICharSequence? text, BufferType? type) => Text = text?.ToString ();
		public virtual void SetText (int resid) => Text = Resources.GetString (resid);
		public void SetText (char [] text, int start, int len) => Text = new string (text, start, len);
		public virtual void SetTextColor (Color color) => CurrentTextColor = color;
		/// <summary>
		/// A colour state list is ignored, so CurrentTextColor keeps its last value, unlike
		/// Android.
		/// </summary>
		public virtual void SetTextColor (Android.Content.Res.ColorStateList? colors) { }
		public virtual void SetHintTextColor (Color color) { }
		public virtual void SetHintTextColor (Android.Content.Res.ColorStateList? colors) { }
		public virtual void SetLinkTextColor (Color color) { }
		public virtual void SetTextSize ([GeneratedEnum] ComplexUnitType unit, float size) => TextSize = size;
		public virtual void SetTypeface (Typeface? tf, [GeneratedEnum] TypefaceStyle style) => Typeface = Typeface.Create (tf, style);
		public virtual void SetTypeface (Typeface? tf) => Typeface = tf;
		public virtual void SetAllCaps (bool allCaps) { }
		public virtual void SetSingleLine () { }
		public virtual void SetSingleLine (bool singleLine) { }
		public virtual void SetMaxLines (int maxLines) => MaxLines = maxLines;
		public virtual void SetLines (int lines) { }
		public virtual void SetTextIsSelectable (bool selectable) { }
		public virtual void SetCompoundDrawablesWithIntrinsicBounds (int left, int top, int right, int bottom) { }
		public virtual void SetCompoundDrawablesWithIntrinsicBounds (Drawable? left, Drawable? top, Drawable? right, Drawable? bottom) { }
		public virtual void SetCompoundDrawables (Drawable? left, Drawable? top, Drawable? right, Drawable? bottom) { }
		public virtual void SetCompoundDrawablePadding (int pad) { }
		public virtual void SetTextCursorDrawable (int drawable) { }
		public virtual void SetTextCursorDrawable (Drawable? drawable) { }
		public virtual void SetLineSpacing (float add, float mult) { }
		public virtual void SetTextAppearance (int resId) { }
		public virtual void SetTextAppearance (Context? context, int resId) { }
		public virtual void SetRawInputType ([GeneratedEnum] InputTypes type) => InputType = type;
		public virtual void SetImeActionLabel (string? label, [GeneratedEnum] Android.Views.InputMethods.ImeAction actionId) { }
		public virtual void SetHorizontallyScrolling (bool whether) { }
		public virtual void SetOnEditorActionListener (IOnEditorActionListener? l) { }
		public virtual void AddTextChangedListener (ITextWatcher? watcher) { if (watcher != null) watchers.Add (watcher); }
		public virtual void RemoveTextChangedListener (ITextWatcher? watcher) { if (watcher != null) watchers.Remove (watcher); }
		public virtual void Append (string? text) => Text += text;
		protected virtual void OnTextChanged (Java.Lang.ICharSequence? text, int start, int lengthBefore, int lengthAfter) { }
		public virtual void OnEditorAction ([GeneratedEnum] Android.Views.InputMethods.ImeAction actionCode) { }

		public event EventHandler<TextChangedEventArgs>? TextChanged;
		public event EventHandler<TextChangedEventArgs>? BeforeTextChanged;
		public event EventHandler<AfterTextChangedEventArgs>? AfterTextChanged;
		public event EventHandler<EditorActionEventArgs>? EditorAction;

		// A Java enum, bound as a class: callers may pass null.
		public sealed class BufferType : Java.Lang.Object
		{
			readonly string name;
			BufferType (string name) { this.name = name; }
			public static BufferType Normal { get; } = new BufferType ("NORMAL");
			public static BufferType Spannable { get; } = new BufferType ("SPANNABLE");
			public static BufferType Editable { get; } = new BufferType ("EDITABLE");
			public override string ToString () => name;
		}

		public interface IOnEditorActionListener : IJavaObject
		{
			bool OnEditorAction (TextView? v, [GeneratedEnum] Android.Views.InputMethods.ImeAction actionId, KeyEvent? e);
		}

		public class EditorActionEventArgs : EventArgs
		{
			public EditorActionEventArgs (bool handled, Android.Views.InputMethods.ImeAction actionId, KeyEvent? e) { Handled = handled; ActionId = actionId; Event = e; }
			public bool Handled { get; set; }
			public Android.Views.InputMethods.ImeAction ActionId { get; }
			public KeyEvent? Event { get; }
		}
	}

	public partial class EditText : TextView
	{
		public EditText (Context? context) : base (context) { }
		public EditText (Context? context, IAttributeSet? attrs) : base (context, attrs) { }
		public EditText (Context? context, IAttributeSet? attrs, int defStyleAttr) : base (context, attrs, defStyleAttr) { }
		public EditText (Context? context, IAttributeSet? attrs, int defStyleAttr, int defStyleRes) : base (context, attrs, defStyleAttr, defStyleRes) { }
		protected EditText (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }
		public virtual IEditable? EditableText => new SpannableStringBuilder (Text ?? "");
		public virtual void SetSelection (int index) { }
		public virtual void SetSelection (int start, int stop) { }
		public virtual void SelectAll () { }
	}

	public partial class AutoCompleteTextView : EditText
	{
		public AutoCompleteTextView (Context? context) : base (context) { }
		public AutoCompleteTextView (Context? context, IAttributeSet? attrs) : base (context, attrs) { }
		protected AutoCompleteTextView (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }
		public int Threshold { get; set; }
	}

	public partial class Button : TextView
	{
		public Button (Context? context) : base (context) { }
		public Button (Context? context, IAttributeSet? attrs) : base (context, attrs) { }
		public Button (Context? context, IAttributeSet? attrs, int defStyleAttr) : base (context, attrs, defStyleAttr) { }
		public Button (Context? context, IAttributeSet? attrs, int defStyleAttr, int defStyleRes) : base (context, attrs, defStyleAttr, defStyleRes) { }
		protected Button (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }
	}

	public abstract partial class CompoundButton : Button, ICheckable
	{
		bool isChecked;
		protected CompoundButton (Context? context) : base (context) { }
		protected CompoundButton (Context? context, IAttributeSet? attrs) : base (context, attrs) { }
		protected CompoundButton (Context? context, IAttributeSet? attrs, int defStyleAttr) : base (context, attrs, defStyleAttr) { }
		protected CompoundButton (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }
		public virtual bool Checked { get => isChecked; set { if (isChecked == value) return; isChecked = value; CheckedChange?.Invoke (this, new CheckedChangeEventArgs (value)); } }
		public virtual void Toggle () => Checked = !Checked;
		public virtual void SetButtonDrawable (Drawable? drawable) { }
		/// <summary>
		/// The listener is dropped and never called; only the CheckedChange event fires, unlike
		/// Android, which calls both.
		/// </summary>
		public virtual void SetOnCheckedChangeListener (IOnCheckedChangeListener? listener) { }
		public event EventHandler<CheckedChangeEventArgs>? CheckedChange;
		public class CheckedChangeEventArgs : EventArgs { public CheckedChangeEventArgs (bool isChecked) { IsChecked = isChecked; } public bool IsChecked { get; } }
		public interface IOnCheckedChangeListener : IJavaObject { void OnCheckedChanged (CompoundButton? buttonView, bool isChecked); }
	}

	public partial interface ICheckable : IJavaObject { }

	public partial class CheckBox : CompoundButton
	{
		public CheckBox (Context? context) : base (context) { }
		public CheckBox (Context? context, IAttributeSet? attrs) : base (context, attrs) { }
		public CheckBox (Context? context, IAttributeSet? attrs, int defStyleAttr) : base (context, attrs, defStyleAttr) { }
		protected CheckBox (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }
	}

	public partial class RadioButton : CompoundButton
	{
		public RadioButton (Context? context) : base (context) { }
		public RadioButton (Context? context, IAttributeSet? attrs) : base (context, attrs) { }
		protected RadioButton (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }
	}

	public partial class Switch : CompoundButton
	{
		public Switch (Context? context) : base (context) { }
		public Switch (Context? context, IAttributeSet? attrs) : base (context, attrs) { }
		protected Switch (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }
	}

	public partial class ToggleButton : CompoundButton
	{
		public ToggleButton (Context? context) : base (context) { }
		protected ToggleButton (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }
	}

	public partial class CheckedTextView : TextView, ICheckable
	{
		public CheckedTextView (Context? context) : base (context) { }
		public CheckedTextView (Context? context, IAttributeSet? attrs) : base (context, attrs) { }
		protected CheckedTextView (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }
		public virtual bool Checked { get; set; }
		public virtual void SetCheckMarkDrawable (Drawable? d) { }
	}

	public partial class RadioGroup : LinearLayout
	{
		public RadioGroup (Context? context) : base (context) { }
		public RadioGroup (Context? context, IAttributeSet? attrs) : base (context, attrs) { }
		protected RadioGroup (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }
		public int CheckedRadioButtonId { get; private set; } = -1;
		/// <summary>
		/// The event fires even when the id is already checked, and ClearCheck fires nothing.
		/// Android skips re-checking the same id and reports a clear as -1.
		/// </summary>
		public void Check (int id) { CheckedRadioButtonId = id; CheckedChange?.Invoke (this, new CheckedChangeEventArgs (id)); }
		public void ClearCheck () => CheckedRadioButtonId = -1;
		public event EventHandler<CheckedChangeEventArgs>? CheckedChange;
		public class CheckedChangeEventArgs : EventArgs { public CheckedChangeEventArgs (int checkedId) { CheckedId = checkedId; } public int CheckedId { get; } }
	}

	public partial class ImageView : View
	{
		public ImageView (Context? context) : base (context) { }
		public ImageView (Context? context, IAttributeSet? attrs) : base (context, attrs) { }
		public ImageView (Context? context, IAttributeSet? attrs, int defStyleAttr) : base (context, attrs, defStyleAttr) { }
		public ImageView (Context? context, IAttributeSet? attrs, int defStyleAttr, int defStyleRes) : base (context, attrs, defStyleAttr, defStyleRes) { }
		protected ImageView (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }
		public virtual Drawable? Drawable { get; private set; }
		protected override void OnDraw (Canvas canvas) => Drawable?.Draw (canvas);
		public virtual Matrix ImageMatrix { get; set; } = new Matrix ();
		public virtual bool AdjustViewBounds { get; set; }
		ScaleType? scaleType;
		public virtual ScaleType? GetScaleType () => scaleType;
		public virtual void SetScaleType (ScaleType? scaleType) => this.scaleType = scaleType;
		public virtual void SetImageDrawable (Drawable? drawable) => Drawable = drawable;
		public virtual void SetImageBitmap (Bitmap? bm) => Drawable = bm == null ? null : new BitmapDrawable (bm);
		/// <summary>
		/// The resource id is ignored and an empty colour drawable is set, unlike Android, which
		/// loads the resource. SetImageURI does the same for any non-null address.
		/// </summary>
		public virtual void SetImageResource (int resId) => Drawable = new ColorDrawable ();
		public virtual void SetImageURI (Android.Net.Uri? uri) => Drawable = uri == null ? null : new ColorDrawable ();
		public virtual void SetImageMatrix (Matrix? matrix) => ImageMatrix = matrix ?? new Matrix ();
		public virtual void SetColorFilter (Color color) { }
		public virtual void SetColorFilter (Color color, PorterDuff.Mode mode) { }
		public virtual void SetColorFilter (ColorFilter? cf) { }
		public virtual void ClearColorFilter () { }
		public virtual void SetAdjustViewBounds (bool adjustViewBounds) => AdjustViewBounds = adjustViewBounds;

		public sealed partial class ScaleType : Java.Lang.Enum
		{
			ScaleType () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer) { }
			public static ScaleType Center { get; } = new ScaleType ();
			public static ScaleType CenterCrop { get; } = new ScaleType ();
			public static ScaleType CenterInside { get; } = new ScaleType ();
			public static ScaleType FitCenter { get; } = new ScaleType ();
			public static ScaleType FitEnd { get; } = new ScaleType ();
			public static ScaleType FitStart { get; } = new ScaleType ();
			public static ScaleType FitXy { get; } = new ScaleType ();
			public static ScaleType Matrix { get; } = new ScaleType ();
		}
	}

	public partial class ImageButton : ImageView
	{
		public ImageButton (Context? context) : base (context) { }
		public ImageButton (Context? context, IAttributeSet? attrs) : base (context, attrs) { }
		public ImageButton (Context? context, IAttributeSet? attrs, int defStyleAttr) : base (context, attrs, defStyleAttr) { }
		protected ImageButton (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }
	}

	public partial class ProgressBar : View
	{
		public ProgressBar (Context? context) : base (context) { }
		public ProgressBar (Context? context, IAttributeSet? attrs) : base (context, attrs) { }
		public ProgressBar (Context? context, IAttributeSet? attrs, int defStyleAttr) : base (context, attrs, defStyleAttr) { }
		protected ProgressBar (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }
		public virtual int Progress { get; set; }
		public virtual int Max { get; set; } = 100;
		public virtual int Min { get; set; }
		public virtual bool Indeterminate { get; set; }
		public virtual Drawable? ProgressDrawable { get; set; }
		public virtual Drawable? IndeterminateDrawable { get; set; }
		public virtual void SetProgress (int progress, bool animate) => Progress = progress;
	}

	public abstract partial class AbsSeekBar : ProgressBar
	{
		protected AbsSeekBar (Context? context) : base (context) { }
		protected AbsSeekBar (Context? context, IAttributeSet? attrs) : base (context, attrs) { }
		protected AbsSeekBar (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }
	}

	public partial class SeekBar : AbsSeekBar
	{
		public SeekBar (Context? context) : base (context) { }
		public SeekBar (Context? context, IAttributeSet? attrs) : base (context, attrs) { }
		protected SeekBar (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }
		/// <summary>
		/// Never raised, even when Progress is set from code; Android reports such changes with
		/// fromUser false.
		/// </summary>
		public event EventHandler<ProgressChangedEventArgs>? ProgressChanged;
		public class ProgressChangedEventArgs : EventArgs { public int Progress { get; set; } public bool FromUser { get; set; } }
	}

	public partial class RatingBar : AbsSeekBar
	{
		public RatingBar (Context? context) : base (context) { }
		public RatingBar (Context? context, IAttributeSet? attrs) : base (context, attrs) { }
		protected RatingBar (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }
		public virtual float Rating { get; set; }
		public virtual int NumStars { get; set; } = 5;
		public virtual float StepSize { get; set; } = 0.5f;
		public event EventHandler<RatingBarChangeEventArgs>? RatingBarChange;
		public class RatingBarChangeEventArgs : EventArgs { public RatingBarChangeEventArgs (RatingBar? ratingBar, float rating, bool fromUser) { RatingBar = ratingBar; Rating = rating; FromUser = fromUser; } public RatingBar? RatingBar { get; } public float Rating { get; } public bool FromUser { get; } }
	}

	public partial class Space : View
	{
		public Space (Context? context) : base (context) { }
		public Space (Context? context, IAttributeSet? attrs) : base (context, attrs) { }
	}

	/// <summary>A picker that keeps its range and value; setting the value from code raises ValueChanged as scrolling would.</summary>
	public partial class NumberPicker : LinearLayout
	{
		int value;
		IOnValueChangeListener? valueListener;
		public NumberPicker (Context? context) : base (context) { }
		public NumberPicker (Context? context, IAttributeSet? attrs) : base (context, attrs) { }
		public NumberPicker (Context? context, IAttributeSet? attrs, int defStyleAttr) : base (context, attrs, defStyleAttr) { }
		protected NumberPicker (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }
		public virtual int MinValue { get; set; }
		public virtual int MaxValue { get; set; }
		public virtual bool WrapSelectorWheel { get; set; }
		public virtual int Value {
			get => value;
			set {
				var old = this.value;
				// This always clamps, even with WrapSelectorWheel set, where Android wraps around.
				// With MinValue 0 and MaxValue 9, setting 12 gives 9 here. Android also does not
				// notify listeners when the value is set from code.
				this.value = Math.Max (MinValue, Math.Min (MaxValue, value));
				if (old != this.value) {
					ValueChanged?.Invoke (this, new ValueChangeEventArgs (this, old, this.value));
					valueListener?.OnValueChange (this, old, this.value);
				}
			}
		}
		string []? displayed;
		public virtual string []? GetDisplayedValues () => displayed;
		public virtual void SetDisplayedValues (string []? displayedValues) => displayed = displayedValues;
		public virtual void SetOnValueChangedListener (IOnValueChangeListener? onValueChangedListener) => valueListener = onValueChangedListener;
		public virtual void SetOnScrollListener (IOnScrollListener? onScrollListener) { }
		public virtual void SetFormatter (IFormatter? formatter) { }
		public event EventHandler<ValueChangeEventArgs>? ValueChanged;
		public event EventHandler<ScrollEventArgs>? Scroll;

		public interface IOnValueChangeListener : IJavaObject { void OnValueChange (NumberPicker? picker, int oldVal, int newVal); }
		public interface IOnScrollListener : IJavaObject { void OnScrollStateChange (NumberPicker? view, [GeneratedEnum] NumberPickerScrollState scrollState); }
		public interface IFormatter : IJavaObject { string Format (int value); }
		public class ValueChangeEventArgs : EventArgs
		{
			public ValueChangeEventArgs (NumberPicker? picker, int oldVal, int newVal) { Picker = picker; OldVal = oldVal; NewVal = newVal; }
			public NumberPicker? Picker { get; }
			public int OldVal { get; }
			public int NewVal { get; }
		}
		public class ScrollEventArgs : EventArgs { public NumberPickerScrollState ScrollState { get; set; } }
	}

	public enum NumberPickerScrollState { Idle = 0, TouchScroll = 1, Fling = 2 }

	public enum ScrollState { Idle = 0, TouchScroll = 1, Fling = 2 }

	public partial class DatePicker : FrameLayout
	{
		public DatePicker (Context? context) : base (context) { }
		public DatePicker (Context? context, IAttributeSet? attrs) : base (context, attrs) { }
		protected DatePicker (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }
		public int Year { get; private set; } = DateTime.Today.Year;
		public int Month { get; private set; } = DateTime.Today.Month - 1;
		public int DayOfMonth { get; private set; } = DateTime.Today.Day;
		public long MinDate { get; set; }
		public long MaxDate { get; set; }
		public void UpdateDate (int year, int month, int dayOfMonth) { Year = year; Month = month; DayOfMonth = dayOfMonth; }
	}

	public partial class VideoView : View
	{
		public VideoView (Context? context) : base (context) { }
		public VideoView (Context? context, IAttributeSet? attrs) : base (context, attrs) { }
		protected VideoView (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }
		public bool IsPlaying { get; private set; }
		public int CurrentPosition { get; private set; }
		public int Duration => 0;
		public void SetVideoURI (Android.Net.Uri? uri) { }
		public void SetVideoPath (string? path) { }
		public void SetMediaController (MediaController? controller) { }
		public void SetOnPreparedListener (Android.Media.MediaPlayer.IOnPreparedListener? l) { }
		public void SetOnCompletionListener (Android.Media.MediaPlayer.IOnCompletionListener? l) { }
		public void Start () => IsPlaying = true;
		public void Pause () => IsPlaying = false;
		public void StopPlayback () => IsPlaying = false;
		public void SeekTo (int msec) => CurrentPosition = msec;
		public event EventHandler? Prepared;
		public event EventHandler? Completion;
	}

	public partial class MediaController : FrameLayout
	{
		public MediaController (Context? context) : base (context) { }
		public MediaController (Context? context, IAttributeSet? attrs) : base (context, attrs) { }
		public void SetAnchorView (View? view) { }
		public void SetMediaPlayer (IMediaPlayerControl? player) { }
		public void Show () { }
		public void Hide () { }
		public interface IMediaPlayerControl : IJavaObject { }
	}

	public enum ToastLength { Short = 0, Long = 1 }

	public partial class Toast : Java.Lang.Object
	{
		Toast (string? text) { Text = text; }
		public string? Text { get; }
		public static Toast MakeText (Context? context, string? text, [GeneratedEnum] ToastLength duration) => new Toast (text);
		public static Toast MakeText (Context? context, Java.Lang.ICharSequence? text, [GeneratedEnum] ToastLength duration) => new Toast (text?.ToString ());
		/// <summary>
		/// The resource is not looked up, so Text is null, unlike Android, which shows the
		/// resource's string.
		/// </summary>
		public static Toast MakeText (Context? context, int resId, [GeneratedEnum] ToastLength duration) => new Toast (null);
		public virtual void Show () { }
		public virtual void Cancel () { }
		public virtual void SetGravity ([GeneratedEnum] GravityFlags gravity, int xOffset, int yOffset) { }
	}

	public partial class PopupWindow : Java.Lang.Object
	{
		public PopupWindow (View? contentView, int width, int height) { ContentView = contentView; }
		public PopupWindow (View? contentView, int width, int height, bool focusable) { ContentView = contentView; }
		public View? ContentView { get; set; }
		public bool IsShowing { get; private set; }
		public bool OutsideTouchable { get; set; }
		public void ShowAtLocation (View? parent, [GeneratedEnum] GravityFlags gravity, int x, int y) => IsShowing = true;
		public void ShowAsDropDown (View? anchor) => IsShowing = true;
		public void Dismiss () => IsShowing = false;
		public void SetBackgroundDrawable (Drawable? background) { }
	}

	public partial class Scroller : Java.Lang.Object
	{
		public Scroller (Context? context) { }
	}
}
