using System;
using System.Collections.Generic;
using System.Text;
using System.Linq;
using MvvmCross;

using Newtonsoft.Json;
using Solvonix.DataObjects;

namespace Solvonix.Core
{
    /// <summary>
    /// Turns a push payload into a destination view model, its parameter and the data to fetch
    /// first. The flat payload keys are matched case-sensitively, except the view key, which is
    /// lower-cased.
    /// </summary>
    public class PushNavigationParameter : IPushNavigationParameter
    {
        #region const constants
        // these string constants are taken from the notification category
        public const string PetProfileKey = "petprofile";
        public const string StoreLocatorKey = "store";
        public const string ProductKey = "product";
        public const string CategoryKey = "category";
        public const string RepeatDeliveryKey = "repeatdelivery";
        public const string TrackShipmentKey = "trackshipments";
        public const string TrackPalsRewardKey = "trackpalsrewards";
        public const string CampaignDogGrooming = "grooming-dog";
        public const string CampaignGrooming = "grooming";
        #endregion

        #region class constants
        public const string ClassName = "PushNavigationParameter";
        // payload data expected on push notification
        public const string DataKey = "data";
        public const string IosMpKey = "mp";
        public const string MpMessageKey = "mp_message";
        public const string NotificationTitleKey = "title";
        public const string NotificationSubTitleKey = "subtitle";
        public const string NotificationBodyKey = "body";
        public const string NotificationBadgeKey = "badge";
        public const string NotificationCategoryTitleKey = "category_title";
        public const string ViewModelMapKey = "view";
        public const string ViewModelIdKey = "id";
        public const string ProductSkuKey = "sku";
        public const string IosMixPanelCampaignIdKey = "c";
        public const string IosMixPanelMessageIdKey = "m";
        public const string AndroidMixPanelCampaignIdKey = "mp_campaign_id";
        public const string AndroidMixPanelMessageIdKey = "mp_message_id";
        /// <summary>
        /// Replaced in the title with the pet's name by ConfigureForDogGroomingNotification.
        /// </summary>
        public const string PetNamePlaceholder = "[petname]";

        // when another app sends a push to Solvonix, they aren't adjusting in swagger the format of the notifications.
        // they will be out of our hands, but to let their push go through, we will have to apply backwards compatible support
        public const string BackwardsCompatibleDogNamePlaceholder = "Your dog";
        #endregion


        public Type ViewModelMappedType { get; set; }

        /// <summary>
        /// Will only get set if needed
        /// </summary>
        public Type ViewModelMappedParamType { get; set; }

        /// <summary>
        /// Will only get set if needed for navigating to a ViewModel
        /// This value will be converted to the proper type on the receiver side.
        /// For example, an object may need to be a string, and you may be passing an int. 
        /// The receiver will convert int parameter to a string accordingly.
        /// </summary>
        public object ViewModelMappedParamValue { get; set; }
        public string ViewModelMappedKey { get; set; }
        public string MpCampaignIdKey { get; set; }
        public string MpMessageIdKey { get; set; }
        public string MpTitleKey { get; set; }
        public string Title { get; set; }
        public string SubTitle { get; set; }
        public string Body { get; set; }
        public string CategoryTitle { get; set; }
        /// <summary>
        /// Click state numeric value when provided
        /// </summary>
        public int IntParameter { get; set; } = -1;

        /// <summary>
        /// Will always get set from a push
        /// </summary>
        public int CampaignId { get; set; } = -1;

        /// <summary>
        /// Will always get set from a push
        /// </summary>
        public int MessageId { get; set; } = -1;
        public int BadgeNumber { get; set; }
        /// <summary>
        /// Set true only when Init flattens a non-empty payload without throwing.
        /// </summary>
        public bool IsValid { get; set; } // true when properties are set

        /// <summary>
        /// The parsed string key
        /// Either the notification is trying to go somewhere,
        /// or it is down-level or uninteresting and we just want to go to main
        /// </summary>
        public bool HasViewModelKey => !string.IsNullOrEmpty(ViewModelMappedKey);

