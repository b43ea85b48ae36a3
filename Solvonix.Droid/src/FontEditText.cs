/*
 * A Material text input that adds font selection, phone-number formatting, length limits, IME
 * action mapping and MvvmCross command hooks to the base edit text. Bindable properties such as
 * BindableTag, ActionButtonType, DoesNotHandleImeNext and FocusAttempts act at the moment they are
 * assigned, so later changes to other state do not re-run them. The constructor sets the font and
 * creates the phone watcher, then calls SetInputType. The InputType override also calls
 * SetInputType, so formatting and filters are applied again whenever the type changes. Focus, text
 * and editor-action callbacks run the bound commands, and gaining focus records the view in a
 * static field shared by all instances.
 */
using System;
using Android.Content;
using Android.Telephony;
using Android.Text;
using Android.Util;
using Android.Widget;
using System.Runtime.CompilerServices;
using AndroidX.Core.Content;
using AndroidX.Core.Content.Resources;
using Java.Util;
using Microsoft.Extensions.Logging;
using MvvmCross;
using MvvmCross.Commands;
using MvvmCross.Platforms.Android;
using Serilog;
using Solvonix.Core;

namespace Solvonix.Droid
{
    [Android.Runtime.Register("solvonix.droid.FontEditText")]
    public class FontEditText : Google.Android.Material.TextField.TextInputEditText
    {
        /// <summary>
        /// Created once in the constructor and attached by SetInputType only for the phone input
        /// type. The same instance is removed and re-added each time, so repeated calls never stack
        /// listeners.
        /// </summary>
        private ITextWatcher _textWatcher;
        private string _bindableTag;
        private bool _doesNotHandleImeNext;
        private int _focusAttempts;
        private ActionButtonType _actionButtonType;

        /// <summary>
        /// Static and shared by all instances. It is set when a view gains focus and is not cleared
        /// when focus is lost, so it can still refer to a view that no longer has focus.
        /// </summary>
        public static EditText CurrentlyFocusedEditText;
        public event EventHandler OnDeletePressed;
        public IMvxCommand EditingStartedCommand { get; set; }
        public IMvxCommand EditingEndedCommand { get; set; }
        public IMvxCommand TextChangedCommand { get; set; }
        public IMvxCommand<string> TextChangedWithNewValueCommand { get; set; }

        public string BindableTag
        {
            get { return _bindableTag; }
            set
            {
                _bindableTag = value;
                // Only the exact value "entry_cell_tag" switches to the montserrat font; any other
                // value, including null, leaves the current typeface.
                if(value != null && value == "entry_cell_tag")
                {
                    Typeface = ResourcesCompat.GetFont(Context, Resource.Font.montserrat);
                }
            }
        }

        public bool DoesNotHandleImeNext
        {
            get { return _doesNotHandleImeNext; }
            set
            {
                _doesNotHandleImeNext = value;
                // Only true has an effect, forcing the Done action. Setting false leaves whatever
                // ImeOptions were already set.
                if (DoesNotHandleImeNext)
                {
                    ImeOptions = Android.Views.InputMethods.ImeAction.Done;
                }
            }
        }

        public string CursorPosition
        {
            get => Text;
            // The assigned value is ignored: any assignment moves the cursor to the end of the
            // current text, or to 0 when Text is null.
            set => SetSelection(Text?.Length ?? 0);
        }

        public int FocusAttempts
        {
            get => _focusAttempts;
            set
            {
                _focusAttempts = value;
                // Each positive assignment requests focus, so a binding can trigger focus again by
                // writing a positive count. Zero or negative values are only stored.
                if (value > 0)
                {
                    RequestFocus();
                }
            }
        }

        public ActionButtonType ActionButtonType
        {
            get => _actionButtonType;
            set
            {
                _actionButtonType = value;
                // Default leaves ImeOptions untouched rather than resetting them.
                if (_actionButtonType != ActionButtonType.Default)
                {
                    SetActionButton(_actionButtonType);
                }
            }
        }

        private void SetActionButton(ActionButtonType actionButtonType)
        {
            // Default and any unlisted value fall through without touching ImeOptions.
            switch (actionButtonType)
            {
                case ActionButtonType.Done:
                    ImeOptions = Android.Views.InputMethods.ImeAction.Done;
                    break;
                case ActionButtonType.Next:
                    ImeOptions = Android.Views.InputMethods.ImeAction.Next;
                    break;
                case ActionButtonType.Previous:
                    ImeOptions = Android.Views.InputMethods.ImeAction.Previous;
                    break;
                case ActionButtonType.Send:
                    ImeOptions = Android.Views.InputMethods.ImeAction.Send;
                    break;
                default:
                    break;
            }
        }


