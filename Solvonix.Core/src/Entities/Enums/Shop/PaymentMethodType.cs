using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.Runtime.Serialization;

namespace Solvonix.Core.Entities.Enums.Shop
{
    /// <summary>
    /// Serialized by name; EnumMember values replace the name for the two Solvonix cards, and
    /// paypal stays lower case as it is sent.
    /// </summary>
    [JsonConverter(typeof(StringEnumConverter))]
    public enum PaymentMethodType
    {
        VISA = 0,
        AmericanExpress,
        GiftCard,
        Discover,
        MasterCard,
        paypal,
        SolvonixGiftCard,
        SolvonixCreditCard,
        /// <summary>
        /// The serialized value contains a space.
        /// </summary>
        [EnumMember(Value = "Solvonix MasterCard")]
        Solvonix_MasterCard,
        [EnumMember(Value = "Solvonix uPLCC")]
        Solvonix_uPLCC,
        APPLEPAY
    }
}