        /// <summary>
        /// When the parsed key maps to a vm type
        /// This value will be true
        /// </summary>
        public bool HasMappedViewModelType => ViewModelMappedType != null;

        /// <summary>
        /// Used for Analytics tracking.
        /// </summary>
        public bool HasCampaignId => CampaignId > 0;

        /// <summary>
        /// Indicates that the payload has data, we've configured based on this, and it will
        /// push to a location other than main
        /// </summary>
        public bool HasValidTransition { get; set; }

        /// <summary>
        /// Indicates that the payload is analyzed and determined to not need any currently supported transition
        /// This value means we are sending them to MainViewModel
        /// But, while at it, we are able to order grocery, track rewards, track order, repeat delivery order, etc.
        /// (anything that does not have a specific url)
        /// </summary>
        public bool UsesMainTabNavigation { get; set; }

        /// <summary>
        /// Whether to pull down UserAccount (PALS), Shipments, or PetData
        /// </summary>
        public bool NeedsData => NeedsPalsData || NeedsShipmentData || NeedsPetData;
        public bool NeedsPalsData { get; set; }
        public bool NeedsPetData { get; set; }
        public bool NeedsShipmentData { get; set; }

        /// <summary>
        /// True when iOS
        /// This FIELD must be set by consumer in order to work with iOS and Android
        /// </summary>
        public bool IsIosDevice { get; set; }

        /// <summary>
        /// True when Android
        /// This FIELD must be set by consumer in order to work with iOS and Android
        /// </summary>
        public bool IsAndroidDevice { get; set; }

        /// <summary>
        /// The type of app launch
        /// </summary>
        public AppLaunchTypes AppLaunch { get; set; }

        /// <summary>
        /// Will NOT signal push completion, if there is data to fetch
        /// </summary>
        public bool DataFetchCompleted { get; set; }

        /// <summary>
        /// This FIELD must be set by consumer in order to work with iOS and Android
        /// The flat dictionary payload in push notification
        /// ALL parameters go into one dictionary as NVP
        /// Typically will contain data => {r_id:1234567, id:78,901, c:11,213, m:87, title: '1 Free Month of Doctors Direct', subtitle:'Videos Included', body:'Limited Offer ends 9/21', view: 'product', sku:'3708473206173-0'}
        /// </summary>
        private IDictionary<string, object> _payloadParameters;
        /// <summary>
        /// Keeps the dictionary as given, before flattening.
        /// </summary>
        public IDictionary<string, object> PayloadParameters
        {
            get { return _payloadParameters; }
            set { _payloadParameters = value; }
        }

        private Dictionary<string, object> _flatenedDict;
        /// <summary>
        /// The flattened view that Init actually reads from.
        /// </summary>
        public Dictionary<string, object> FlattenedDictionary
        {
            get { return _flatenedDict; }
            set { _flatenedDict = value; }
        }

        /// <summary>
        /// Utilized in case of init failure. Helps track and investigate. Was previously not nullable implicitly.
        /// </summary>
        public static Exception InitException { get; set; }

        /// <summary>
        /// Leaves the Mixpanel key names null, so a later Init call cannot read campaign or message
        /// ids.
        /// </summary>
        public PushNavigationParameter()
        {
        }

        /// <summary>
        /// Constructor based on payload.
        ///
        /// All payloads have the same expectations as the flat map for mixpanel open event with parameters, etc.
        /// Main json in payload object is 'data' for both iOS and Android.
        /// All param parsing will be handled here.
        /// All param parsing for view model types to be mapped and actions to take place in appropriate receiving end homes.
        /// </summary>
        /// <param name="dataDict"></param>
        /// <param name="isIos"></param>
        public PushNavigationParameter(IDictionary<string, object> dataDict, bool isIos = true)
        {
            PayloadParameters = dataDict;
            IsIosDevice = isIos;
            IsAndroidDevice = !isIos;

            // The key names must be chosen before Init, because Init looks up campaign and message
            // ids by these names.
            if (IsIosDevice)
            {
                MpCampaignIdKey = IosMixPanelCampaignIdKey;
                MpMessageIdKey = IosMixPanelMessageIdKey;
            }
            else if (IsAndroidDevice)
            {
                MpCampaignIdKey = AndroidMixPanelCampaignIdKey;
                MpMessageIdKey = AndroidMixPanelMessageIdKey;
            }

            // A null payload throws while flattening and is caught, leaving IsValid false.
            Init(dataDict);
        }