        /// <summary>
        /// Read only inside SetInputType, so a value assigned after the input type was last set
        /// does nothing until InputType is assigned again. A value of 0 or less adds no length
        /// filter.
        /// </summary>
        public int MaximumLength { get; set; }

        protected FontEditText(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) : base(javaReference, transfer)
        { }

        public FontEditText(Context context) : this(context, null)
        {
        }

        public FontEditText(Context context, IAttributeSet attrs) : this(context, attrs, Android.Resource.Attribute.EditTextStyle)
        {
        }

        public FontEditText(Context context, IAttributeSet attrs, int defStyle) : base(context, attrs, defStyle)
        {
            // Uses the FontTextView styleable shared with the other font widgets. customFont is
            // null when the attribute is absent, which makes SetFont pick the semibold resource
            // font.
            var a = context.ObtainStyledAttributes(attrs, Resource.Styleable.FontTextView, defStyle, 0);
            var asset = a.GetString(Resource.Styleable.FontTextView_customFont);

            SetFont(asset);

            // The TypedArray is recycled only after the asset string has been read out of it.
            a.Recycle(); 

            //Give this TextView another filter so that the phone number gets properly formatted
            if (Android.OS.Build.VERSION.SdkInt >= Android.OS.BuildVersionCodes.Lollipop)
            {
                // On Lollipop and later the watcher formats for the US country code; older
                // versions use the parameterless watcher, which follows the device locale.
                _textWatcher = new PhoneNumberFormattingTextWatcher(Locale.Us.Country);
            }
            else
            {
                _textWatcher = new PhoneNumberFormattingTextWatcher();
            }

            SetSingleLine();
            // Applies the phone, number or password handling for the input type the base
            // constructor took from the XML attributes.
            SetInputType(InputType);

            AndroidX.Core.View.ViewCompat.SetAccessibilityDelegate(this, new FontEditTextAccessibilityDelegate());
        }
        
        public override global::Android.Text.InputTypes InputType
        {
            get => base.InputType;
            set
            {
                base.InputType = value;
                // Each type change runs the formatting, watcher and filter setup again.
                SetInputType(value);
            }
        }

        private void SetInputType(InputTypes type)
        {
            // The comparison is exact, so a type that combines ClassPhone with variation flags is
            // handled by the later branches instead.
            if (InputType == InputTypes.ClassPhone)
            {
                // Fix for bug where the number wouldn't show on an EditText when using the Phone value
                var text = Text;
                if (!string.IsNullOrEmpty(text))
                {
                    if (Android.OS.Build.VERSION.SdkInt >= Android.OS.BuildVersionCodes.Lollipop)
                    {
                        // Existing text is formatted once here, and a null result from
                        // FormatNumber keeps the raw text.
                        string formattedString = PhoneNumberUtils.FormatNumber(text, Locale.Us.Country) ?? text;
                        // Parentheses are then removed, so a formatted "(555) 123-4567" becomes
                        // "555 123-4567".
                        var removeSymbols = new[] { "(", ")" };
                        foreach (var symbol in removeSymbols)
                        {
                            formattedString = formattedString.Replace(symbol, string.Empty);
                        }
                        Text = formattedString;
                    }
                    else
                    {
                        Text = PhoneNumberUtils.FormatNumber(text);
                    }
                }
                // Removing before adding keeps exactly one registration of the watcher, however
                // often this method runs.
                RemoveTextChangedListener(_textWatcher);
                AddTextChangedListener(_textWatcher);
                if (MaximumLength > 0)
                {
                    var filters = new IInputFilter[] { new InputFilterLengthFilter(MaximumLength) };
                    // SetFilters replaces any filters already on the view, including one created
                    // from an XML maxLength.
                    SetFilters(filters);
                }
            }
            else if (InputType == InputTypes.ClassNumber)
            {
                if(MaximumLength > 0)
                {
                    var filters = new IInputFilter[] { new InputFilterLengthFilter(MaximumLength) };
                    SetFilters(filters);
                }
            }
            else if (Hint != null && Hint.ToLower().Contains("password"))
            {
                // For all other types, a hint containing "password" in any letter case switches to
                // the montserrat font. It uses the hint present when this method runs.
                Typeface = ResourcesCompat.GetFont(Context, Resource.Font.montserrat);
            }
        }

