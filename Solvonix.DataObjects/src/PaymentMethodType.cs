/*
 * Payment methods written to JSON by name through StringEnumConverter; the two underscore members
 * use their EnumMember text instead, so Solvonix_MasterCard is written as "Solvonix MasterCard".
 */
#region

using System.Runtime.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

#endregion
namespace Solvonix.DataObjects {
    [JsonConverter(typeof(StringEnumConverter))]
    public enum PaymentMethodType {
        VISA,
        AmericanExpress,
        GiftCard,
        Discover,
        MasterCard,
        paypal,
        SolvonixGiftCard,
        SolvonixCreditCard,
        [EnumMember(Value = "Solvonix MasterCard")]
        Solvonix_MasterCard,
        [EnumMember(Value = "Solvonix uPLCC")]
        Solvonix_uPLCC,
        ApplePay
    }
}
