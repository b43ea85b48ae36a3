/*
 * Names the cache and its entry keys. Four session keys are built from UrlConstants token
 * addresses, so reading them runs the UrlConstants type initialization, which needs the API
 * configuration in place.
 */
using Solvonix.Core.Entities.Constants.Http;

namespace Solvonix.Core.Entities.Constants.Data
{
    public class LocalCacheConstants
    {
        public const string LocalCacheName = "solvonix";
        public const string ProductListingStore = "ProductListingStore";
        /// <summary>
        /// Recomputed on each read. OAuthUrl is BaseUrl + "/token", so this key is "wc:" + BaseUrl
        /// + "/token". The Old variant uses the fixed OldOAuthUrl, so it does not change with the
        /// configured host.
        /// </summary>
        public static string WCSessionIdKey => "wc:" + UrlConstants.OAuthUrl;
        public static string OldWCSessionIdKey => "wc:" + UrlConstants.OldOAuthUrl;
        /// <summary>
        /// Unlike the two properties above, these are plain static fields, set once during type
        /// initialization, and without readonly they can be reassigned.
        /// </summary>
        public static string UserSessionKey = UrlConstants.OAuthUrl;
        public static string OldUserSessionKey = UrlConstants.OldOAuthUrl;
        public const string StaticDataKey = "StaticData";
        public const string StaticDataConfigFieldKey = "StaticDataConfigField";
        public const string SignInWithAppleUserIdKey = "SignInWithAppleUserId";
        public const string UserDataIdKey = "_UserDataId";
        public const string CompleteCareDataKey = "CompleteCareData";
        public const string MembershipDataKey = "MembershipData";
        public const string MyStoreKey = "MyStoreKey";
        public const string ShopLandingPageDataKey = "ShopLandingPageDataKey";
        public const string RecentlyViewedProductListingKey = "RecentlyViewedProductListingKey";

        public const string StaticDataBreedsKey = "StaticDataBreedsKey";

        public const string StaticDataLinksKey = "StaticDataLinksKey";

        public const string StaticDataPLPSortsKey = "StaticDataPLPSortsKey";

        public const string StaticDataRdCadenceKey = "StaticDataRdCadenceKey";

        public const string StaticDataRdCheckOutCadenceKey = "StaticDataRdCheckOutCadenceKey";

        public const string StaticDataPetTypesKey = "StaticDataPetTypesKey";

        public const string StaticDataConfigFieldsKey = "StaticDataConfigFieldsKey";
    }
}