        public void SetFont(string asset)
        {
            // A null asset means the customFont attribute was missing and selects
            // montserrat_semibold; otherwise FontManager resolves the asset name.
            if (asset == null)
            {
                Typeface = Typeface = ResourcesCompat.GetFont(Context, Resource.Font.montserrat_semibold); ;
                return;
            }

            Typeface = FontManager.GetFont(asset, Context.Assets);
        }

        public override bool OnKeyDown(Android.Views.Keycode keyCode, Android.Views.KeyEvent e)
        {
            if (keyCode == Android.Views.Keycode.Del)
            {
                // The event is raised before the base handles the key, so subscribers still see
                // the text as it was before the deletion.
                OnDeletePressed?.Invoke(this, EventArgs.Empty);
            }
            return base.OnKeyDown(keyCode, e);
        }

        protected override void OnFocusChanged(bool gainFocus, Android.Views.FocusSearchDirection direction, Android.Graphics.Rect previouslyFocusedRect)
        {
            // The base call runs first so focus state is updated before the commands execute.
            base.OnFocusChanged(gainFocus, direction, previouslyFocusedRect);

            if (gainFocus && EditingStartedCommand != null)
            {
                EditingStartedCommand?.Execute();
            }

            if (!gainFocus && EditingEndedCommand != null)
            {
                EditingEndedCommand?.Execute();
            }

            if (gainFocus)
            {
                CurrentlyFocusedEditText = this;
            }
        }

        protected override void OnTextChanged(Java.Lang.ICharSequence text, int start, int lengthBefore, int lengthAfter)
        {
            base.OnTextChanged(text, start, lengthBefore, lengthAfter);

            // This skips only changes that start at 0 and replace nothing, such as typing into an
            // empty field or inserting at the very start. For example, typing "a" into an empty
            // field gives start 0 and lengthBefore 0, so nothing runs. Typing "b" next gives start
            // 1, so both commands run, the second with "ab".
            if ((start > 0) || (start == 0 && lengthBefore > 0))
            {
                TextChangedCommand?.Execute();
                
                if(TextChangedWithNewValueCommand != null)
                {
                    TextChangedWithNewValueCommand?.Execute(text.ToString());
                }
            }
        }
        
        public override void OnEditorAction(Android.Views.InputMethods.ImeAction actionCode)
        {
            base.OnEditorAction(actionCode);
            
            // Only Done closes the keyboard, and only when the top activity is a BaseMvxActivity.
            // ClearFocus then calls OnFocusChanged with gainFocus false, which runs
            // EditingEndedCommand.
            if (actionCode == Android.Views.InputMethods.ImeAction.Done)
            {
                (Mvx.IoCProvider.Resolve<IMvxAndroidCurrentTopActivity>().Activity as BaseMvxActivity)?.DismissSoftKeyboard();
                ClearFocus();
            }
        }

        public override Android.Views.View FocusSearch(Android.Views.FocusSearchDirection direction)
        {
            var view = base.FocusSearch(direction);
            if (view != null)
            {
                // A disabled neighbour is skipped by searching once more from it. The second
                // result is returned without another enabled check, so each call skips at most one
                // disabled view.
                if (!view.Enabled)
                {
                    return view.FocusSearch(direction);
                }
                return view;
            }
            return view;
        }
    }

    // Disabled EditTexts that contain a hint should be able to read it with talkback
    public class FontEditTextAccessibilityDelegate : AndroidX.Core.View.AccessibilityDelegateCompat
    {
        /// <summary>
        /// Sets the node text to the host's content description and keeps the hint, so TalkBack
        /// reads both even when the field is disabled.
        /// </summary>
        public override void OnInitializeAccessibilityNodeInfo(Android.Views.View host,
            AndroidX.Core.View.Accessibility.AccessibilityNodeInfoCompat info)
        {
            base.OnInitializeAccessibilityNodeInfo(host, info);
            var hint = info.HintText;
            // The hint is cleared and put back only when it is non-empty, so an empty hint ends up
            // as null on the node.
            info.HintText = null;
            info.Text = host.ContentDescription;
            if (!string.IsNullOrEmpty(hint))
            {
                info.HintText = hint;
            }
        }
    }
}
