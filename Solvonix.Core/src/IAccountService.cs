/*
 * Declares the account contract: three synchronous getters expose the login flag, UserEmail and
 * UserPals, and every other member returns a Task. The operations cover login and logout, profile,
 * addresses, payment methods, orders, pets, vets, reward offers, several token fetches, a string
 * key-value secure store, curbside updates and food club coupons. IAggregatedServices exposes it
 * as AccountService.
 */
using Solvonix.DataObjects;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Solvonix.Core
{
    public interface IAccountService
    {
        bool IsUserLoggedIn { get; }
        string UserEmail { get; }
        string UserPals { get; }

        /// <summary>
        /// autoTokenRefresh defaults to false, so callers must opt in explicitly.
        /// </summary>
        Task CheckUserLoggedInAsync(bool autoTokenRefresh = false);
        /// <summary>
        /// Both flags default to false, so a plain call requests neither previously cached data nor
        /// Pgr data.
        /// </summary>
        Task<User> GetUserAccountAsync(bool usePreviouslyCachedData = false, bool getPgrData = false);
        Task<User> PatchUserAccountAsync(User user, string defaultPalsId, string cameFrom);
        /// <summary>
        /// validationOverride and returnSuggestions default to false; cameFrom has no default and
        /// must be passed.
        /// </summary>
        Task<Address> SaveAddressAsync(Address address, string cameFrom, bool validationOverride = false, bool returnSuggestions = false);
        Task DeleteAddressAsync(string addressId);
        Task<PaymentMethod> SavePaymentMethodAsync(PaymentMethod paymentMethod, bool cvvRespCode, string avsRespCode);
        /// <summary>
        /// setDefaultPayment has no default, so each caller decides it explicitly.
        /// </summary>
        Task DeletePaymentMethodAsync(string paymentMethodId, bool setDefaultPayment);
        Task<OrderDetail> GetOrderAsync(string orderId);
        /// <summary>
        /// Paging uses an int count (num) and offset, with sort and filter passed as raw strings.
        /// </summary>
        Task<OrderHistoryResponse> GetOrdersAsync(int num, int offset, string sort, string filter);
        Task<List<Pet>> GetPetsAsync();
        Task<Pet> GetPetAsync(string petId);
        Task DeletePetAsync(string petId);
        Task<Pet> PutPetAsync(Pet pet, string cameFromParam = null);
        /// <summary>
        /// Takes the image as a byte array that the parameter name marks as JPEG-encoded.
        /// </summary>
        Task<PetImage> PutPetImageAsync(string petId, byte[] jpegEncodedImageBytes);
        Task<List<Address>> GetAddressesAsync();
        Task<List<PaymentMethod>> GetPaymentMethodsAsync();
        Task<List<VetInfo>> GetVetsAsync();
        Task SaveVetAsync(string doctorId, string clinicId);
        Task DeleteVetAsync(string id);
        /// <summary>
        /// tryMergeCart defaults to false; loginType is the same AuthTokenType that
        /// IAccessManagementService.LoggedInUserTokenType returns.
        /// </summary>
        Task LoginAsync(string username, string password, AuthTokenType loginType, bool tryMergeCart = false);
        Task PartnerLoginAsync(string username, string password);
        Task LogoutAsync();
        Task<List<PalsRewardOfferRedeemable>> GetPalsRewardsOffersAsync();
        Task<RewardsInfo> GetPalsRewardsOffersRedeemableAsync();
        Task RedeemPalsRewardOffer(string palsRewardId);
        Task InvalidateUserCache();
        Task<WCSWagToken> GetWAGTokenAsync();
        Task<WCSFoodCoachToken> GetFoodCoachTokenAsync();
        Task<WCSMembershipToken> GetMembershipTokenAsync();
        Task<WCSTrainingToken> GetTrainingTokenAsync();
        Task<WCSGroomingToken> GetGroomingTokenAsync();
        /// <summary>
        /// GetSecureValue, SetSecureValue and ClearSecureValue share string keys and form an async
        /// key-value store.
        /// </summary>
        Task<string> GetSecureValue(string key);
        Task SetSecureValue(string key, string value);
        Task ClearSecureValue(string key);
        Task LogWagError(WagError error);
        Task<CurbsideStatus> GetCurbsideStatusAsync();
        /// <summary>
        /// Curbside calls identify orders by long ids, whereas GetOrderAsync takes a string id.
        /// </summary>
        Task CurbsideImOnMyWayAsync(long orderId);
        Task UpdateCurbsideDetails(long orderId, CurbsideUpdate curbsideUpdate);
        Task CurbsideImHereAsync(long orderId, string notifyToken);
        Task FoodClubEnrollAsync();
        Task<FoodClubResponse> GetFoodClubRewardsAsync();
        Task<FoodClubCouponDetails> GetFoodClubCouponDetailsAsync(string couponNumber);
        Task<FoodClubCouponDetails> ApplyFoodClubCouponToCart(string couponNumber);
        Task<FoodClubCouponDetails> ApplyFoodClubCouponToRd(string couponNumber);
        Task<WholeHealthResponse> GetWholeHealthForPetAsync(string petMasterId);
    }
}
