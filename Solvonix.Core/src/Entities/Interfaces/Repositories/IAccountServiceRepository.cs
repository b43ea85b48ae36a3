/*
 * Declares the data-access contract for accounts. It loads the user record with caching switches,
 * deletes the account or an address, saves addresses and creates accounts. It also enrolls in the
 * food club and supplies perks, fetches perk coupon details and applies them to either the cart or
 * Rd. The rest connects Google or Apple sign-ins and reads curbside status. Every member returns a
 * Task, so each call is awaited.
 */
using Solvonix.Core.Entities.Enums.Data;
using Solvonix.Core.Entities.Models.ACI;
using Solvonix.Core.Entities.Models.Auth;
using Solvonix.Core.Entities.Models.PalsRewards;
using Solvonix.Core.Entities.Models.Shared;
using System.Threading.Tasks;
using Solvonix.Core.Entities.Models.Shop.Payment;

namespace Solvonix.Core.Entities.Interfaces.Repositories
{
    public interface IAccountServiceRepository
    {
        /// <summary>
        /// All three flags are optional, so a bare call behaves as (usePreviouslyCachedData: true,
        /// getPgrData: false, forceRefresh: false).
        /// </summary>
        Task<User> GetUserAccountAsync(bool usePreviouslyCachedData = true, bool getPgrData = false, bool forceRefresh = false);
        Task DeleteAppAccountAsync();
        Task DeleteAddressAsync(string addressId);

        /// <summary>
        /// Unlike the service-level SaveAddressAsync, both the action type and the validation
        /// override are required here.
        /// </summary>
        Task<Address> SaveAddressAsync(Address newAddress,
                                       AddressActionType addressActionType,
                                       bool overrideValidation);

        Task<Address> CreateUserAccountAsync(CreateAccountRequest createAccountRequest,
                                             string cameFrom,
                                             bool validationOverride);

        Task SuppliesPerkEnrollAsync();
        Task FoodClubEnrollAsync();
        Task<PerksCouponDetails> GetFoodClubCouponDetailsAsync(string couponNumber);
        Task<PerksCouponDetails> GetSuppliesClubCouponDetailsAsync(string couponNumber);
        Task<PerksCouponDetails> ApplyFoodClubCouponToCart(string couponNumber);
        Task<PerksCouponDetails> ApplySuppliesPerksCouponToCart(string couponNumber);
        Task<PerksCouponDetails> ApplyFoodClubCouponToRd(string couponNumber);
        Task<PerksCouponDetails> ApplySuppliesPerksCouponToRd(string couponNumber);
        /// <summary>
        /// The string and bool parameters, named toString and b, have no defaults, so every caller
        /// must supply both; the Apple variant has the same shape.
        /// </summary>
        Task<SocialSignInResponse> GoogleConnectAccountAsync(ConnectAccountRequest connectAccountRequest, string toString, bool b);
        Task<SocialSignInResponse> AppleConnectAccountAsync(ConnectAccountRequest connectAccountRequest, string toString, bool b);
        Task<CurbsideStatus> GetCurbsideStatusAsync();
        
    }
}
