/*
 * Collects the string names of API parameters, including query, path and form fields, plus a few
 * screen identifiers, each as a public const string. Because these constants are public, the C#
 * compiler copies each value into every assembly that reads it, so a changed value reaches another
 * assembly only after that assembly is rebuilt. The values mix camelCase, snake_case and
 * capitalized forms, so a key cannot be derived from its identifier and must be copied exactly.
 */
namespace Solvonix.Core.Entities.Constants.Http
{
	public static class ParameterConstants
    {
        // API Constants
        public const string GetPgrData = "pgr";

        /// <summary>
        /// Zipcode gives zipCode, UserZipCode gives userZipCode and ZipCodeUnderscore further down
        /// gives zip_code; these are three distinct strings, so use the one the target call
        /// expects.
        /// </summary>
        public const string Zipcode = "zipCode";
        public const string ProductSku = "productSku";
        /// <summary>
        /// ProductQty and Qty both hold qty, so either one produces the same key, and a check
        /// against one also matches the other.
        /// </summary>
        public const string ProductQty = "qty";
        public const string Latitude = "lat";
        public const string Longitude = "lng";
        public const string Distance = "distance";
        public const string Query = "query";
        public const string Refresh = "refresh";
        public const string Merge = "merge";
        public const string IsPersonalized = "isPersonalized";
        public const string UpdatePrices = "updatePrices";
        public const string SetDefaults = "setDefaults";
        public const string UserZipCode = "userZipCode";
        public const string PageNumber = "pageNumber";
        public const string PageSize = "pageSize";
        public const string ApplyPalsRewards = "applyPalsRewards";
        public const string CvvRespCode = "cvvRespCode";
        public const string AvsRespCode = "avsRespCode";
        public const string Qty = "qty";
        public const string StoreId = "storeId";
        public const string ValidationOverride = "validationOverride";
        public const string Status = "status";
        public const string ResumeNow = "resumeNow";
        public const string CancelReason = "cancelReason";
        /// <summary>
        /// The identifier is ApplyPromoToRd but the value is applyToRd, so search for that string
        /// when tracing where it is sent.
        /// </summary>
        public const string ApplyPromoToRd = "applyToRd";
        public const string DeliveryDay = "deliveryDay";
        public const string Cadence = "cadence";
        public const string Offset = "offset";
        public const string Num = "num";
        public const string Sort = "sort";
        public const string Filter = "filter";
        /// <summary>
        /// Filter and Filters differ only by the trailing s, and they are separate keys.
        /// </summary>
        public const string Filters = "filters";
        public const string CameFrom = "cameFrom";
        public const string IsSuppliesBonus = "isSuppliesBonus";

        public const string PreferredStoreId = "preferredStoreId";
        public const string PickUpAtStore = "pickupAtStore";
        public const string SameDayDeliveryFilter = "sameDayDeliveryFilter";
        public const string Info = "info";
        public const string SetDefaultPayment = "setDefaultPayment";
        public const string ReturnSuggestions = "returnSuggestions";
        public const string SponsoredAdId = "sponsoredAdId";
        public const string UserId = "userId";
        public const string ProductId = "productId";
        public const string CartId = "cartId";
        public const string HasRxOptions = "hasRxOptions";
        public const string AppInternalPetId = "appInternalPetId";
        public const string PgrPetId = "pgrPetId";
        public const string CategoryId = "categoryId";
        public const string SubmissionTime = "submissionTime";
        public const string Service = "service";
        /// <summary>
        /// Grooming, Membership and FoodCoach are capitalized values, unlike the camelCase keys
        /// around them, and any ordinal comparison against them is case-sensitive.
        /// </summary>
        public const string Grooming = "Grooming";
        /// <summary>
        /// StoreNumber uses snake_case store_number, while StoreId above is storeId; they are
        /// separate keys.
        /// </summary>
        public const string StoreNumber = "store_number";
        public const string ApplyToCart = "applyToCart";
        public const string Email = "email";
        public const string Membership = "Membership";
        public const string FoodCoach = "FoodCoach";
        /// <summary>
        /// IsPartialAddress maps to partialAddress without the is prefix, whereas IsRxDiet and
        /// IsPersonalized keep that prefix in their values.
        /// </summary>
        public const string IsPartialAddress = "partialAddress";
        public const string EntDeepLink = "entdeeplink";
        public const string EntDeepLinkPet = "entdeeplinkpet";
        public const string FirstName = "firstName";
        public const string LastName = "lastName";
        public const string PhoneNumber = "phoneNumber";
        public const string File = "file";
        public const string ResponseFormat = "responseFormat";
        public const string PetMasterId = "petMasterId";
        public const string Sku = "sku";
        public const string VetClinicId = "vetClinicId";
        public const string VersionCheck = "versionNumber";
        public const string IsRxDiet = "isRxDiet";
        /// <summary>
        /// The Rx medicine keys share the rxMedicine prefix and carry pet, vet and prescription
        /// fields, while RxChannelCode at the end uses the shorter rx prefix.
        /// </summary>
        public const string RxMedicinePetName = "rxMedicinePetName";
        public const string RxMedicinePetDateOfBirth = "rxMedicinePetDateOfBirth";
        public const string RxMedicinePetWeight = "rxMedicinePetWeight";
        public const string RxMedicineVetCliName = "rxMedicineVetCliName";
        public const string RxMedicineVetPhNo = "rxMedicineVetPhNo";
        public const string RxMedicineVetName = "rxMedicineVetName";
        public const string RxMedicineVetLastName = "rxMedicineVetLastName";
        public const string RxMedicineVetFxNo = "rxMedicineVetFxNo";
        public const string RxMedicinePetType = "rxMedicinePetType";
        public const string RxMedicinePetBreed = "rxMedicinePetBreed";
        public const string RxMedicinePetGender = "rxMedicinePetGender";
        public const string RxMedicinePetAllergic = "rxMedicinePetAllergic";
        public const string RxMedicinePetMedications = "rxMedicinePetMedications";
        public const string RxMedicinePetMedicalConditions = "rxMedicinePetMedicalConditions";
        public const string RxMedicineRcvPrescription = "rxMedicineRcvPrescrition";
        public const string RxMedicineVetClinicId = "rxMedicineVetClinicId";
        public const string RxChannelCode = "rxChannelCode";

        // Path & Query Parameter Key
        public const string ZipCodeUnderscore = "zip_code";
        /// <summary>
        /// Page and limit here are distinct keys from pageNumber, pageSize, offset and num above,
        /// so a paging call must use the pair its endpoint reads.
        /// </summary>
        public const string Page = "page";
        public const string Limit = "limit";
        public const string Radius = "radius";
        public const string IncludeAll = "includeAll";
        public const string InternalHospital = "internal_hospital";

        //FirebaseTagManager keys
        public const string ShopTab = "shopTab";
        /// <summary>
        /// These values name screens for tagging rather than request fields; CategoryView maps to
        /// categoryPage and FilterView maps to filterPage.
        /// </summary>
        public const string CategoryView = "categoryPage";
        public const string FilterView = "filterPage";
        public const string PriductDetailPage = "productDetailPage";
    }
}