        /// <summary>
        /// The key mathcing WILL take place under the 'data' key of the
        /// push notification 
        ///
        /// Format for a payload that maps to a base vm class:
        /// "data": {
        ///     "[mvx key]" : "[base vm class name]"
        ///     "m": "12345",
        ///     "c": "67890"
        /// }
        /// Format for mpa payload specific for a product:
        /// "data": {
        ///     "view": "product",
        ///     "sku": "978475",
        ///     "m": "12345", 
        ///     "c": "67890"
        /// }
        /// </summary>
        public void Init(IDictionary<string, object> dict)
        {
            try
            {
                var intParam = -1;
                var campaignId = -1;
                var messageId = -1;
                var badgeNumber = 0;

                // JSON-string values are expanded first, so keys nested under "data" are read at
                // the top level.
                var outerPayload = FlattenDictionary(dict);
                FlattenedDictionary = outerPayload;

                if ((outerPayload != null) && (outerPayload.Count > 0))
                {
                    // first get our view map type, campaign id and message id from the payload
                    outerPayload.TryGetValue(PushNavigationParameter.ViewModelMapKey, out var pvm);
                    outerPayload.TryGetValue(PushNavigationParameter.ProductSkuKey, out var prodSku);
                    outerPayload.TryGetValue(PushNavigationParameter.ViewModelIdKey, out var prodId);
                    outerPayload.TryGetValue(PushNavigationParameter.MpMessageKey, out var mpMessage);
                    object campaign = null;
                    object message = null;
                    if (MpCampaignIdKey != null) outerPayload.TryGetValue(MpCampaignIdKey, out campaign);
                    if (MpMessageIdKey != null) outerPayload.TryGetValue(MpMessageIdKey, out message);

                    outerPayload.TryGetValue(PushNavigationParameter.NotificationTitleKey, out var title);
                    outerPayload.TryGetValue(PushNavigationParameter.NotificationSubTitleKey, out var subtitle);
                    outerPayload.TryGetValue(PushNavigationParameter.NotificationBodyKey, out var body);
                    outerPayload.TryGetValue(PushNavigationParameter.NotificationBadgeKey, out var badge);

                    outerPayload.TryGetValue(PushNavigationParameter.NotificationCategoryTitleKey, out var categoryTitle);

                    // Missing, non-numeric, zero or negative values all come out as -1.
                    TryGetIntFromObj(message, out messageId);
                    TryGetIntFromObj(campaign, out campaignId);
                    TryGetIntFromObj(badge, out badgeNumber);

                    // The sku wins when it is a positive integer; the id is used only otherwise.
                    // For example, sku "3708473206173-0" does not parse, so id 78 would be used.
                    if (!TryGetIntFromObj(prodSku, out intParam) && prodId != null)
                    {
                        TryGetIntFromObj(prodId, out intParam);
                    }

                    ViewModelMappedKey = pvm != null ? pvm.ToString() : null;
                    Title = title != null ? title.ToString() : null;
                    // An empty title falls back to the Mixpanel message text.
                    if (string.IsNullOrEmpty(Title))
                    {
                        Title = mpMessage != null ? mpMessage.ToString() : null;
                    }
                    SubTitle = subtitle != null ? subtitle.ToString() : null;
                    Body = body != null ? body.ToString() : null;
                    CategoryTitle = categoryTitle != null ? categoryTitle.ToString() : null;
                    IntParameter = intParam;
                    CampaignId = campaignId;
                    MessageId = messageId;
                    BadgeNumber = 1;

                    // This must run after IntParameter and CategoryTitle are set, because the
                    // product and category cases read them.
                    ConfigViewModel(ViewModelMappedKey);

                    IsValid = true;
                }
            }
            catch (Exception ex)
            { 
                // Kept in a static property so it can be inspected later; every instance shares
                // the last one.
                PushNavigationParameter.InitException = ex;
                var message = ex.Message;
                IsValid = false;
            }
        }

