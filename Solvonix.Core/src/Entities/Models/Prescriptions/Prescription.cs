/*
 * Display model for a single prescription: status flags, expiration and alert texts, product and
 * pet details, vet data, refill and repeat-delivery info, and three actionable elements (button,
 * info link, alert link).
 */
using Newtonsoft.Json;
using Solvonix.Core.Entities.Enums.Prescriptions;
using System.Collections.Generic;

namespace Solvonix.Core.Entities.Models.Prescriptions
{
    public class Prescription
    {
        /// <summary>
        /// The status flags are separate properties; nothing in this type keeps them mutually
        /// exclusive.
        /// </summary>
        public bool IsPending { get; set; }
        public bool IsActive { get; set; }
        public bool IsExpired { get; set; }
        public bool IsOutOfRefills { get; set; }
        public string StatusText { get; set; }
        public bool HasExpiration { get; set; }
        public string ExpirationText { get; set; }
        public string ExpirationAccessibilityText { get; set; }

        /// <summary>
        /// Binds HasPositiveAlert to the JSON key spelled exactly as in this attribute, so changing
        /// that string breaks the mapping.
        /// </summary>
        [JsonProperty("hasPostiveAlert")]
        public bool HasPositiveAlert { get; set; }
        public string PositiveAlertText { get; set; }
        public bool HasNegativeAlert { get; set; }
        public string NegativeAlertText { get; set; }
        public string ProductName { get; set; }
        public string ProductSku { get; set; }
        public List<string> RelatedSkuList { get; set; }
        public string ProductImageUrl { get; set; }
        public bool IsRxMedicine { get; set; }
        public bool IsRxDiet { get; set; }
        public string PetName { get; set; }
        public string PetType { get; set; }
        public string PetTypeIcon { get; set; }
        public string PetWeight { get; set; }
        public string VetClinicName { get; set; }
        public bool IsWrittenRx { get; set; }
        public string VetName { get; set; }
        public string RefillFieldName { get; set; }
        public string RefillFieldNameText { get; set; }
        public bool IsRepeatDelivery { get; set; }
        public string NextShipDate { get; set; }
        public string RepeatDeliveryFrequency { get; set; }
        public string RepeatDeliveryText { get; set; }
        public string ButtonText { get; set; }
        /// <summary>
        /// Button, info link and alert link each pair a label with an action type and an action id.
        /// </summary>
        public PrescriptionActionType ButtonActionType { get; set; }
        public string ButtonActionId { get; set; }
        public string InfoLinkText { get; set; }
        public PrescriptionActionType InfoLinkActionType { get; set; }
        public string InfoLinkActionId { get; set; }
        /// <summary>
        /// Nullable, so a missing value (null) stays distinct from an explicit false.
        /// </summary>
        public bool? HasAlertLink { get; set; }
        public string AlertLinkText { get; set; }
        public PrescriptionActionType AlertLinkActionType { get; set; }
        public string AlertLinkActionId { get; set; }

        /// <summary>
        /// Excluded from JSON in both directions, so this flag only holds what code sets after
        /// deserialization.
        /// </summary>
        [JsonIgnore]
        public bool IsUnlimitedRefill { get; set; }
    }
}
