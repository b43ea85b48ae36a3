/*
 * Maps a payment method type to the drawable resource id of its logo, for use by image bindings.
 */
using System;
using Android.Graphics;
using Android.Graphics.Drawables;
using System.Globalization;
using MvvmCross.Converters;
using Solvonix.DataObjects;

namespace Solvonix.Droid
{
    public class PaymentTypeImageConverter : MvxValueConverter<PaymentMethodType, int>
    {
        protected override int Convert (PaymentMethodType value, Type targetType, object parameter, CultureInfo culture)
        {
            switch (value) 
            {
                case PaymentMethodType.AmericanExpress:
                    return Resource.Drawable.imagelibrary_american_express;
                case PaymentMethodType.DiscoverCard: 
                    return Resource.Drawable.imagelibrary_discover_card;
                case PaymentMethodType.Mastercard: 
                    return Resource.Drawable.imagelibrary_mastercard;
                case PaymentMethodType.Paypal: 
                    return Resource.Drawable.imagelibrary_paypal;
                case PaymentMethodType.VenmoAccount:
                    return Resource.Drawable.imagelibrary_venmo_account;
                case PaymentMethodType.ApplePay:
                    return Resource.Drawable.imagelibrary_apple_pay;
                // Google Pay, Visa and generic cards have no logo of their own here and all show
                // the generic card image.
                case PaymentMethodType.GooglePay:
                case PaymentMethodType.Visa:
                case PaymentMethodType.Card:
                    return Resource.Drawable.imagelibrary_card;
                // Any other value yields 0, which is not a resource id.
                default:
                    return 0;
            }
        }
    }
}