        public override string ToString()
        {
            var log = new StringBuilder();
            log.AppendLine();
            log.AppendLine("**************  PushNavigationParameter properties ******************");
            log.AppendLine($"ViewModelMappedKey: '{ViewModelMappedKey}'");
            log.AppendLine($"ViewModelMappedType: '{ViewModelMappedType}'");
            log.AppendLine($"ViewModelMappedParamType: '{ViewModelMappedParamType}'");
            log.AppendLine($"ViewModelMappedParamValue: '{ViewModelMappedParamValue}'");
            log.AppendLine($"MpCampaignIdKey: '{MpCampaignIdKey}'");
            log.AppendLine($"MpMessageIdKey: '{MpMessageIdKey}'");
            log.AppendLine($"IntParameter: {IntParameter}");
            log.AppendLine($"CampaignId: {CampaignId}");
            log.AppendLine($"MessageId: {MessageId}");
            log.AppendLine($"BadgeNumber: {BadgeNumber}");
            log.AppendLine($"Title: '{Title}'");
            log.AppendLine($"SubTitle: '{SubTitle}'");
            log.AppendLine($"Body: '{Body}'");
            log.AppendLine($"HasViewModelKey: '{HasViewModelKey}'");
            log.AppendLine($"HasMappedViewModelType: '{HasMappedViewModelType}'");
            log.AppendLine($"HasCampaignId: '{HasCampaignId}'");
            log.AppendLine($"DataFetchCompleted: '{DataFetchCompleted}'");
            log.AppendLine($"IsIosDevice: '{IsIosDevice}'");
            log.AppendLine($"IsAndroidDevice: '{IsAndroidDevice}'");
            log.AppendLine($"Device OS: '{GetOS()}'");
            log.AppendLine("**************  PushNavigationParameter properties ******************");
            return log.ToString();
        }

        public string GetOS()
        {
            return this.IsIosDevice ? "ios" : "android";
        }

