/*
 * Flat set of analytics event properties for a cart or order: fulfillment kinds, size and value,
 * SKUs and names, payment choices, gift cards, per-category purchases and perk flags. Each
 * property carries an explicit JSON name, many with spaces and capitals, so the serialized keys
 * are exactly those strings. Renaming a C# property changes nothing in the output, while editing
 * an attribute string changes the key.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Solvonix.Core.Entities.Models.Shop.Cart
{
    public class MixpanelEventData
    {   
        /// <summary>
        /// These flags are strings rather than bools, so whatever text the caller sets is sent as
        /// is, with no conversion.
        /// </summary>
        [JsonProperty("Has RD")]
        public string HasRd { get; set; }
        [JsonProperty("Has RX")]
        public string HasRx { get; set; }
        [JsonProperty("Has BOPUS")]
        public string HasBopus { get; set; }
        [JsonProperty("Has Curbside")]
        public string HasCurbside { get; set; }
        [JsonProperty("Has Same Day")]
        public string HasSameDay { get; set; }
        [JsonProperty("Complete Care One Time Purchase")]
        public string CompleteCareOneTimePurchase { get; set; }
        [JsonProperty("Complete Care RD Scheduled")]
        public string CompleteCareRdScheduled { get; set; }
        [JsonProperty("Complete Care Empty Categories Fulfilled")]
        public string CompleteCareEmptyCategoriesFulfilled { get; set; }
        /// <summary>
        /// Keys switch to camelCase here, and each key string must stay exactly as written,
        /// including its case.
        /// </summary>
        [JsonProperty("orderConfirmationNumber")]
        public string OrderConfirmationNumber { get; set; }
        /// <summary>
        /// Numeric fields serialize as JSON numbers: cart size as a long, cart value as a double.
        /// </summary>
        [JsonProperty("cartSize")]
        public long CartSize { get; set; }
        [JsonProperty("cartValue")]
        public double CartValue { get; set; }
        [JsonProperty("itemsInCart")]
        public string ItemsInCart { get; set; }
        /// <summary>
        /// Same attribute, given through the named propertyName argument; the key is "SKU List" and
        /// the value is a JSON array.
        /// </summary>
        [JsonProperty(propertyName: "SKU List")]
        public List<string> SkuList { get; set; }
        [JsonProperty("productNames")]
        public string ProductNames { get; set; }
        [JsonProperty("Used Petcopay")]
        public string UsedPetcopay { get; set; }
        [JsonProperty("Used Apple Pay")]
        public string UsedApplePay { get; set; }
        /// <summary>
        /// This key keeps a lowercase first word, "checkout Type", unlike its neighbours.
        /// </summary>
        [JsonProperty("checkout Type")]
        public string CheckoutType { get; set; }
        [JsonProperty("Came From")]
        public string CameFrom { get; set; }
        /// <summary>
        /// Delivery methods and RD order types are lists, serialized as JSON arrays.
        /// </summary>
        [JsonProperty("Delivery Method")]
        public List<string> DeliveryMethod { get; set; }
        [JsonProperty("RD Order Type")]
        public List<string> RdOrderType { get; set; }
        [JsonProperty("paymentMethodType")]
        public string PaymentMethodType { get; set; }
        [JsonProperty("Used Gift Card")]
        public string UsedGiftCard { get; set; }
        /// <summary>
        /// Gift card total is a long, so any fractional amount must be rounded or scaled before it
        /// is set.
        /// </summary>
        [JsonProperty("Gift Card Total")]
        public long GiftCardTotal { get; set; }
        /// <summary>
        /// Per-category purchase flags follow; some keys contain an ampersand, such as "Purchased
        /// Dog Flea &amp; Tick", which the C# names drop.
        /// </summary>
        [JsonProperty("Purchased Dog Nutrition")]
        public string PurchasedDogNutrition { get; set; }
        [JsonProperty("Purchased Dog Dental")]
        public string PurchasedDogDental { get; set; }
        [JsonProperty("Purchased Dog Flea & Tick")]
        public string PurchasedDogFleaTick { get; set; }
        [JsonProperty("Purchased Dog Toys")]
        public string PurchasedDogToys { get; set; }
        [JsonProperty("Purchased Dog Treats & Chews")]
        public string PurchasedDogTreatsChews { get; set; }
        [JsonProperty("Purchased Cat Nutrition")]
        public string PurchasedCatNutrition { get; set; }
        [JsonProperty("Purchased Cat Dental")]
        public string PurchasedCatDental { get; set; }
        [JsonProperty("Purchased Cat Flea & Tick")]
        public string PurchasedCatFleaTick { get; set; }
        [JsonProperty("Purchased Cat Toys")]
        public string PurchasedCatToys { get; set; }
        [JsonProperty("Purchased Cat Treats & Chews")]
        public string PurchasedCatTreatsChews { get; set; }
        [JsonProperty("Purchased Cat Litter")]
        public string PurchasedCatLitter { get; set; }
        [JsonProperty("Purchased Fish Nutrition")]
        public string PurchasedFishNutrition { get; set; }
        [JsonProperty("Purchased Fish Supplies")]
        public string PurchasedFishSupplies { get; set; }
        [JsonProperty("Purchased Reptile Nutrition")]
        public string PurchasedReptileNutrition { get; set; }
        [JsonProperty("Purchased Reptile Supplies")]
        public string PurchasedReptileSupplies { get; set; }
        [JsonProperty("Purchased Small Animal Nutrition")]
        public string PurchasedSmallAnimalNutrition { get; set; }
        [JsonProperty("Purchased Small Animal Supplies")]
        public string PurchasedSmallAnimalSupplies { get; set; }
        [JsonProperty("Purchased Bird Nutrition")]
        public string PurchasedBirdNutrition { get; set; }
        [JsonProperty("Purchased Bird Supplies")]
        public string PurchasedBirdSupplies { get; set; }
        /// <summary>
        /// Perk eligibility flags, strings like the other flags.
        /// </summary>
        [JsonProperty("Nutrition Perk Eligible Purchase Flag")]
        public string NutritionPerkEligiblePurchaseFlag { get; set; }
        [JsonProperty("Supplies Perk Eligible Purchase Flag")]
        public string SuppliesPerkEligiblePurchaseFlag { get; set; }
    }
}
