/*
 * Serves the signed-in user from a local cache when a fresh copy exists and from the remote
 * account service otherwise. GetUserAccountAsync reads the cached record and checks it against the
 * caller's flags and a 30-minute age limit. On a refetch it stores the card number in cached
 * settings and then upserts the new record, so the cache and the settings are updated together.
 * The other methods forward their arguments to the account service. SaveAddressAsync first
 * converts its enum to a name string, and GetCurbsideStatusAsync chooses its lookup from the login
 * state or the saved guest email.
 */
using System;
using System.Threading.Tasks;
using Solvonix.Core.Entities.Enums.Data;
using Solvonix.Core.Entities.Extensions;
using Solvonix.Core.Entities.Interfaces.Data;
using Solvonix.Core.Entities.Interfaces.Repositories;
using Solvonix.Core.Entities.Interfaces.Services;
using Solvonix.Core.Entities.Models.Auth;
using Solvonix.Core.Entities.Models.PalsRewards;
using Solvonix.Core.Entities.Models.Shared;

namespace Solvonix.Core.Entities.Implementations.Repositories
{
    using IAccountService = Solvonix.Core.Entities.Interfaces.Services.IAccountService;
    public class AccountServiceRepository : IAccountServiceRepository
    {
        /// <summary>
        /// Maximum age of the cached user, measured from DateLastCached, before GetUserAccountAsync
        /// goes back to the account service.
        /// </summary>
        private const int TimeToRefreshUserAccountInMinutes = 30;

        private readonly IAccountService _accountService;
        private readonly ILocalCacheService _localCacheService;
        private readonly ICachedSettingsHelper _cachedSettingsHelper;

        public AccountServiceRepository(IAccountService accountService, ILocalCacheService localCacheService, ICachedSettingsHelper cachedSettingsHelper)
        {
            _accountService = accountService;
            _localCacheService = localCacheService;
            _cachedSettingsHelper = cachedSettingsHelper;
        }

        /// <summary>
        /// Returns null without reading the cache when nobody is logged in. With the default
        /// arguments, a user cached 20 minutes ago with a non-blank master id is returned as is. At
        /// 31 minutes old, or with forceRefresh true or usePreviouslyCachedData false, the remote
        /// service is called instead.
        /// </summary>
        public async Task<User> GetUserAccountAsync(bool usePreviouslyCachedData = true, bool getPgrData = false, bool forceRefresh = false)
        {
            if (!_cachedSettingsHelper.UserHasLoggedIn)
            {
                return null;
            }

            // The lookup uses a fixed id string, so it does not depend on which user is currently
            // logged in.
            var cachedUser = await _localCacheService.GetByIdAsync<User>("_UserDataId");

            // The cached copy is usable only when the caller allows cached data, a record exists,
            // its master id is not blank and it is no more than 30 minutes old. A record exactly
            // 30 minutes old still counts as fresh.
            var shouldReturnCachedData = usePreviouslyCachedData
                                         && cachedUser != null
                                         && !cachedUser.UserMasterId.IsBlank()
                                         && DateTime.UtcNow.Subtract(cachedUser.DateLastCached) <=
                                         TimeSpan.FromMinutes(TimeToRefreshUserAccountInMinutes);

            if (shouldReturnCachedData && !forceRefresh)
            {
                return cachedUser;
            }

            // getPgrData only affects this remote path, because a cache hit returns the stored
            // record whatever the flag is.
            cachedUser = await _accountService.GetUserAccountAsync(getPgrData);

            // set cached settings
            _cachedSettingsHelper.UserVitalCareNumber = cachedUser?.LoyaltyCard?.CardNumber ?? string.Empty;

            // The upsert runs after every remote fetch, using whatever the service returned, and
            // after the card number setting has been updated.
            await _localCacheService.UpsertAsync(cachedUser);
            return cachedUser;
        }

        public Task DeleteAppAccountAsync()
        {
            return _accountService.DeleteAppAccountAsync();
        }

        public Task DeleteAddressAsync(string addressId)
        {
            return _accountService.DeleteAddressAsync(addressId);
        }

        public Task<Address> SaveAddressAsync(Address newAddress, AddressActionType addressActionType, bool overrideValidation)
        {
            // The action type is sent as its enum member name, so renaming a member changes the
            // string the service receives.
            return _accountService.SaveAddressAsync(newAddress, addressActionType.ToString(), overrideValidation);
        }
        public Task<Address> CreateUserAccountAsync(CreateAccountRequest createAccountRequest, string cameFrom, bool validationOverride = false)
        {
            return _accountService.CreateUserAccountAsync(createAccountRequest, cameFrom, validationOverride);
        }

        public Task SuppliesPerkEnrollAsync()
        {
            return _accountService.SuppliesPerkEnrollAsync();
        }

        public Task FoodClubEnrollAsync()
        {
            return _accountService.FoodClubEnrollAsync();
        }

        public Task<PerksCouponDetails> GetFoodClubCouponDetailsAsync(string couponNumber)
        {
            return _accountService.GetFoodClubCouponDetailsAsync(couponNumber);
        }
        public Task<PerksCouponDetails> GetSuppliesClubCouponDetailsAsync(string couponNumber)
        {
            return _accountService.GetSuppliesClubCouponDetailsAsync(couponNumber);
        }

        public Task<PerksCouponDetails> ApplyFoodClubCouponToCart(string couponNumber)
        {
            return _accountService.ApplyFoodClubCouponToCart(couponNumber);
        }

        public Task<PerksCouponDetails> ApplySuppliesPerksCouponToCart(string couponNumber)
        {
            return _accountService.ApplySuppliesPerksCouponToCart(couponNumber);
        }

        public Task<PerksCouponDetails> ApplyFoodClubCouponToRd(string couponNumber)
        {
            return _accountService.ApplyFoodClubCouponToRd(couponNumber);
        }

        public Task<PerksCouponDetails> ApplySuppliesPerksCouponToRd(string couponNumber)
        {
            return _accountService.ApplySuppliesPerksCouponToRd(couponNumber);
        }

        public Task<Models.Auth.SocialSignInResponse> GoogleConnectAccountAsync(ConnectAccountRequest connectAccountRequest, string cameFrom, bool validationOverride = false)
        {
            return _accountService.GoogleConnectAccountAsync(connectAccountRequest, cameFrom, validationOverride);
        }

        public Task<Models.Auth.SocialSignInResponse> AppleConnectAccountAsync(ConnectAccountRequest connectAccountRequest, string cameFrom, bool validationOverride = false)
        {
            return _accountService.AppleConnectAccountAsync(connectAccountRequest, cameFrom, validationOverride);
        }

        /// <summary>
        /// The login check comes first, so a logged-in user is always queried with a null email
        /// even if a guest email is also saved. Only a blank guest email avoids the network call.
        /// </summary>
        public async Task<CurbsideStatus> GetCurbsideStatusAsync()
        {
            // Get current logged in user or current guest bopus user
            // get status if logged in user
            if (_cachedSettingsHelper.UserHasLoggedIn)
            {
                return await _accountService.GetCurbsideStatusAsync(null);
            }

            // if there is no current bopus user, then return None State
            if (_cachedSettingsHelper.CurrentGuestBopusEmail.IsBlank())
            {
                return new CurbsideStatus { CurbsideOrderStatus = Enums.Shared.CurbsideOrderStatus.NONE };
            }

            // get status by email if user is any bopus user
            return await _accountService.GetCurbsideStatusAsync(_cachedSettingsHelper.CurrentGuestBopusEmail);
        }
    }
}