        /// <summary>
        /// Clears the earlier destination first. An unknown or null key leaves no type and no valid
        /// transition. The Needs*Data flags are not cleared here.
        /// </summary>
        public void ConfigViewModel(string vmMappedKey)
        {
            // Lower-casing makes the match case-insensitive, as long as the constants stay
            // lower-case.
            var key = vmMappedKey?.ToLower();
            ViewModelMappedType = null;
            ViewModelMappedParamType = null;
            ViewModelMappedParamValue = null;
            HasValidTransition = false;
            UsesMainTabNavigation = false;

            switch (key)
            {
                case PushNavigationParameter.PetProfileKey:
                    ILogger logger = null;
                    // Resolution may fail or the container may be absent; the debug log is then
                    // skipped.
                    Mvx.IoCProvider?.TryResolve<ILogger>(out logger);
                    logger?.LogDebugEvent("Reload Event Debug", $"push-navigation-parameter-pet-profile-add-pet");

                    ViewModelMappedType = typeof(IntroStep1ViewModel);
                    ViewModelMappedParamType = null;
                    HasValidTransition = true;
                    break;
                case PushNavigationParameter.ProductKey:
                    ViewModelMappedType = typeof(ProductDetailViewModel);
                    ViewModelMappedParamType = typeof(ProductDetailSetup);
                    ViewModelMappedParamValue = new ProductDetailSetup() { Id = IntParameter.ToString(), ShownFromCart = false };
                    // A missing or non-positive id leaves the type set but gives no valid
                    // transition.
                    HasValidTransition = IntParameter > 0;
                    break;
                case PushNavigationParameter.RepeatDeliveryKey:
                    ViewModelMappedType = typeof(RepeatDeliveryViewModel);
                    HasValidTransition = true;
                    // The destination is reached through the main tabs, not by a direct push.
                    UsesMainTabNavigation = true;
                    break;
                case PushNavigationParameter.StoreLocatorKey:
                    ViewModelMappedType = typeof(StoreLocatorViewModel);
                    HasValidTransition = true;
                    UsesMainTabNavigation = true;
                    break;
                case PushNavigationParameter.CategoryKey:
                    Category cat = new Category() { Id = IntParameter.ToString(), Title = CategoryTitle };
                    ViewModelMappedType = typeof(ProductListViewModel);
                    ViewModelMappedParamType = typeof(FilterParameter);
                    ViewModelMappedParamValue = new FilterParameter(FilterParameterType.Category) { Category = cat };
                    // As with products, the transition needs a positive category id.
                    HasValidTransition = IntParameter > 0;
                    break;
                case PushNavigationParameter.TrackShipmentKey:
                    ViewModelMappedType = typeof(OrderDetailViewModel);
                    HasValidTransition = true;
                    // The shipment must be fetched before navigating; ConfigureShippedNotification
                    // then supplies the order.
                    NeedsShipmentData = true;
                    break;
                case PushNavigationParameter.TrackPalsRewardKey:
                    ViewModelMappedType = typeof(PalsRewardOfferListViewModel);
                    HasValidTransition = true;
                    NeedsPalsData = true;
                    break;
                case PushNavigationParameter.CampaignGrooming:
                    // This blocks while the account is loaded.
                    ConfigureForGroomingNotification();
                    break;
                case PushNavigationParameter.CampaignDogGrooming:
                    ViewModelMappedType = typeof(ServicesViewModel);
                    HasValidTransition = true;
                    NeedsPetData = true;
                    break;
            }
        }

        /// <summary>
        /// When a shipping notification comes, and a shipment is retrieved
        /// Sets shipment sepcific control vm navigation data
        /// </summary>
        public void ConfigureShippedNotification(Solvonix.DataObjects.OrderSimple order)
        {
            // The order must not be null, since its text becomes the body.
            this.Title = "Your order has shipped!";
            this.Body = order.NotificationShippedText;

            ViewModelMappedType = typeof(OrderDetailViewModel);
            ViewModelMappedParamType = typeof(Solvonix.DataObjects.OrderSimple);
            ViewModelMappedParamValue = order;
            HasValidTransition = true;
        }

        /// <summary>
        /// Sets dog-grooming specific control vm navigation data
        /// </summary>
        /// <param name="pet"></param>
        public void ConfigureForDogGroomingNotification(User user, Pet pet, int closestStoreId = 0)
        {
            // copy the pet's name into the title in place of the placeholders
            this.Title = this.Title.Replace(PetNamePlaceholder, pet.Name)
                                   .Replace(BackwardsCompatibleDogNamePlaceholder, pet.Name);
            ViewModelMappedType = typeof(ServicesViewModel);
            HasValidTransition = true;
        }

        /// <summary>
        /// Converts payload into our navigation scheme.
        /// Sets grooming specific control vm data
        /// </summary>
        public void ConfigureForGroomingNotification()
        {
            // Always going after account details
            Mvx.IoCProvider.TryResolve<IAccountService>(out var acctService);
            try
            {
                // Runs synchronously on the calling thread. Failures are ignored, and navigation
                // is set up either way.
                acctService?.GetUserAccountAsync(false, false).GetAwaiter().GetResult();
            }
            catch (Exception ex)
            {
                /* best effort */
            }

            ViewModelMappedType = typeof(ServicesViewModel);
            HasValidTransition = true;
        }

