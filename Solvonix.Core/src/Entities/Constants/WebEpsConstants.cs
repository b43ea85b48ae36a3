/*
 * Holds relative endpoint paths and request header names for WebEps calls, grouped in nested
 * static classes. Each group prefixes its paths with its own private Base const. Concatenating
 * consts is done at compile time, so ValidateAccountByNumber is the literal
 * "/AccountAdministration/ValidateAccountByNumber".
 */
namespace Solvonix.Core.Entities.Constants
{
    public class WebEpsConstants
    {
        public class Urls
        {
            public static class AccountAdministration
            {
                /// <summary>
                /// Private to its nested class, so the three Base constants do not clash; changing
                /// one changes the paths in that group only.
                /// </summary>
                private const string Base = "/AccountAdministration";
                public const string ValidateAccountByNumber = Base + "/ValidateAccountByNumber";
                public const string ValidateEncryptedAccount = Base + "/ValidateEncryptedAccount";
            }

            public static class EncryptedTokenAdministration
            {
                private const string Base = "/EncryptedTokenAdministration";
                public const string GetTokensForAccountNumber = Base + "/GetTokensForAccountNumber";
                public const string GetTokensForAuthenticatedPaymentData = Base + "/GetTokensForAuthenticatedPaymentData";
            }

            public static class EndpointAdministration
            {
                private const string Base = "/EndpointAdministration";
                public const string InitializeMobileSession = Base + "/InitializeMobileSession";
                public const string InitializeSessionKey = Base + "/InitializeSessionKey";
                public const string RegisterMobileApplication = Base + "/RegisterMobileApplication";
            }
        }

        /// <summary>
        /// Names of custom request headers, each prefixed with "X-"; HTTP compares header names
        /// without regard to case.
        /// </summary>
        public static class Headers
        {
            public const string LocalTimeOffset = "X-Local-Time-Offset";
            public const string Key = "X-Key";
            public const string Signature = "X-Signature";
            public const string CompanyNumber = "X-CompanyNumber";
            public const string StoreNumber = "X-StoreNumber";
            public const string ReferenceId = "X-ReferenceId";
            public const string InstanceId = "X-InstanceId";
            public const string TimeoutInSeconds = "X-TimeoutInSeconds";
        }
    }
}
