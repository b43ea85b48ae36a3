/*
 * Defines string constants whose values are upper-case, underscore-separated setting names,
 * grouped by the kind of value they name: endpoints, client credentials, store numbers, mobile SDK
 * keys and sign-in settings. Every member is a const, so callers in other assemblies embed the
 * string when they compile, and a changed value reaches them only after they are rebuilt. A lookup
 * sees only the string value, so a member can be renamed without changing which setting it names.
 */
namespace Solvonix.Core.Entities.Constants
{
    public class AppSettingConstants
    {
            public const string ApiUrl = "API_URL";
            public const string AssetBucketUrl = "ASSET_BUCKET_URL";

            public const string WagUrl = "WAG_URL";
            public const string MuleClientId = "MULE_CLIENT_ID";
            public const string MuleClientSecret = "MULE_CLIENT_SECRET";
            public const string OAuthResourceUrl = "OAUTH_RESOURCE_URL";
            public const string OAuthResourceClientId = "OAUTH_RESOURCE_CLIENT_ID";
            public const string OAuthClientId = "OAUTH_CLIENT_ID";
            public const string OAuthClientSecret = "OAUTH_CLIENT_SECRET";
            public const string WebEPSCompanyNumber = "WEB_EPS_COMPANY_NUMBER";
            public const string WebEPSStoreNumber = "WEB_EPS_STORE_NUMBER";

            public const string WebEPSApiKey = "WEB_EPS_API_KEY";
            /// <summary>
            /// The member casing differs across this pair (WebEPSApiKey, WebEpsApiSecret), while
            /// both values share the WEB_EPS_ prefix, so refer to each by its exact spelling.
            /// </summary>
            public const string WebEpsApiSecret = "WEB_EPS_API_SECRET";

            public const string AndroidGoogleSignInServiceKey = "ANDROID_GOOGLE_SIGN_IN_KEY";
            public const string AppleGoogleSignInServiceKey = "APPLE_GOOGLE_SIGN_IN_KEY";
            public const string QuaviLiaAndroidKey = "QUAVILIA_ANDROID_KEY";
            public const string QuaviLiaIOSKey = "QUAVILIA_IOS_KEY";
            public const string BranchIOKey = "BRANCH_IO_KEY";
            public const string ApplePayMerchantId = "APPLE_PAY_MERCHANT_ID";
            public const string QuaviLiaAPIToken = "QUAVILIA_API_TOKEN";
            public const string ApplePayAciMerchantId = "APPLE_PAY_ACI_MERCHANT_ID";
            /// <summary>
            /// In this group the member names end in Key but the values do not, and each value
            /// writes its prefix as AUTH_0, with an underscore before the digit.
            /// </summary>
            public const string Auth0AccountLinkUrlKey = "AUTH_0_ACCOUNT_LINK_URL";
            public const string Auth0AudienceKey = "AUTH_0_AUDIENCE";
            public const string Auth0ClientIdKey = "AUTH_0_CLIENT_ID";
            public const string Auth0DomainKey = "AUTH_0_DOMAIN";
            public const string Auth0EmailEncryptKey = "AUTH_0_EMAIL_ENCRYPT_KEY";
            public const string Auth0ScopesKey = "AUTH_0_SCOPES";
            public const string Auth0ClientSecretKey = "AUTH_0_CLIENT_SECRET";

            public const string AdobeAnalyticsKey = "ADOBE_ANALYTICS_KEY";

            public const string NewRelicIOSKey = "NEWRELIC_IOS_KEY";
            public const string NewRelicAndroidKey = "NEWRELIC_ANDROID_KEY";
    }
}
