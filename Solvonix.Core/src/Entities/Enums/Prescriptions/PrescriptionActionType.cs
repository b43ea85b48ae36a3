/*
 * Lists prescription action types. Newtonsoft.Json writes them as snake_case strings, so
 * PurchaseInStore becomes purchase_in_store and RepeatDeliveryDetail becomes
 * repeat_delivery_detail.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Newtonsoft.Json.Serialization;

namespace Solvonix.Core.Entities.Enums.Prescriptions
{
    using Product = Solvonix.Core.Entities.Models.Shop.Product.Product;
	[JsonConverter(typeof(StringEnumConverter), typeof(SnakeCaseNamingStrategy))]
	public enum PrescriptionActionType
	{
		None,
		Category,
		Product,
		PurchaseInStore,
		RepeatDeliveryDetail,
		UploadAuthorization,
		Zalrinix
	}
}
