using System;
using System.Globalization;
using Solvonix.Core;
using Xamarin.Forms;
using Xunit;

namespace Solvonix.Core.Tests.Core
{
    public class FormattingTests
    {
        [Fact]
        public void PricesAreUsDollarsWithALeadingMinus()
        {
            Assert.Equal("$1,234.50", 1234.5m.AsUSDollars());
            Assert.Equal("-$5.00", (-5m).AsUSDollars());
        }

        [Fact]
        public void TheInverseBoolConverterInvertsBothWays()
        {
            IValueConverter converter = new InverseBoolConverter();

            Assert.Equal(false, converter.Convert(true, typeof(bool), null, CultureInfo.InvariantCulture));
            Assert.Equal(false, converter.ConvertBack(true, typeof(bool), null, CultureInfo.InvariantCulture));
        }

        [Fact]
        public void InboxDatesReadAsTimeAgoRoundedUp()
        {
            Assert.Equal("just now", DateTime.Now.AddSeconds(-10).ToPrettyDateFormatString());
            Assert.Equal("yesterday", DateTime.Now.AddDays(-1).AddHours(-1).ToPrettyDateFormatString());
            Assert.Equal("2 weeks ago", DateTime.Now.AddDays(-8).ToPrettyDateFormatString());
            Assert.Equal("2 months ago", DateTime.Now.AddDays(-31).ToPrettyDateFormatString());
            Assert.Null(DateTime.Now.AddDays(2).ToPrettyDateFormatString());
        }

        [Fact]
        public void StatesAreStoredAsTheirPostalAbbreviation()
        {
            Assert.Equal("TX", StateStrings.GetStateAbbreviation("Texas"));
            Assert.Equal("NY", StateStrings.GetStateAbbreviation("ny"));
            Assert.Equal("Ontario", StateStrings.GetStateAbbreviation("Ontario"));
            Assert.Equal("AL", StateStrings.States["Alabama"]);
        }

        [Fact]
        public void WalletCardNamesMapToPaymentMethodTypes()
        {
            Assert.Equal(Solvonix.DataObjects.PaymentMethodType.Solvonix_uPLCC, "Solvonix uPLCC".ToPaymentMethodType());
            Assert.Equal(Solvonix.DataObjects.PaymentMethodType.paypal, "PayPal".ToPaymentMethodType());
            Assert.Equal(Solvonix.DataObjects.PaymentMethodType.VISA, "unknown card".ToPaymentMethodType());
        }
    }
}
