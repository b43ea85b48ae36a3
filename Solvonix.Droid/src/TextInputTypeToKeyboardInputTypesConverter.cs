/*
 * Maps the shared TextInputType values to Android keyboard input flags, so a bound text field gets
 * the matching keyboard, capitalisation and correction behaviour.
 */
using System;
using MvvmCross.Converters;
using Solvonix.Core;

namespace Solvonix.Droid
{
    public class TextInputTypeToKeyboardInputTypesConverter : MvxValueConverter<TextInputType,Android.Text.InputTypes>
    {
		/// <summary>
		/// The class name without its Converter suffix, kept as a constant.
		/// </summary>
		public const string Name = "TextInputTypeToKeyboardInputTypes";

        protected override Android.Text.InputTypes Convert(TextInputType value, Type targetType, object parameter, global::System.Globalization.CultureInfo culture)
        {
            switch (value) 
            {
                case TextInputType.CapWords:
                    // Each NoCorrection variant below matches its counterpart with the autocorrect
                    // or autocomplete flag removed.
                    return Android.Text.InputTypes.ClassText | Android.Text.InputTypes.TextFlagCapWords | Android.Text.InputTypes.TextFlagAutoCorrect;
                case TextInputType.CapWordsNoCorrection: 
                    return Android.Text.InputTypes.ClassText | Android.Text.InputTypes.TextFlagCapWords;
                case TextInputType.DefaultNoCorrection:
                    return Android.Text.InputTypes.ClassText;
                case TextInputType.Email: 
                    // Email adds autocomplete rather than autocorrect.
                    return Android.Text.InputTypes.ClassText | Android.Text.InputTypes.TextVariationWebEmailAddress | Android.Text.InputTypes.TextFlagAutoComplete;
                case TextInputType.EmailNoCorrection:
                    return Android.Text.InputTypes.ClassText | Android.Text.InputTypes.TextVariationWebEmailAddress;
                case TextInputType.Numeric: 
                    // Numeric alone sets the decimal flag, so it is the only numeric type that
                    // accepts a decimal point.
                    return Android.Text.InputTypes.ClassNumber | Android.Text.InputTypes.NumberFlagDecimal;
                case TextInputType.Password:
                    // The password variation masks the typed characters.
                    return Android.Text.InputTypes.ClassText | Android.Text.InputTypes.TextVariationPassword;
                case TextInputType.Phone:
                    return Android.Text.InputTypes.ClassPhone;
                // Gets the same number-only keyboard as Weight, so punctuation is not offered.
                case TextInputType.Zip:
                    return Android.Text.InputTypes.ClassNumber;
                case TextInputType.Weight:
                    return Android.Text.InputTypes.ClassNumber;
               	// Any value not listed gets a plain text keyboard with autocorrect.
               	default:
                    return Android.Text.InputTypes.ClassText | Android.Text.InputTypes.TextFlagAutoCorrect;
            }
        }
    }
}