        public bool TryGetIntFromObject(object value, out int intValue)
        {
            intValue = -1;
            return TryGetIntFromObj(value, out intValue);
        }

        /// <summary>
        /// Used internally, and exposed as a convenience to consumers. 
        /// </summary>
        public static bool TryGetIntFromObj(object value, out int intValue)
        {
            var result = false;
            // Null becomes "-1" and fails. Only positive values succeed: "12" gives 12, while "0"
            // gives false and -1.
            if (int.TryParse(value == null ? "-1" : value.ToString(),
                             out var intVal)
                && intVal > 0)
            {
                result = true;
                intValue = intVal;
            }
            else
            {
                intValue = -1;
            }
            return result;
        }

        /// <summary>
        /// Utilized to parse the payload of a push into these values
        /// </summary>
        /// <param name="dict"></param>
        /// <param name="key">The key being search in the payload (case insensitive)</param>
        /// <param name="defaultValue">Value to return if that key is not found</param>
        /// <returns></returns>
        public string GetValueFromDict(IDictionary<string, object> payload, string key, string defaultValue = null)
        {
            return PushNavigationParameter.GetDictValue(payload, key, defaultValue);
        }

        /// <summary>
        /// Utilized to parse the payload of a push into these values
        /// </summary>
        /// <param name="dict"></param>
        /// <param name="key">The key being search in the payload (case insensitive)</param>
        /// <param name="defaultValue">Value to return if that key is not found</param>
        /// <returns></returns>
        public static string GetDictValue(IDictionary<string, object> payload, string key, string defaultValue = null)
        {
            string val = defaultValue;
            // The key is lower-cased for the lookup, so it only matches payload keys stored in
            // lower case. A null value returns the default.
            if (payload != null && !String.IsNullOrEmpty(key) && payload.ContainsKey(key.ToLower()))
            {
                var k = key.ToLower();
                val = payload[k]?.ToString() ?? val;
            }
            return val;
        }

        /// <summary>
        /// Merges nested JSON-string values into one flat map. Inside a nested map, the first copy
        /// of a key wins. A plain key that repeats a key already added throws, as does a null
        /// value.
        /// </summary>
        private static Dictionary<string, object> FlattenDictionary(IDictionary<string, object> dict)
        {
            Dictionary<string, object> flat = new Dictionary<string, object>();
            foreach (var kvp in dict)
            {
                // account for cases where a json string is sent instead of a key value pair
                if (IsJson(kvp.Value.ToString()))
                {
                    Dictionary<string, object> innerDict = JsonConvert.DeserializeObject<Dictionary<string, object>>(kvp.Value.ToString());
                    if (innerDict != null)
                    {
                        Dictionary<string, object> collapsed = FlattenDictionary(innerDict);
                        if (collapsed != null && collapsed.Count > 0)
                        {
                            foreach (var subKvp in collapsed)
                            {
                                if (!flat.ContainsKey(subKvp.Key))
                                {
                                    flat.Add(subKvp.Key.Clone().ToString(), subKvp.Value.Clone());
                                }
                            }
                        }
                        collapsed.Clear();
                        collapsed = null;
                    }
                }
                else
                {
                    flat.Add(kvp.Key.Clone().ToString(), kvp.Value.Clone());
                }
            }
            return flat;
        }

        /// <summary>
        /// Pair to lower level to support analytics and tracking
        /// </summary>
        public Dictionary<string, object> FlattenDataDictionary(IDictionary<string, object> dict)
        {
            return FlattenDictionary(dict);
        }

        /// <summary>
        /// A loose check: any text holding both "{" and "}" counts, so malformed JSON reaches the
        /// parser and can throw.
        /// </summary>
        public static bool IsJson(string targetText)
        {
            return !string.IsNullOrEmpty(targetText) && targetText.Contains("{") && targetText.Contains("}");
        }

        public bool IsJsonText(string targetText)
        {
            return PushNavigationParameter.IsJson(targetText);
        }
    }
}
