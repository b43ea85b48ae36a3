/*
 * Lists delivery methods; EnumMember sets each text form, such as pick-up-in-store, for
 * serializers that read that attribute.
 */
using System.Runtime.Serialization;

namespace Solvonix.Core.Entities.Enums.Shop
{
	public enum DeliveryMethodType
	{
		[EnumMember(Value = "pick-up-in-store")]
		PRODUCT_BOPUS_PURCHASING_OPTION_ID,
		[EnumMember(Value = "one-time-delivery")]
		PRODUCT_ONE_TIME_PURCHASING_OPTION_ID,
		[EnumMember(Value = "same-day-delivery")]
		PRODUCT_SAME_DAY_PURCHASING_OPTION_ID
	}
}
