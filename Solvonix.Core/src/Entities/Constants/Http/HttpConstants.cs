/*
 * Holds compile-time string constants for HTTP work: header names and a few fixed header values,
 * OAuth form field names and grant types, Airship and maintenance-bypass keys, user-facing error
 * titles and messages, and validation texts for failed requests. Each member is a const, so the C#
 * compiler copies its value into every place that uses it. Nothing is looked up at run time and no
 * state is kept.
 */
namespace Solvonix.Core.Entities.Constants.Http
{
    /// <summary>
    /// No access modifier is given, so the class is internal and only code in this assembly can use
    /// these constants.
    /// </summary>
    static class HttpConstants
    {
        //Headers
        public const string MuleClientIdKey = "mule_client_id";
        public const string MuleClientSecretKey = "mule_client_secret";
        /// <summary>
        /// Holds the same value as OAuthClientIdKey, client_id, so the header and the OAuth field
        /// share one name, but editing one constant does not change the other.
        /// </summary>
        public const string ClientIdHeaderKey = "client_id";
        public const string ClientAnalyticsIdHeaderKey = "client_analytics_id";
        public const string ClientLastSessionEndKey = "client_last_session_end";
        public const string ClientOSTypeKey = "client_os_type";
        public const string WcTokenHeaderKey = "wctoken";
        public const string WcTrustedTokenHeaderKey = "wctrustedtoken";
        public const string WcUserActivityHeaderKey = "wc_useractivity";
        public const string WcAuthenticationHeaderKey = "wc_authentication";
        public const string ClientBuildNumberKey = "client_build_number";
        public const string ClientBuildNumberValue = "57";
        public const string ClientVersionNumberKey = "client_version_number";
        public const string UserAgentKey = "User-Agent";
        public const string XClientTimezoneOffsetKey = "X-Client-Timezone-Offset";
        public const string ConnectionTypesKey = "connection_types";

        //oAuth
        public const string OAuthGrantTypeKey = "grant_type";
        /// <summary>
        /// These are the two standard OAuth 2.0 grant_type values: password for the resource-owner
        /// grant and client_credentials for an app-only grant.
        /// </summary>
        public const string OAuthPasswordGrantTypeValue = "password";
        public const string OAuthGrantTypeValue = "client_credentials";
        public const string OAuthRedirectUriKey = "redirect_uri";
        public const string OAuthRedirectUriValue = "";
        public const string OAuthClientIdKey = "client_id";
        public const string OAuthClientSecretKey = "client_secret";

        //AirShip
        public const string AirshipChannelId = "airship_channel_id";
        /// <summary>
        /// Holds the same words as AirshipChannelId above in upper case, so the two strings are not
        /// equal under ordinal comparison.
        /// </summary>
        public const string AirshipHeaderKey = "AIRSHIP_CHANNEL_ID";

        // Maintenance
        public const string ByPassMaintMode = "bypass_maint_mode";

        public const string ByPassMaintModeValue = "1";


        //Exception Handling
        public const string DefaultExceptionTitle = "Ruh-oh!";
        public const string DefaultExceptionMessage = "Something went wrong, but we're working on it; please try again later.";
        public const string ConnectionFailureMessage = "Poor network connection, try again.";
        public const string BopusErrorItemExceptionTitle = "Coming Soon";
        public const string LocationNotFoundExceptionTitle = "Location Not Found";
        /// <summary>
        /// Unlike the titles and messages around it, this value and DeepLinkReceivedMessage equal
        /// their own identifiers, so they read as keys rather than as display text.
        /// </summary>
        public const string TokenRefreshRequiredMessage = "TokenRefreshRequiredMessage";
        public const string PaymentExceptionTitle = "Payment Method Error";
        public const string PaymentExceptionMessage = "The credit card number you've entered is invalid, expired, or not able to be processed at this time.  Please check your info and try again later.";
        public const string DeepLinkReceivedMessage = "DeepLinkReceivedMessage";

        // Failed Request Messages
        public const string IsNull = "ValueIsNull";
        /// <summary>
        /// These validation texts mix styles: IsNull and IsNullOrEmpty hold identifier-like tokens,
        /// while the rest are sentences, so any match on them must use the exact string.
        /// </summary>
        public const string IsNullOrEmpty = "IsNullOrEmpty";
        public const string EqualsNull = "equals Null";
        public const string CreditAndGiftCardPropertiesNull = "Both Credit and GiftCard properties are null";
        public const string TokenCollectionIsNull = "Token collection is null";
        public const string TokenCollectionIsEmpty = "Token collection is empty";
        public const string OneOrMoreTokenNullOrEmpty = "One or more token(s) have a value of null or empty";
        public const string OneOrMoreTokenHaveTokenTypeNullOrEmpty = "One or more token(s) have a TokenType of null or empty";
    }
}
