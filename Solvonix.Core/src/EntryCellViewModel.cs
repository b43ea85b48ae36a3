/*
 * A view model for one text-entry form cell. It holds the cell's text, title, placeholder, input
 * mode and validation icon state, and offers the commands a bound view fires when editing starts
 * or ends, the text changes, the title is tapped, a barcode is scanned or the password is shown or
 * hidden. Most setters that change what a screen reader should hear rebuild AccessibilityLabel.
 * Validation runs a FluentValidation validator over Value, built from a regex or a rule-builder
 * function given to a constructor. Validate combines that result with an optional callback, sets
 * the icon path and notifies the entry-valid command. Setting InputType presets MaxLength for some
 * types, so set MaxLength after InputType to override the preset.
 */
using System;
using System.Drawing;
using System.Text;
using System.Threading.Tasks;
using FluentValidation;
using FluentValidation.Results;
using MvvmCross;
using MvvmCross.Commands;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace Solvonix.Core
{
    /// <summary>
    /// All constructors but the one taking minimum and maximum lengths chain to the title-only
    /// constructor. That constructor upper-cases the title, clears the icon path and resolves the
    /// platform service.
    /// </summary>
    public class EntryCellViewModel : BaseCellViewModel, IEntryValidationResult
    {
        /// <summary>
        /// Used by OnBarcodeCommand to start a scan. It stays null if the length-range
        /// constructor's TryResolve finds no registration.
        /// </summary>
        private readonly IPlatformService _platformService;

        public const string entry_cell_tag = "entry_cell_tag";
        private string _bindableTag;
        private string _title;
        private string _value;
        private string _hintText;
        /// <summary>
        /// Keeps the placeholder so the Value setter can restore HintText whenever the text becomes
        /// blank again.
        /// </summary>
        private string _tempHintText;
        private bool _enabled = true;
        private ActionButtonType _actionButtonType;
        private System.Drawing.Color _textColor = Colors.SolvonixNewCharcoal;
        private string _validImagePath = ImageStrings.ic_confirmation_check;
        private string _invalidImagePath = ImageStrings.ic_error;
        /// <summary>
        /// The current validation icon image; an empty string means no icon is shown.
        /// </summary>
        private string _validationIconPath;
        private bool _ShallShowAlertIcon = false;
        private bool _validationIconVisible = false;
        private bool _required = false;
        /// <summary>
        /// Only TitleTapped increments this. The change notification is what a bound view receives.
        /// </summary>
        private int _focusAttempts;
        private string _accessibilityLabel;
        private string _accessibilityOverride;
        private bool _secureTextEntry;
        /// <summary>
        /// A value of 0 turns off truncation in the Value setter. InputType overwrites this with 5
        /// for Zip, 14 for Phone and 1000 for TextArea.
        /// </summary>
        private int _maxLength = 512;
        private TextInputType _inputType;
        /// <summary>
        /// When false, a focus-change Validate on an empty value returns at once, so tabbing past a
        /// blank field shows no error icon and notifies nothing.
        /// </summary>
        public bool ValidateEmptyOnFocus = true;
        /// <summary>
        /// When false, passing validation clears the icon instead of showing the check image.
        /// </summary>
        public bool ShowValidIcon;
        public string BindableTag
        {
            get => _bindableTag;
            set => SetProperty(ref _bindableTag, value);
        }

        public bool Enabled
        {
            get => _enabled;
            set
            {
                SetProperty(ref _enabled, value);
                UpdateAccessibilityLabel();
            }
        }

        public System.Drawing.Color TextColor
        {
            get => _textColor;
            set => SetProperty(ref _textColor, value);
        }

        /// <summary>
        /// Read by TextChanged, which trims trailing whitespace from Value when this is set.
        /// </summary>
        public bool DisableSpaceEntry { get; set; }

        public string Title
        {
            get => _title;
            set
            {
                SetProperty(ref _title, value);
                UpdateAccessibilityLabel();
            }
        }

        /// <summary>
        /// Runs in order: truncate, phone-format, toggle the hint, rebuild the label, notify. For
        /// example, with MaxLength 5, "123456" is stored as "12345". Null passes through unchanged,
        /// because the lifted length comparison is false for null.
        /// </summary>
        public string Value
        {
            get => _value;
            set
            {
                _value = value;

                if (MaxLength != 0 && (value?.Length > MaxLength))
                    _value = value?.Substring(0, MaxLength);

                // The formatter receives the incoming text, not the truncated copy. Any exception
                // from resolving or formatting leaves the truncated text in place.
                if (InputType == TextInputType.Phone && !string.IsNullOrWhiteSpace(value))
                {
                    try
                    {
                        var phoneNumberFormatHelper = DependencyService.Get<IPhoneNumberFormatHelper>();
                        _value = phoneNumberFormatHelper.GetPhoneNumber(value);
                    }
                    catch (Exception)
                    {
                    }
                }

                // Reads the processed text. The placeholder is shown only while the field is
                // blank; any entered text clears HintText.
                if (string.IsNullOrWhiteSpace(Value) && !string.IsNullOrWhiteSpace(TempHintText))
                {
                    HintText = TempHintText;
                }
                else
                {
                    HintText = string.Empty;
                }

                UpdateAccessibilityLabel();

                // Raised here because _value is assigned directly above, so the truncated or
                // formatted text stays in place.
                RaisePropertyChanged(() => Value);
            }
        }

        /// <summary>
        /// Set by the owning view model. It is called with the property name and the new value each
        /// time ValidationIconVisible is assigned.
        /// </summary>
        public Action<string, object> RaiseParentInteraction { get; set; }

        public int MaxLength
        {
            get => _maxLength;
            set => SetProperty(ref _maxLength, value);
        }

        public string HintText
        {
            get => _hintText;
            set
            {
                SetProperty(ref _hintText, value);
                UpdateAccessibilityLabel();
            }
        }

        public string TempHintText
        {
            get => _tempHintText;
            set => SetProperty(ref _tempHintText, value);
        }

        public bool HasNullOrEmptyValue => string.IsNullOrEmpty(Value);

        /// <summary>
        /// For example, Title "ZIP" and HintText "12345" give "ZIP (12345)". With no hint it is
        /// just the title.
        /// </summary>
        public string TitleWithPlaceHolder =>
            string.IsNullOrEmpty(HintText)
                ? Title
                : $"{Title} ({HintText})";

        public ActionButtonType ActionButtonType
        {
            get => _actionButtonType;

            set => SetProperty(ref _actionButtonType, value);
        }

        /// <summary>
        /// Keeps ShallShowAlertIcon equal to "path is non-empty" and refreshes the password icon's
        /// spoken text. Every icon change should therefore go through this setter, not the field.
        /// </summary>
        public string ValidationIconPath
        {
            get => _validationIconPath;
            set
            {
                SetProperty(ref _validationIconPath, value);
                SetValidationIconAccessibilityText(value);
                if (!string.IsNullOrEmpty(value))
                {
                    ShallShowAlertIcon = true;
                }
                else
                {
                    ShallShowAlertIcon = false;
                }
            }
        }
        public bool ShallShowAlertIcon
        {
            get => _ShallShowAlertIcon;
            set => SetProperty(ref _ShallShowAlertIcon, value);
        }
        public bool ValidationIconVisible
        {
            get => _validationIconVisible;
            set
            {
                SetProperty(ref _validationIconVisible, value);
                UpdateAccessibilityLabel();
                // Forwards every assignment to the parent callback, even one that leaves the value
                // unchanged.
                RaiseParentInteraction?.Invoke(nameof(ValidationIconVisible), value);
            }
        }

        /// <summary>
        /// Adds "Required." to the spoken label. The required-flag constructor also appends "*" to
        /// the title, and UpdateAccessibilityLabel strips it back out.
        /// </summary>
        public bool Required
        {
            get => _required;
            set
            {
                SetProperty(ref _required, value);
                UpdateAccessibilityLabel();
            }
        }

        public int FocusAttempts
        {
            get => _focusAttempts;
            set => SetProperty(ref _focusAttempts, value);
        }

        public string AccessibilityLabel
        {
            get => _accessibilityLabel;
            set => SetProperty(ref _accessibilityLabel, value);
        }

        /// <summary>
        /// When Title is non-empty, this text replaces the title at the start of the spoken label.
        /// </summary>
        public string AccessibilityOverride
        {
            get => _accessibilityOverride;
            set
            {
                SetProperty(ref _accessibilityOverride, value);
                UpdateAccessibilityLabel();
            }
        }

        public bool SecureTextEntry
        {
            get => _secureTextEntry;
            set => SetProperty(ref _secureTextEntry, value);
        }

        /// <summary>
        /// MaxLength is assigned before the type itself, so a later explicit MaxLength wins.
        /// SecureTextEntry is recomputed on every assignment, so switching away from Password
        /// unmasks the text.
        /// </summary>
        public TextInputType InputType
        {
            get => _inputType;
            set
            {
                if(value == TextInputType.Zip)
                {
                    MaxLength = 5;
                }
                if (value == TextInputType.Phone)
                {
                    MaxLength = 14;
                }
                if (value == TextInputType.TextArea)
                {
                    MaxLength = 1000;
                }
                    SecureTextEntry = value == TextInputType.Password;
                SetProperty(ref _inputType, value);
            }
        }

        public bool IsValueNullOrEmpty => string.IsNullOrEmpty(Value);

        /// <summary>
        /// The lazily created commands are cached in fields, so every binding gets the same
        /// instance.
        /// </summary>
        public IMvxCommand EditingEndedCommand =>
            _editingEndedCommand ?? (_editingEndedCommand = new MvxCommand(EditingEnded));

        public IMvxCommand EditingStartedCommand =>
            _editingStartedCommand ?? (_editingStartedCommand = new MvxCommand(EditingStarted));

        /// <summary>
        /// Has no default. It is assigned from outside and stays null until then.
        /// </summary>
        public IMvxCommand TextChangedCommand { get; set; }

        public IMvxCommand<string> TextChangedWithNewValueCommand =>
            _textChangedWithNewValueCommand ?? (_textChangedWithNewValueCommand =
                new MvxCommand<string>(TextChangedWithNewValue));

        /// <summary>
        /// A null can-execute delegate means the command can always execute.
        /// </summary>
        public IMvxCommand TitleTappedCommand =>
            _titleTappedCommand ?? (_titleTappedCommand = new MvxCommand(TitleTapped, null));

        public IMvxCommand BarcodeCommand =>
            _barcodeCommand ?? (_barcodeCommand = new MvxAsyncCommand(OnBarcodeCommand));

        public bool IsBarcodeButtonVisible
        {
            get => _isBarcodeButtonVisible;
            set => SetProperty(ref _isBarcodeButtonVisible, value);
        }

        public bool IsPasswordHidden { 
            get => _isPasswordHidden;
            set => SetProperty(ref _isPasswordHidden, value);
        }

        public bool IsShowHideButtonVisible {
            get => _isShowHideButtonVisible;
            set => SetProperty(ref _isShowHideButtonVisible, value);
        }

        /// <summary>
        /// Starts as "Show" to match masked text. OnShowPassword flips it along with
        /// SecureTextEntry.
        /// </summary>
        private string _hideShowButtonText = "Show";
        public string HideShowButtonText {
            get => _hideShowButtonText;
            set => SetProperty(ref _hideShowButtonText, value);
        }

        public string PasswordShowHideTextContentDescription
        {
            get => _passwordShowHideTextContentDescription;
            set => SetProperty(ref _passwordShowHideTextContentDescription, value);
        }
        private string _actionButtonContentDescription = "Barcode Scanner";
        public string ActionButtonContentDescription
        {
            get => _actionButtonContentDescription;
            set => SetProperty(ref _actionButtonContentDescription, value);
        }

        /// <summary>
        /// Only SetValidationIconAccessibilityText writes this, and only for password inputs.
        /// </summary>
        public string ValidationFailureText
        {
            get => _validationFailureText;
            set => SetProperty(ref _validationFailureText, value);
        }
        public string SuccessValidationIconText
        {
            get => _successValidationIconText;
            set => SetProperty(ref _successValidationIconText, value);
        }

        public string FailureValidationIconText
        {
            get => _FailureValidationIconText;
            set => SetProperty(ref _FailureValidationIconText, value);
        }

        private bool _isEntryAccessibilityEnabled = true;
        public bool IsEntryAccessibilityEnabled { 
            get => _isEntryAccessibilityEnabled;
            set => SetProperty(ref _isEntryAccessibilityEnabled, value); 
        }

        /// <summary>
        /// SetScanCommand overwrites the cached field. Later reads return the supplied command, but
        /// a view that already bound keeps the instance it read.
        /// </summary>
        public IMvxCommand ScanBarcodeCommand => _scanBarcodeCommand ?? (_scanBarcodeCommand = new MvxCommand(OnShowPassword));
        /// <summary>
        /// Defaults to OnShowPassword. SetPasswordShowHideCommand overwrites the cached field in
        /// the same way.
        /// </summary>
        public IMvxCommand ShowPasswordCommand => _showPasswordCommand ?? (_showPasswordCommand = new MvxCommand(OnShowPassword));
        /// <summary>
        /// Invoked by Validate whenever the combined result is valid.
        /// </summary>
        public Action OnValidateSuccess { get; set; }
        public Action OnTextChanged { get; set; }
        public Action<string> OnTextChangedWithValue { get; set; }
        public bool IsLast { get; set; }

        public string InstanceName { get; set; }

        /// <summary>
        /// Runs a full validation on every read. A cell with no validator always counts as valid.
        /// </summary>
        public bool IsValid => _validator == null || ValidationResult.IsValid;

        /// <summary>
        /// Returns a fresh result per access, and null when no validator was given.
        /// </summary>
        public ValidationResult ValidationResult => _validator?.Validate(this);

        /// <summary>
        /// When true, spoken labels end with "Current value: " and do not include the text itself.
        /// </summary>
        public bool IsFromXFView { get; set; }

        /// <summary>
        /// A null title throws at ToUpper. Setting ValidationIconPath to empty here also sets
        /// ShallShowAlertIcon to false.
        /// </summary>
        public EntryCellViewModel(string title)
        {
            Title = title.ToUpper();
            ValidationIconPath = string.Empty;
            UpdateAccessibilityLabel();
            _platformService = Mvx.IoCProvider.Resolve<IPlatformService>();
        }

        public EntryCellViewModel(string title, string regex, IMvxCommand entryValidCommand) : this(title)
        {
            _validator = new EntryCellViewModelValidator(regex);
            _entryValidCommand = entryValidCommand;
            UpdateAccessibilityLabel();
        }

        public EntryCellViewModel(string title, string placeholder, string regex, IMvxCommand entryValidCommand)
            : this(title)
        {
            _validator = new EntryCellViewModelValidator(regex);
            _entryValidCommand = entryValidCommand;
            HintText = placeholder;
            TempHintText = placeholder;
            UpdateAccessibilityLabel();
        }

        /// <summary>
        /// Value is assigned after the placeholder, so a non-blank starting value clears HintText
        /// while TempHintText still holds the placeholder.
        /// </summary>
        public EntryCellViewModel(string title, string placeholder, string value) : this(title)
        {
            HintText = placeholder;
            TempHintText = placeholder;
            Value = value;
            UpdateAccessibilityLabel();
        }

        public EntryCellViewModel(string title, string placeholder, string value, string regex)
            : this(title, placeholder, value)
        {
            _validator = new EntryCellViewModelValidator(regex);
            HintText = placeholder;
            TempHintText = placeholder;
            UpdateAccessibilityLabel();
        }

        public EntryCellViewModel(string title,
            Func<IRuleBuilder<EntryCellViewModel, string>, IRuleBuilder<EntryCellViewModel, string>> validator)
            : this(title)
        {
            _validator = new EntryCellViewModelValidator(validator);
            UpdateAccessibilityLabel();
        }

        public EntryCellViewModel(string title, string placeholder,
            Func<IRuleBuilder<EntryCellViewModel, string>, IRuleBuilder<EntryCellViewModel, string>> validator,
            IMvxCommand entryValidCommand = null) : this(title, validator)
        {
            _entryValidCommand = entryValidCommand;
            HintText = placeholder;
            TempHintText = placeholder;
            UpdateAccessibilityLabel();
        }

        /// <summary>
        /// This constructor does not chain to this(title), so the title is not upper-cased,
        /// ValidationIconPath stays null and _platformService is resolved here directly.
        /// </summary>
        public EntryCellViewModel(string title, string placeholder, int minLen, int maxLen,
            IMvxCommand entryValidCommand, Func<bool> onValidate = null, Action<string, object> raiseParentInteraction = null)
        {
            // The validator built here works as follows. If minLen is 0, it checks only Length. If
            // minLen is above 0, it also requires a non-null, non-empty value. For example, with 2
            // and 10, "a" fails and "abc" passes. A negative minLen returns a null builder, so no
            // rule is added.
            HintText = placeholder;
            TempHintText = placeholder;
            Title = title;
            Func<IRuleBuilder<EntryCellViewModel, string>, IRuleBuilder<EntryCellViewModel, string>> validator = (arg) =>
            {
                IRuleBuilder<EntryCellViewModel, string> ruleBuilder = null;
                if (minLen == 0)
                {
                    ruleBuilder = arg.Length(minLen, maxLen);
                }
                else if (minLen > 0)
                {
                    ruleBuilder = arg.NotNull().NotEmpty().Length(minLen, maxLen);
                }
                return ruleBuilder;
            };
            _validator = new EntryCellViewModelValidator(validator);
            _entryValidCommand = entryValidCommand;
            _onValidate = onValidate;
            RaiseParentInteraction = raiseParentInteraction;
            UpdateAccessibilityLabel();
            Mvx.IoCProvider.TryResolve(out _platformService);
        }

        public EntryCellViewModel(string title,
            Func<IRuleBuilder<EntryCellViewModel, string>, IRuleBuilder<EntryCellViewModel, string>> validator,
            IMvxCommand entryValidCommand, Func<bool> onValidate = null) : this(title)
        {
            _validator = new EntryCellViewModelValidator(validator);
            _entryValidCommand = entryValidCommand;
            _onValidate = onValidate;
            UpdateAccessibilityLabel();
        }

        public EntryCellViewModel(string title, string placeholder,
            Func<IRuleBuilder<EntryCellViewModel, string>, IRuleBuilder<EntryCellViewModel, string>> validator,
            IMvxCommand entryValidCommand, Func<bool> onValidate = null) : this(title)
        {
            _validator = new EntryCellViewModelValidator(validator);
            _entryValidCommand = entryValidCommand;
            _onValidate = onValidate;
            HintText = placeholder;
            TempHintText = placeholder;
            UpdateAccessibilityLabel();
        }

        /// <summary>
        /// The chained constructor upper-cases the title, but Title is then reassigned from the raw
        /// argument. So "Zip" with isRequired becomes "Zip*". The default maxLength of 0 turns off
        /// truncation, and an empty hint leaves both hint properties null.
        /// </summary>
        public EntryCellViewModel(string title,
            Func<IRuleBuilder<EntryCellViewModel, string>, IRuleBuilder<EntryCellViewModel, string>> validator,
            IMvxCommand entryValidCommand, bool isRequired, Func<bool> onValidate = null, string hint = null,
            int maxLength = 0) : this(title)
        {
            _validator = new EntryCellViewModelValidator(validator);
            _entryValidCommand = entryValidCommand;
            _onValidate = onValidate;
            Required = isRequired;
            Title = isRequired ? title + "*" : title;
            MaxLength = maxLength;
            HintText = !string.IsNullOrEmpty(hint) ? hint : null;
            TempHintText = !string.IsNullOrEmpty(hint) ? hint : null;
            UpdateAccessibilityLabel();
            PasswordShowHideTextContentDescription = "Show password, button";
        }

        /// <summary>
        /// The check image is chosen only when the validator passes and the caller's flag is true.
        /// The icon is kept hidden, although ShallShowAlertIcon becomes true for the non-empty
        /// path.
        /// </summary>
        public void ShowValidationIcons(bool valid)
        {
            ValidationIconPath = (IsValid && valid ? _validImagePath : _invalidImagePath);
            ValidationIconVisible = false;
        }

        /// <summary>
        /// Has an effect only on password inputs. It matches the path against the two image
        /// constants and clears the spoken text for any other path, including an empty one.
        /// </summary>
        public void SetValidationIconAccessibilityText(string validationIconSrc = "")
        {
            if(InputType == TextInputType.Password)
            {
                if (validationIconSrc == _validImagePath)
                {
                    ValidationFailureText = SuccessValidationIconText;
                }
                else if(validationIconSrc == _invalidImagePath)
                {
                    ValidationFailureText = FailureValidationIconText;
                } else
                {
                    ValidationFailureText = "";
                }
            }
        }

        public void SetScanCommand(IMvxCommand command)
        {
            _scanBarcodeCommand = command;
        }

        public void SetPasswordShowHideCommand(IMvxCommand command)
        {
            _showPasswordCommand = command;
        }

        //Action Button and Command methods
        private void EditingEnded()
        {
            if (_validator != null)
            {
                Validate(true);
            }
        }

        private void EditingStarted()
        {
            ClearValidationIcon();
        }

        /// <summary>
        /// The trimmed text goes back through the Value setter, so truncation, formatting and the
        /// hint rules run again before the callback fires.
        /// </summary>
        private void TextChanged()
        {
            ClearValidationIcon();
            if (DisableSpaceEntry)
            {
                Value = Value.TrimEnd();
            }

            OnTextChanged?.Invoke();
        }

        private void TextChangedWithNewValue(string changedValue)
        {
            OnTextChangedWithValue?.Invoke(changedValue);
        }

        private void TitleTapped()
        {
            FocusAttempts++;
        }

        /// <summary>
        /// The early return avoids raising change notifications and the parent callback when no
        /// icon is set.
        /// </summary>
        private void ClearValidationIcon()
        {
            if (string.IsNullOrEmpty(ValidationIconPath))
            {
                return;
            }

            ValidationIconPath = string.Empty;
            ValidationIconVisible = false;
        }

        /// <summary>
        /// The callback is consulted only when a validator exists, and it can only turn a pass into
        /// a failure. For example, a passing validator plus a callback returning false gives the
        /// error icon, made visible. A cell with no validator leaves its icon alone and still
        /// reports success and notifies the command.
        /// </summary>
        public void Validate(bool focusChanged = false) //Cell will try to determine if it should show or hide the check/error icon
        {
            if (string.IsNullOrEmpty(Value) && !ValidateEmptyOnFocus && focusChanged)
            {
                return;
            }

            var isValid = IsValid;

            if (_validator != null)
            {
                var isValidOnValidate = _onValidate?.Invoke();

                if (isValidOnValidate.HasValue)
                {
                    isValid = isValidOnValidate.Value && isValid;
                }

                // Valid with ShowValidIcon gives the check image, valid without it gives an empty
                // path, and invalid gives the error image. Visibility follows from whether a path
                // is set.
                ValidationIconPath = isValid ? ShowValidIcon ? _validImagePath : string.Empty : _invalidImagePath;
                ValidationIconVisible = !string.IsNullOrEmpty(ValidationIconPath);
            }

            if (isValid)
            {
                OnValidateSuccess?.Invoke();
            }

            _entryValidCommand?.RaiseCanExecuteChanged();
        }

        /// <summary>
        /// Sets the error icon without running any validation.
        /// </summary>
        public void ShowErrorIcon()
        {
            ValidationIconPath = _invalidImagePath;
            ValidationIconVisible = true;
        }

        /// <summary>
        /// Builds the spoken label afresh each time. For example, Title "ZIP*", Required, HintText
        /// "12345" and Value "9021" give "ZIP field. Required. Example input: 12345. Current value:
        /// 9021." Password inputs never speak the hint or the value; they say only whether text is
        /// masked. The local builder hides the field of the same name, so the result is stored
        /// through the property.
        /// </summary>
        public void UpdateAccessibilityLabel()
        {
            var _accessibilityLabel = new StringBuilder();
            var fieldTitle =
                string.IsNullOrEmpty(Title)
                    ? "Edit"
                    : string.IsNullOrEmpty(AccessibilityOverride) ? Title.Replace("*", "") : AccessibilityOverride;
            _accessibilityLabel.Append($"{fieldTitle} field. ");
            if (Enabled == false) _accessibilityLabel.Append($"Disabled. ");
            if (Required == true) _accessibilityLabel.Append($"Required. ");
            if (!string.IsNullOrEmpty(HintText) && InputType != TextInputType.Password)
            {
                var hintText = HintText.Replace("*", "");
                _accessibilityLabel.Append($"Example input: {hintText}. ");
            }

            if (!string.IsNullOrEmpty(Value) && InputType != TextInputType.Password)
            {
                if (IsFromXFView)
                {
                    _accessibilityLabel.Append($"Current value: ");
                }
                else
                {
                    _accessibilityLabel.Append($"Current value: {Value}.");
                }
            }

            if (!string.IsNullOrEmpty(Value) && InputType == TextInputType.Password)
            {
                var maskingState = SecureTextEntry ? "masked" : "visible";
                _accessibilityLabel.Append($"Password {maskingState}. Has value entered.");
            }

            AccessibilityLabel = _accessibilityLabel.ToString();
        }

        /// <summary>
        /// The wording names the action the button will take next: while the text is masked, it
        /// offers "Show".
        /// </summary>
        private void SetHideShowPasswordContentDescription()
        {
            PasswordShowHideTextContentDescription = SecureTextEntry
                ? "Show password, button."
                : "Hide password, button.";
        }

        //editor show/hide method 
        public void OnShowPassword()
        {
            SecureTextEntry = !SecureTextEntry;
            HideShowButtonText = SecureTextEntry ? "Show" : "Hide";
            SetHideShowPasswordContentDescription();
            UpdateAccessibilityLabel();
            MessagingCenter.Send(this, "TriggerShowHideTalkBackMessage", PasswordShowHideTextContentDescription);
        }

        /// <summary>
        /// Goes through the Title setter, so the label is rebuilt, but unlike the constructors it
        /// does not upper-case the text.
        /// </summary>
        public void UpdateTitleText(string value)
        {
            Title = value;
        }

        /// <summary>
        /// The scan result is assigned through Value, so truncation, phone formatting and the hint
        /// rules apply to scanned text too.
        /// </summary>
        private async Task OnBarcodeCommand()
        {
            await _platformService.ScanBarcode(null, () => { }, result =>
            {
                Value = result;
            }, true);
        }

        //validation
        private class EntryCellViewModelValidator : AbstractValidator<EntryCellViewModel>
        {
            public EntryCellViewModelValidator(string regex)
            {
                RuleFor(cell => cell.Value).Matches(regex);
            }

            public EntryCellViewModelValidator(Func<IRuleBuilder<EntryCellViewModel, string>, IRuleBuilder<EntryCellViewModel, string>> options)
            {
                options?.Invoke(RuleFor(cell => cell.Value));
            }
        }

        /// <summary>
        /// Backing caches for the lazily created command properties above.
        /// </summary>
        private IMvxCommand _editingEndedCommand;
        private IMvxCommand _editingStartedCommand;
        private IMvxCommand<string> _textChangedWithNewValueCommand;
        private IMvxCommand _titleTappedCommand;
        private IMvxCommand _barcodeCommand;
        private bool _isBarcodeButtonVisible;

        private bool _isPasswordHidden;
        private bool _isShowHideButtonVisible;
        private string _passwordShowHideTextContentDescription;
        private string _validationFailureText;
        private string _successValidationIconText;
        private string _FailureValidationIconText;

        private IMvxCommand _scanBarcodeCommand;
        private IMvxCommand _showPasswordCommand;
        private EntryCellViewModelValidator _validator;
        private IMvxCommand _entryValidCommand;
        private Func<bool> _onValidate;
    }
}
