/*
 * Sits between callers and the Solvonix server clients and keeps the app's sign-in state in
 * IsUserLoggedIn, UserEmail and UserPals, alongside the Settings.UserHasLoggedIn flag. LoginAsync
 * and CheckUserLoggedInAsync set that state, and LogoutAsync clears it together with token
 * storage, local caches, client tokens and settings, then announces the change through the
 * messenger. GetUserAccountAsync fills the email and loyalty fields and keeps one user record in
 * the user store under a fixed key. Most other methods pass straight through to the account
 * management client. Pets are converted to and from API values on the way, and curbside calls
 * choose between signed-in and guest-email forms.
 */
using MvvmCross.Plugin.Messenger;
using Solvonix.DataObjects;
using Solvonix.SAL;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Solvonix.Core
{
    public class AccountService : IAccountService
    {
        /// <summary>
        /// Gives access to the access, account management, product and cart clients. All server
        /// work in this class goes through one of them.
        /// </summary>
        private readonly ISolvonixClient _client;
        /// <summary>
        /// Carries PartnerSignedInMessage, AuthenticatedStatusChanged and FoodClubEnrolledMessage
        /// to subscribers.
        /// </summary>
        private readonly IMvxMessenger _messenger;
        private ILogger _logger;
        /// <summary>
        /// Secure storage whose entry for the configured OAuth URL is removed on logout.
        /// </summary>
        private ISecureAccessTokenStorageProvider _oauthTokenProvider;
        private IEventTimingService _eventTimingService;
        /// <summary>
        /// The product and shop landing stores are only cleared here, on logout. The user store
        /// also backs the cached path of GetUserAccountAsync.
        /// </summary>
        private readonly RecentlyViewedProductsStore _productStore;
        private readonly UserStore _UserCache;
        private readonly ShopLandingStore _shopLandingCache;
        /// <summary>
        /// LoginAsync picks among the Google sign-in and Apple coordinator services by token type.
        /// The Google auth service supplies the iOS flag for Google sign-on and is signed out on
        /// every logout.
        /// </summary>
        private readonly IGoogleSignInService _googleSignInService;
        private readonly IGoogleAuthService _googleAuthService;
        private readonly IAppleSignInCoordinatorService _appleSignInCoordinatorService;

        /// <summary>
        /// Fixed key for the single user record. Every record written to the user store here has
        /// its Id overwritten with this value, so reads and writes always target the same key.
        /// </summary>
        private const string _UserDataId = "_UserDataId";

        /// <summary>
        /// Set true after a successful LoginAsync or by CheckUserLoggedInAsync, and false by
        /// LogoutAsync. The curbside methods read it to choose between signed-in and guest calls.
        /// </summary>
        public bool IsUserLoggedIn { get; private set; }
        public string UserEmail { get; private set; }
        /// <summary>
        /// Holds the loyalty card Id when the account's card is valid, otherwise an empty string.
        /// </summary>
        public string UserPals { get; private set; }

        public AccountService(ISolvonixClient client,
                              IMvxMessenger messenger,
                              ISecureAccessTokenStorageProvider oauthTokenProvider,
                              RecentlyViewedProductsStore productStore,
                              UserStore userStore,
                              IEventTimingService eventTimingService,
                              ShopLandingStore shopLandingStore,
                              ILogger logger,
                              IGoogleSignInService googleSignInService,
                              IGoogleAuthService googleAuthService,
                              IAppleSignInCoordinatorService appleSignInCoordinatorService)
        {
            _client = client;
            _productStore = productStore;
            _messenger = messenger;
            _oauthTokenProvider = oauthTokenProvider;
            _UserCache = userStore;
            _eventTimingService = eventTimingService;
            _shopLandingCache = shopLandingStore;
            _logger = logger;
            _googleSignInService = googleSignInService;
            _googleAuthService = googleAuthService;
            _appleSignInCoordinatorService = appleSignInCoordinatorService;
        }

        #region Security v4
        #region Orders

        public Task<OrderDetail> GetOrderAsync(string orderId)
        {
            return _client.AccountManagementClient.GetOrderAsync(orderId);
        }

        #endregion

        #region Me

        public Task<List<Address>> GetAddressesAsync()
        {
            return _client.AccountManagementClient.GetAddressesAsync();
        }

        public Task<OrderHistoryResponse> GetOrdersAsync(int num, int offset, string sort, string filter)
        {
            return _client.AccountManagementClient.GetOrdersAsync(num, offset, sort, filter);
        }

        /// <summary>
        /// usePreviouslyCachedData tries the stored record first. getPgrData is forwarded to every
        /// server call made here and also decides whether a cached record lacking a master id is
        /// acceptable.
        /// </summary>
        public async Task<User> GetUserAccountAsync(bool usePreviouslyCachedData = false, bool getPgrData = false)
        {
            User userData;
            if (usePreviouslyCachedData)
            {
                User retrievedCache = await _UserCache.GetById(_UserDataId);

                // Refetches when the cached record falls short: no master id while pet data is
                // wanted, no UserId (which includes having no cached record), or a UserId that is
                // not an integer. A cached UserId of "12345" is kept and "abc" is refetched. A
                // null record stops at the IsNullOrEmpty test, so TryParse never dereferences it.
                if ((getPgrData && retrievedCache?.UserMasterId is null)
                || string.IsNullOrEmpty(retrievedCache?.UserId)
                || !Int32.TryParse(retrievedCache.UserId, out int _))
                {
                    userData = await _client.AccountManagementClient.GetUserAccountAsync(getPgrData);
                }
                else
                {
                    userData = retrievedCache;
                }

                // A record that came straight from the cache is still written back, with its Id
                // reset to the fixed key.
                if (userData != null)
                {
                    userData.Id = _UserDataId;
                    await _UserCache.UpsertAsync(userData);
                }
            }
            else
            {
                // Skips the cache read entirely but still refreshes the cache with the server's
                // answer.
                userData = await _client.AccountManagementClient.GetUserAccountAsync(getPgrData);
                if (userData != null)
                {
                    userData.Id = _UserDataId;

                    await _UserCache.UpsertAsync(userData);
                }
            }

            if (userData != null)
            {
                UserEmail = userData.Email;
                // IsLoyaltyCardValid guards the LoyaltyCard dereference. An account without a
                // valid card gets an empty string.
                UserPals = userData.IsLoyaltyCardValid ? userData.LoyaltyCard.Id : string.Empty;

                // The partner message goes out only on the uncached path, even when the cached
                // path ended up fetching from the server.
                if (!usePreviouslyCachedData)
                {
                    _messenger.Publish(new PartnerSignedInMessage(this, userData.IsActiveSolvonixPartner));
                }
            }
            else
            {
                // A null account clears both fields but leaves IsUserLoggedIn unchanged.
                UserEmail = string.Empty;
                UserPals = string.Empty;
            }

            // Update Push Notifications properties
            PushNotificationService.SetAirshipNamedUser(userData?.UserMasterId);

            return userData;
        }

        public Task<Address> SaveAddressAsync(Address address, string cameFrom,
            bool validationOverride = false,
            bool returnSuggestions = false)
        {
            return _client.AccountManagementClient.SaveAddressAsync(address, cameFrom, validationOverride, returnSuggestions);
        }

        public Task DeleteAddressAsync(string addressId)
        {
            return _client.AccountManagementClient.DeleteAddressAsync(addressId);
        }

        public Task<PaymentMethod> SavePaymentMethodAsync(PaymentMethod paymentMethod, bool securityCodeValid,
            string avsResponseCode)
        {
            return _client.AccountManagementClient.SavePaymentMethodAsync(paymentMethod, securityCodeValid,
                avsResponseCode);
        }

        public Task DeletePaymentMethodAsync(string paymentMethodId, bool setDefaultPayment)
        {
            return _client.AccountManagementClient.DeletePaymentMethodAsync(paymentMethodId, setDefaultPayment);
        }

        #endregion

        #region PGRController

        /// <summary>
        /// A null list from the server becomes an empty list, so callers can iterate without a null
        /// check. Each returned pet is converted with ParseApiValues before it is handed out.
        /// </summary>
        public async Task<List<Pet>> GetPetsAsync()
        {
            List<Pet> pets = await _client.AccountManagementClient.GetPetsAsync();
            if (pets != null)
            {
                foreach (var pet in pets)
                {
                    pet.ParseApiValues();
                }
                return pets;
            }

            return new List<Pet>();
        }

        /// <summary>
        /// Unlike GetPetsAsync, a missing pet is returned as null rather than replaced.
        /// </summary>
        public async Task<Pet> GetPetAsync(string petId)
        {
            Pet pet = await _client.AccountManagementClient.GetPetAsync(petId);
            if (pet != null)
            {
                pet.ParseApiValues();
            }
            return pet;
        }

        public Task<List<PaymentMethod>> GetPaymentMethodsAsync()
        {
            return _client.AccountManagementClient.GetPaymentMethodsAsync();
        }

        public Task<List<VetInfo>> GetVetsAsync()
        {
            return _client.AccountManagementClient.GetVetsAsync();
        }

        public Task SaveVetAsync(string doctorId, string clinicId)
        {
            return _client.AccountManagementClient.SaveVetAsync(doctorId, clinicId);
        }

        public Task DeleteVetAsync(string id)
        {
            return _client.AccountManagementClient.DeleteVetAsync(id);
        }
        #endregion
        #endregion

        //******************
        // USER
        //******************
        public Task<User> PatchUserAccountAsync(User user, string defaultPalsId, string cameFrom)
        {
            // Records the email in the logger session before the request, so it is set even if the
            // patch then fails. A null user throws NullReferenceException here before any request
            // is made.
            _logger.SetDeviceSessionInfo(user.Email);
            return _client.AccountManagementClient.PatchUserAsync(user, defaultPalsId, cameFrom);
        }

        //******************
        // PGRs
        //******************
        public Task<Pet> PutPetAsync(Pet pet, string cameFromParam = null)
        {
            // Calls SetApiValues on the caller's pet before sending, the counterpart of the
            // ParseApiValues step on the read paths.
            pet.SetApiValues();
            return _client.AccountManagementClient.PutPetAsync(pet, cameFromParam);
        }

        public Task<PetImage> PutPetImageAsync(string petId, byte[] jpegEncodedImageBytes)
        {
            return _client.AccountManagementClient.PutPetImageAsync(petId, jpegEncodedImageBytes);
        }

        public Task DeletePetAsync(string petId)
        {
            return _client.AccountManagementClient.RemovePetAsync(petId);
        }

        /// <summary>
        /// If the provider call throws, the exception propagates and IsUserLoggedIn and
        /// Settings.UserHasLoggedIn keep their earlier values.
        /// </summary>
        public async Task LoginAsync(string username, string password, AuthTokenType loginType, bool tryMergeCart = false)
        {


            _eventTimingService.StartTimingEvent(Core.Timings.Api.Login);
            switch (loginType)
            {
                case AuthTokenType.Password:
                    await _client.AccessManagementClient.LoginAsync(username, password, tryMergeCart);
                    break;
                case AuthTokenType.Google:
                    // For Google, username and password go to the sign-on service as given,
                    // together with the auth service's iOS flag.
                    await _googleSignInService.GoogleSignOn(username, password,_googleAuthService.IsFromIOS(), tryMergeCart);
                    break;
                case AuthTokenType.Apple:
                    await _appleSignInCoordinatorService.SignInWithAppleAsync(username, password, tryMergeCart);
                    break;
                default:
                    // Any other token type is rejected before any sign-in state changes.
                    throw new ArgumentOutOfRangeException(nameof(loginType), loginType, null);
            }

            // Unlike CheckUserLoggedInAsync, login itself publishes no AuthenticatedStatusChanged
            // message.
            IsUserLoggedIn = true;
            Settings.UserHasLoggedIn = true;



            _logger.SetDeviceSessionInfo(username);
            _eventTimingService.StopTimingEvent(Core.Timings.Api.Login);
        }

        public async Task PartnerLoginAsync(string username, string password)
        {
            await _client.AccessManagementClient.PartnerLoginAsync(username, password);
        }

        public async Task LogoutAsync()
        {
            // The four clean-up tasks run concurrently. If any of them fails, awaiting WhenAll
            // throws and every later step in this method is skipped, including the state reset and
            // the signed-out message.
            await Task.WhenAll(new List<Task>
            {
                _oauthTokenProvider.RemoveSecureObject(AppConfig.Environment.APIConfiguration.AuthCredentials.OAuthUrl,
                    true),
                _productStore.ClearCacheAsync(),
                _shopLandingCache.ClearCacheAsync(),
                PathUtility.RemoveAvatarPhotosAsync()
            });

            // Google sign-out runs on every logout, whichever provider the user signed in with.
            await _googleAuthService.SignOutAsync();

            IsUserLoggedIn = false;
            UserEmail = string.Empty;
            UserPals = string.Empty;

            // Invalidates the tokens held by the access, product, account management and cart
            // clients, so later requests do not carry the old session.
            ClearUserServerSessionState();

            // Reset runs before UserHasLoggedIn is written, so the flag ends false whatever Reset
            // does to it.
            Settings.Reset();

            await _UserCache.ClearCacheAsync();

            Settings.UserHasLoggedIn = false;

            // Subscribers hear of the logout only after the stores, tokens and settings above have
            // been cleared.
            _messenger.Publish(new AuthenticatedStatusChanged(this, false));

            // Clear Push Notifications properties
            PushNotificationService.SetAirshipNamedUser(null);
        }

        /// <summary>
        /// Clears only the stored user record. Sign-in state and the other caches stay as they are.
        /// </summary>
        public async Task InvalidateUserCache()
        {
            await _UserCache.ClearCacheAsync();
        }

        private void ClearUserServerSessionState()
        {
            _client.AccessManagementClient.InvalidateTokens();
            _client.ProductClient.InvalidateTokens();
            _client.AccountManagementClient.InvalidateTokens();
            _client.CartClient.InvalidateTokens();
        }

        public async Task<List<PalsRewardOfferRedeemable>> GetPalsRewardsOffersAsync()
        {
            return await _client.AccountManagementClient.GetPalsRewardsOffersAsync();
        }

        public async Task<RewardsInfo> GetPalsRewardsOffersRedeemableAsync()
        {
            return await _client.AccountManagementClient.GetPalsRewardsOffersRedeemableAsync();
        }

        public async Task RedeemPalsRewardOffer(string palsRewardId)
        {
            await _client.AccountManagementClient.RedeemPalsRewardOffer(palsRewardId);
        }

        /// <summary>
        /// checkes to see if user is logged in and sets 'IsUserLoggedIn'. 
        /// </summary>
        public async Task CheckUserLoggedInAsync(bool autoTokenRefresh = false)
        {
            _eventTimingService.StartTimingEvent(Core.Timings.Api.CheckUserLoggedIn);
            // Captures the prior state so that a status message fires only on a transition into
            // the signed-in state.
            bool wasPreviouslyLoggedOut = false;
            if (!IsUserLoggedIn)
            {
                wasPreviouslyLoggedOut = true;
            }
            // Forcing false first means a check that throws leaves the app treated as signed out.
            IsUserLoggedIn = false; // Initialization.

            // Callback handed to the client so it can record the signed-in email in the logger
            // session during the check.
            Action<string> setDeviceSessionInfo = (email) =>
            {
                _logger.SetDeviceSessionInfo(email);
            };

            try
            {
                // Settings.UserHasLoggedIn mirrors the result only when the check returns. It is
                // not written when the check throws.
                IsUserLoggedIn = await _client.AccessManagementClient.CheckUserLoggedInAsync(autoTokenRefresh, setDeviceSessionInfo);
                Settings.UserHasLoggedIn = IsUserLoggedIn;

                if (!IsUserLoggedIn)
                {
                    UserEmail = string.Empty;
                    UserPals = string.Empty;
                }

                // Only a false-to-true change publishes. Staying signed in publishes nothing, and
                // a true-to-false change also publishes nothing here.
                if (IsUserLoggedIn && wasPreviouslyLoggedOut)
                {
                    _messenger.Publish(new AuthenticatedStatusChanged(this, true));
                }
            }
            catch (InvalidSessionCredentialsException isce)
            {
                // Rejected session credentials trigger a full LogoutAsync, which publishes the
                // signed-out status. Other exceptions propagate to the caller.
                _logger.Error(isce);
                await this.LogoutAsync();
            }
            finally
            {
                // Runs on every exit path, including the logout branch and propagating exceptions.
                _eventTimingService.StopTimingEvent(Core.Timings.Api.CheckUserLoggedIn);
            }

        }

        /// <summary>
        /// This and the following token getters each forward one call and await it before returning
        /// the client's token object.
        /// </summary>
        public async Task<WCSMembershipToken> GetMembershipTokenAsync()
        {
            return await _client.AccountManagementClient.GetMembershipTokenAsync();
        }

        public async Task<WCSFoodCoachToken> GetFoodCoachTokenAsync()
        {
            return await _client.AccountManagementClient.GetFoodCoachTokenAsync();
        }

        public async Task<WCSWagToken> GetWAGTokenAsync()
        {
            return await _client.AccountManagementClient.GetWAGToken();
        }

        public async Task<WCSTrainingToken> GetTrainingTokenAsync()
        {
            return await _client.AccountManagementClient.GetTrainingToken();
        }

        public async Task<WCSGroomingToken> GetGroomingTokenAsync()
        {
            return await _client.AccountManagementClient.GetGroomingToken();
        }

        public async Task LogWagError(WagError error)
        {
            await _client.AccountManagementClient.LogWagError(error);
        }

        /// <summary>
        /// Secure values are read, written and cleared on the server through the account management
        /// client, keyed by the caller's string.
        /// </summary>
        public async Task<string> GetSecureValue(string key)
        {
            return await _client.AccountManagementClient.GetSecureValue(key);
        }

        public async Task SetSecureValue(string key, string value)
        {
            await _client.AccountManagementClient.SetSecureValue(key, value);
        }

        public async Task ClearSecureValue(string key)
        {
            await _client.AccountManagementClient.ClearSecureValue(key);
        }

        public async Task<CurbsideStatus> GetCurbsideStatusAsync()
        {
            CurbsideStatus response = null;
            // A guest with a stored guest email queries by that email, and a signed-in user
            // queries their own account. A guest with no stored email makes no call, so the
            // response stays null.
            if (!IsUserLoggedIn && !string.IsNullOrEmpty(Settings.CurrentGuestBopusEmail))
            {
                response = await _client.AccountManagementClient.GetCurbsideStatus(Settings.CurrentGuestBopusEmail);
            }
            else if (IsUserLoggedIn)
            {
                response = await _client.AccountManagementClient.GetCurbsideStatus();
            }
            // No response, or a NONE status, clears the stored curbside settings.
            if (response == null || response.CurbsideOrderStatus == CurbsideOrderStatus.NONE)
            {
                Settings.CleanupCurbside();
            }
            // A new positive order number replaces the stored one after old state is cleared. With
            // 100 stored and 205 returned, settings are cleared and 205 is stored; a response of
            // 100 or 0 changes nothing here.
            if (response != null && response.OrderNumber > 0 && response.OrderNumber != Settings.CurrentCurbsideOrderId)
            {
                Settings.CleanupCurbside();
                Settings.CurrentCurbsideOrderId = response.OrderNumber;
            }
            return response;
        }

        public Task CurbsideImOnMyWayAsync(long orderId)
        {
            return _client.AccountManagementClient.CurbsideImOnMyWayAsync(orderId);
        }

        public Task CurbsideImHereAsync(long orderId, string notifyToken)
        {
            return _client.AccountManagementClient.CurbsideImHereAsync(orderId, notifyToken);
        }

        public Task UpdateCurbsideDetails(long orderId, CurbsideUpdate curbsideUpdate)
        {
            if (IsUserLoggedIn)
            {
                return _client.AccountManagementClient.UpdateCurbsideDetails(orderId, curbsideUpdate);
            }
            else
            {
                // Guests identify the order with the stored guest email, while a signed-in user is
                // identified by the session.
                return _client.AccountManagementClient.UpdateCurbsideDetails(orderId, curbsideUpdate, Settings.CurrentGuestBopusEmail);
            }
        }

        public async Task FoodClubEnrollAsync()
        {
            await _client.AccountManagementClient.FoodClubEnrollAsync();
            // The enrolled message is published only after enrollment completes. A failed call
            // throws before it.
            _messenger.Publish(new FoodClubEnrolledMessage(this));
        }

        public Task<FoodClubResponse> GetFoodClubRewardsAsync()
        {
            return _client.AccountManagementClient.GetFoodClubRewardsAsync();
        }

        public Task<FoodClubCouponDetails> GetFoodClubCouponDetailsAsync(string couponNumber)
        {
            return _client.AccountManagementClient.GetFoodClubCouponDetailsAsync(couponNumber);
        }

        /// <summary>
        /// The cart and repeat delivery variants differ only in which client method receives the
        /// coupon number.
        /// </summary>
        public Task<FoodClubCouponDetails> ApplyFoodClubCouponToCart(string couponNumber)
        {
            return _client.AccountManagementClient.ApplyFoodClubCouponToCart(couponNumber);
        }
        public Task<FoodClubCouponDetails> ApplyFoodClubCouponToRd(string couponNumber)
        {
            return _client.AccountManagementClient.ApplyFoodClubCouponToRd(couponNumber);
        }

        /// <summary>
        /// The pet's master id is forwarded unchanged, and the response is returned as the client
        /// produces it.
        /// </summary>
        public Task<WholeHealthResponse> GetWholeHealthForPetAsync(string petMasterId)
        {
            return _client.AccountManagementClient.GetWholeHealthForPetAsync(petMasterId);
        }
    }
}
