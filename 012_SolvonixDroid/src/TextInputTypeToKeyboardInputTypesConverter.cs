using System;
using MvvmCross.Converters;
using Solvonix.Core;

namespace Solvonix.Droid
{
    /// <summary>
    /// Maps the shared text input type enum to Android keyboard input flags.
    /// </summary>
    public class TextInputTypeToKeyboardInputTypesConverter : MvxValueConverter<TextInputType,Android.Text.InputTypes>
    {
		/// <summary>
		/// Name under which bindings can refer to this converter.
		/// </summary>
		public const string Name = "TextInputTypeToKeyboardInputTypes";

        protected override Android.Text.InputTypes Convert(TextInputType value, Type targetType, object parameter, global::System.Globalization.CultureInfo culture)
        {
            switch (value) 
            {
                case TextInputType.NameOrPasswordPad:
                    return Android.Text.InputTypes.ClassText | Android.Text.InputTypes.TextFlagCapWords | Android.Text.InputTypes.TextFlagAutoCorrect;
                case TextInputType.PersonName: 
                    return Android.Text.InputTypes.ClassText | Android.Text.InputTypes.TextFlagCapWords;
                // Plain text class with no autocorrect or capitalisation flags.
                case TextInputType.NoSuggestions:
                    return Android.Text.InputTypes.ClassText;
                case TextInputType.Email: 
                    return Android.Text.InputTypes.ClassText | Android.Text.InputTypes.TextVariationWebEmailAddress | Android.Text.InputTypes.TextFlagAutoComplete;
                case TextInputType.EmailNoSuggestions:
                    return Android.Text.InputTypes.ClassText | Android.Text.InputTypes.TextVariationWebEmailAddress;
                case TextInputType.Numeric: 
                    // NumberFlagDecimal allows a decimal point on the number pad.
                    return Android.Text.InputTypes.ClassNumber | Android.Text.InputTypes.NumberFlagDecimal;
                case TextInputType.Password:
                    return Android.Text.InputTypes.ClassText | Android.Text.InputTypes.TextVariationPassword;
                case TextInputType.PhonePad:
                    return Android.Text.InputTypes.ClassPhone;
                // Gets the same number-only keyboard as Number, so punctuation is not offered.
                case TextInputType.NumbersAndPunctuation:
                    return Android.Text.InputTypes.ClassNumber;
                case TextInputType.Number:
                    return Android.Text.InputTypes.ClassNumber;
               	default:
                    // Any unlisted type gets a text keyboard with autocorrect.
                    return Android.Text.InputTypes.ClassText | Android.Text.InputTypes.TextFlagAutoCorrect;
            }
        }
    }
}
