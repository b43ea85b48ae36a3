using System;
using System.Globalization;
using Android.Text;
using Android.Views;
using MvvmCross.Converters;
using Solvonix.Droid;
using Xunit;

namespace Solvonix.Core.Tests.Droid
{
    /// <summary>
    /// The Android head's value converters, run through MvvmCross' converter interface as bindings call them.
    /// </summary>
    public class ConverterTests
    {
        /// <summary>
        /// Invariant culture keeps the results independent of the machine's locale. The target type
        /// is always object and the parameter always null.
        /// </summary>
        static object Convert(IMvxValueConverter converter, object value) => converter.Convert(value, typeof(object), null, CultureInfo.InvariantCulture);

        [Fact]
        public void DipToPixelTruncatesWhilePixelToDipRoundsUp()
        {
            // Both scale by the display density (2.625 on the stand-in's display): 3 dp is 7.875 px.
            if (Android.App.Application.Context == null)
                new Android.App.Application().OnCreate();

            // 7.875 px is cut down to 7.
            Assert.Equal(7, Convert(new DipToPixelConverter(), 3));
            // The same 7.875 rounds up to 8, so the two converters differ by one here.
            Assert.Equal(8, Convert(new PixelToDipConverter(), 3));
        }

        [Fact]
        public void ExpirationDateKeepsDigitsAndPutsASlashAfterTheMonth()
        {
            var converter = new ExpirationDateEntryConverter();

            // Spaces, hyphens and dots are dropped: "1 2-2.5" leaves 1225, and the slash goes
            // after the two month digits.
            Assert.Equal("12/25", Convert(converter, "1 2-2.5"));
            // With no digits after the month, no slash is added.
            Assert.Equal("12", Convert(converter, "12"));
            // Empty input gives null, not an empty string.
            Assert.Null(Convert(converter, ""));
        }

        [Theory]
        [InlineData(typeof(VisibilityValueConverter), ViewStates.Visible, ViewStates.Gone)]
        [InlineData(typeof(InVisibilityValueConverter), ViewStates.Gone, ViewStates.Visible)]
        [InlineData(typeof(InvisibilityConverter), ViewStates.Invisible, ViewStates.Visible)]
        [InlineData(typeof(InvertedInvisibilityConverter), ViewStates.Visible, ViewStates.Invisible)]
        public void VisibilityConvertersMapTrueAndFalse(Type converterType, ViewStates whenTrue, ViewStates whenFalse)
        {
            // Each converter needs a public parameterless constructor for Activator to build it.
            var converter = (IMvxValueConverter)Activator.CreateInstance(converterType);

            Assert.Equal(whenTrue, Convert(converter, true));
            Assert.Equal(whenFalse, Convert(converter, false));
        }

        [Theory]
        [InlineData(TextInputType.Phone, InputTypes.ClassPhone)]
        [InlineData(TextInputType.Zip, InputTypes.ClassNumber)]
        [InlineData(TextInputType.EmailNoCorrection, InputTypes.ClassText | InputTypes.TextVariationWebEmailAddress)]
        [InlineData(TextInputType.CapWordsNoCorrection, InputTypes.ClassText | InputTypes.TextFlagCapWords)]
        [InlineData(TextInputType.TextArea, InputTypes.ClassText | InputTypes.TextFlagAutoCorrect)]
        public void TextInputTypeChoosesTheKeyboard(TextInputType inputType, InputTypes keyboard)
        {
            Assert.Equal(keyboard, Convert(new TextInputTypeToKeyboardInputTypesConverter(), inputType));
        }

        [Fact]
        public void ShowPasswordMasksOnlyWhenTrue()
        {
            Assert.Equal(InputTypes.ClassText | InputTypes.TextVariationPassword, Convert(new BoolToShowPasswordConverter(), true));
            // False gives the visible-password variation alone, without the text class flag that
            // true carries.
            Assert.Equal(InputTypes.TextVariationVisiblePassword, Convert(new BoolToShowPasswordConverter(), false));
        }
    }
}
