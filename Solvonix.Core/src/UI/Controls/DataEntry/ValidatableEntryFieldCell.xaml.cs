/*
 * A Xamarin.Forms ContentView that pairs a prompt label with a text entry and a validation icon,
 * and exposes its settings as bindable properties. Text changes and loss of focus both lead to
 * ValidateText, which asks the bound ValidatableObject<string> to validate and shows the icon only
 * when validation fails. Setting IsEntryValid to false also runs validation, through its
 * property-changed callback. Tapping anywhere on the cell focuses the entry. Several setter-only
 * properties write straight to named elements created by InitializeComponent.
 */
#region

using System;
using System.Windows.Input;
using Solvonix.Core.Entities.Extensions;
using Solvonix.Core.UI.Controls.Enums;
using Solvonix.Core.UI.Entities.Implementations.Validation;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Keyboard = Xamarin.Forms.Keyboard;

#endregion

namespace Solvonix.Core.UI.Controls.DataEntry
{
    using StringExtensions = Solvonix.Core.Entities.Extensions.StringExtensions;
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ValidatableEntryFieldCell : ContentView
    {
        #region Fields
        public static readonly BindableProperty PromptLabelAccessibilityTextProperty =
            BindableProperty.Create(nameof(PromptLabelAccessibilityText), typeof(string), typeof(ValidatableEntryFieldCell));

        /// <summary>
        /// Defaults to two-way binding, so a bound ValidatableObject instance can be assigned from
        /// either side; ValidateText reads whichever instance is current when it runs.
        /// </summary>
        public static readonly BindableProperty EntryTextProperty =
            BindableProperty.Create(nameof(EntryText), typeof(ValidatableObject<string>),typeof(ValidatableEntryFieldCell), propertyChanged: null, defaultBindingMode : BindingMode.TwoWay);
                

        public static readonly BindableProperty PromptLabelTextProperty =
            BindableProperty.Create(nameof(PromptLabelText), typeof(string), typeof(ValidatableEntryFieldCell));

        public static readonly BindableProperty ValueTextProperty =
            BindableProperty.Create(nameof(ValueText), typeof(string), typeof(ValidatableEntryFieldCell));

        public static readonly BindableProperty ReturnActionTypeProperty = BindableProperty.Create(
            nameof(ReturnActionType), typeof(CustomReturnKeyType), typeof(ValidatableEntryFieldCell),
            defaultValue: CustomReturnKeyType.Done);

        public static readonly BindableProperty EntryAccessibilityTextProperty = BindableProperty.Create(
            nameof(EntryAccessibilityText), typeof(string), typeof(ValidatableEntryFieldCell));

        public static readonly BindableProperty EntryHintTextProperty =
            BindableProperty.Create(nameof(EntryHintText), typeof(string), typeof(ValidatableEntryFieldCell));

        /// <summary>
        /// Defaults to 512 when no value is set.
        /// </summary>
        public static readonly BindableProperty EntryMaxLengthProperty =
            BindableProperty.Create(nameof(EntryMaxLength), typeof(int), typeof(ValidatableEntryFieldCell),
                defaultValue: 512);

        public static readonly BindableProperty ValidationIconPathProperty = BindableProperty.Create(
            nameof(ValidationIconPath), typeof(string), typeof(ValidatableEntryFieldCell));

        public static readonly BindableProperty ValidationFailureAccessibilityTextProperty = BindableProperty.Create(
            nameof(ValidationFailureAccessibilityText), typeof(string), typeof(ValidatableEntryFieldCell));

        public static readonly BindableProperty IsEntryEnabledProperty = BindableProperty.Create(
            nameof(IsEntryEnabled), typeof(bool), typeof(ValidatableEntryFieldCell),
            defaultValue: true);

        public static readonly BindableProperty IsPasswordFieldProperty = BindableProperty.Create(
            nameof(IsPasswordField), typeof(bool), typeof(ValidatableEntryFieldCell),
            defaultValue: false);

        /// <summary>
        /// Defaults to true, and the callback fires only when the value actually changes. A change
        /// from true to false therefore triggers validation, while a change back to true does
        /// nothing.
        /// </summary>
        public static readonly BindableProperty IsEntryValidProperty = BindableProperty.Create(nameof(IsEntryValid),
            typeof(bool), typeof(ValidatableEntryFieldCell), defaultValue: true,
            propertyChanged: OnIsEntryValidPropertyChanged);

        public static readonly BindableProperty TextChangedCommandProperty = BindableProperty.Create(nameof(TextChangedCommand), typeof(ICommand), typeof(ValidatableEntryFieldCell));
        #endregion

        #region Properties
        public ICommand TextChangedCommand
        {
            get => (ICommand) GetValue(TextChangedCommandProperty);
            set => SetValue(TextChangedCommandProperty, value);
        }

        /// <summary>
        /// Plain field, not bindable. Assigning true calls Focus on the entry at that moment;
        /// assigning false only records the value.
        /// </summary>
        public bool HasInitialFocus { get => _hasInitialFocus;
            set
            {
                _hasInitialFocus = value;
                if (value)
                {
                    TextEntry.Focus();
                }
            }
        }

        /// <summary>
        /// Write-only, forwarding to the entry's keyboard. It has no getter, so the current
        /// keyboard can't be read back through the cell.
        /// </summary>
        public Keyboard Keyboard
        {
            set => TextEntry.Keyboard = value;
        }

        public string PromptLabelAccessibilityText
        {
            get => (string) GetValue(PromptLabelAccessibilityTextProperty);
            set => SetValue(PromptLabelAccessibilityTextProperty, value);
        }

        public string PromptLabelText
        {
            get => (string) GetValue(PromptLabelTextProperty);
            set => SetValue(PromptLabelTextProperty, value);
        }

        public string ValueText
        {
            get => (string) GetValue(ValueTextProperty);
            set => SetValue(ValueTextProperty, value);
        }

        public ValidatableObject<string> EntryText
        {
            get => (ValidatableObject<string>) GetValue(EntryTextProperty);
            set => SetValue(EntryTextProperty, value);
        }

        public CustomReturnKeyType ReturnActionType
        {
            get => (CustomReturnKeyType) GetValue(ReturnActionTypeProperty);
            set => SetValue(ReturnActionTypeProperty, value);
        }

        public string EntryAccessibilityText
        {
            get => (string) GetValue(EntryAccessibilityTextProperty);
            set => SetValue(EntryAccessibilityTextProperty, value);
        }

        public string EntryHintText
        {
            get => (string) GetValue(EntryHintTextProperty);
            set => SetValue(EntryHintTextProperty, value);
        }

        public int EntryMaxLength
        {
            get => (int) GetValue(EntryMaxLengthProperty);
            set => SetValue(EntryMaxLengthProperty, value);
        }

        public string ValidationIconPath
        {
            get => (string) GetValue(ValidationIconPathProperty);
            set => SetValue(ValidationIconPathProperty, value);
        }

        public bool IsEntryEnabled
        {
            get => (bool) GetValue(IsEntryEnabledProperty);
            set => SetValue(IsEntryEnabledProperty, value);
        }

        public bool IsEntryValid
        {
            get => (bool) GetValue(IsEntryValidProperty);
            set => SetValue(IsEntryValidProperty, value);
        }

        /// <summary>
        /// Write-only pass-through to the label's AutomationId, which is not stored on the cell
        /// itself.
        /// </summary>
        public string PromptLabelAutomationId
        {
            set => PromptLabel.AutomationId = value;
        }

        public string TextEntryAutomationId
        {
            set => TextEntry.AutomationId = value;
        }

        public bool IsPasswordField
        {
            get => (bool) GetValue(IsPasswordFieldProperty);
            set => SetValue(IsPasswordFieldProperty, value);
        }

        /// <summary>
        /// Write-only pass-through to the entry's placeholder; EntryHintText is a separate bindable
        /// value.
        /// </summary>
        public string EntryPlaceHolderText
        {
            set => TextEntry.Placeholder = value;
        }

        public string ValidationFailureAccessibilityText
        {
            get => (string) GetValue(ValidationFailureAccessibilityTextProperty);
            set => SetValue(ValidationFailureAccessibilityTextProperty, value);
        }
        #endregion

        #region Private Fields
        private bool _hasInitialFocus;
        #endregion

        public ValidatableEntryFieldCell()
        {
            // Must run first: the gesture handler and every pass-through setter use elements that
            // InitializeComponent creates.
            InitializeComponent();

            var singleTapController = new TapGestureRecognizer();

            // Lets a tap anywhere on the cell, not just on the entry itself, move focus into the
            // text entry.
            singleTapController.Tapped += (_, _) => TextEntry.Focus();

            GestureRecognizers.Add(singleTapController);
        }

        private static void OnIsEntryValidPropertyChanged(BindableObject bindable, object oldValue,
            object newValue)
        {
            // A bindable of any other type becomes null here, and the conditional call below then
            // does nothing.
            var cell = bindable as ValidatableEntryFieldCell;

            // Only an invalid state needs to re-run validation, so the icon can reflect the
            // current text.
            if (cell is {IsEntryValid: true})
            {
                return;
            }

            cell?.ValidateText();
        }

        private void TextEntry_OnTextChanged(object sender, TextChangedEventArgs e)
        {
            try
            {
                // Runs on every text change with a null parameter, before any of the filtering
                // below.
                TextChangedCommand?.Execute(default);
                
                // Skips validation when the old text is blank, unchanged, or the new text is
                // empty. Traced examples: "" to "a" skips because the old text is blank; "a" to
                // "ab" validates; "ab" to "" skips because the new length is 0. Clearing the field
                // is therefore only checked when the entry loses focus.
                if (StringExtensions.IsBlank(e.OldTextValue) || e.OldTextValue.Equals(e.NewTextValue) || e.NewTextValue.Length == 0)
                {
                    return;
                }

                // Any exception from the command, the checks or validation lands in the empty
                // catch, so a text change never throws out of this handler.
                ValidateText();
            }
            catch
            {
            }
        }

        private void TextEntry_OnUnfocused(object sender, FocusEventArgs e)
        {
            // Validates without filtering, which covers the cases the text-changed handler skips,
            // such as an emptied field.
            ValidateText();
        }

        private void ValidateText()
        {
            try
            {
                // With no validatable object reported, the method returns and the icon keeps its
                // current visibility.
                if (EntryText.IsNull())
                {
                    return;
                }

                // The icon is shown exactly when Validate returns false and hidden when it returns
                // true; exceptions leave the icon unchanged.
                ValidationIcon.IsVisible = !EntryText.Validate();
            }
            catch (Exception e)
            {
            }
        }
    }
}
