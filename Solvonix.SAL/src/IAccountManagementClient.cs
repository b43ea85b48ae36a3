/*
 * Declares the contract for account-level calls covering the user profile, addresses, payment
 * methods, orders, pets, vets, rewards, several token types, keyed secure values, curbside pickup,
 * food club and whole-health data. It extends IWCTokenClient, so an implementation must also
 * supply that interface's members. Every member returns a Task or Task<T>, so callers await each
 * call. The interface holds no state and sets no call order.
 */
using Microsoft.Extensions.DependencyInjection;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;
using Solvonix.DataObjects;
using System.Collections.Generic;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading.Tasks;

namespace Solvonix.SAL
{
    public interface IAccountManagementClient : IWCTokenClient
    {
        /// <summary>
        /// getPgrData defaults to false, so a bare GetUserAccountAsync() passes false and callers
        /// wanting that data must pass true.
        /// </summary>
        Task<User> GetUserAccountAsync(bool getPgrData = false);
        /// <summary>
        /// validationOverride and returnSuggestions both default to false, while cameFrom has no
        /// default and must be given on every call.
        /// </summary>
        Task<Address> SaveAddressAsync(Address address, string cameFrom, bool validationOverride = false , bool returnSuggestions = false);
        Task DeleteAddressAsync(string addressId);
        Task<PaymentMethod> SavePaymentMethodAsync(PaymentMethod paymentMethod, bool securityCodeValid, string avsResponseCode);
        Task DeletePaymentMethodAsync(string paymentMethodId, bool setDefaultPayment);
        Task<OrderDetail> GetOrderAsync(string orderId);
        /// <summary>
        /// sort and filter are plain strings, so nothing in this signature limits the values
        /// callers may pass.
        /// </summary>
        Task<OrderHistoryResponse> GetOrdersAsync(int num, int offset, string sort, string filter);
        Task<List<Address>> GetAddressesAsync();
        Task<List<Pet>> GetPetsAsync();
        Task<Pet> GetPetAsync(string petId);
        Task<Pet> PutPetAsync(Pet pet, string cameFromParam = null);
        /// <summary>
        /// The image arrives as a whole byte array rather than a stream, so the full encoded image
        /// is in memory before the call.
        /// </summary>
        Task<PetImage> PutPetImageAsync(string petId, byte[] jpegEncodedImageBytes);
        Task RemovePetAsync(string petId);
        Task<List<PaymentMethod>> GetPaymentMethodsAsync();
        Task<List<VetInfo>> GetVetsAsync();
        Task SaveVetAsync(string doctorId, string clinicId);
        Task DeleteVetAsync(string id);
        Task<User> PatchUserAsync(User user, string defaultPalsId, string cameFrom);
        Task<List<PalsRewardOfferRedeemable>> GetPalsRewardsOffersAsync();
        Task<RewardsInfo> GetPalsRewardsOffersRedeemableAsync();
        Task RedeemPalsRewardOffer(string palsRewardId);
        Task<WCSWagToken> GetWAGToken();
        Task<WCSFoodCoachToken> GetFoodCoachTokenAsync();
        Task<WCSMembershipToken> GetMembershipTokenAsync();
        Task<WCSTrainingToken> GetTrainingToken();
        Task<WCSGroomingToken> GetGroomingToken();
        /// <summary>
        /// GetSecureValue, SetSecureValue and ClearSecureValue share one string key, and
        /// ClearSecureValue takes only that key.
        /// </summary>
        Task<string> GetSecureValue(string key);
        Task SetSecureValue(string key, string value);
        Task ClearSecureValue(string key);
        Task LogWagError(WagError error);
        /// <summary>
        /// email defaults to an empty string rather than null, and UpdateCurbsideDetails uses the
        /// same default.
        /// </summary>
        Task<CurbsideStatus> GetCurbsideStatus(string email = "");
        /// <summary>
        /// Curbside calls take the order id as a long, whereas GetOrderAsync takes it as a string,
        /// so callers move between the two forms.
        /// </summary>
        Task CurbsideImOnMyWayAsync(long orderId);
        Task CurbsideImHereAsync(long orderId, string notifyStatusId);
        Task UpdateCurbsideDetails(long orderId, CurbsideUpdate curbsideUpdate, string email = "");
        Task FoodClubEnrollAsync();
        Task<FoodClubResponse> GetFoodClubRewardsAsync();
        Task<FoodClubCouponDetails> GetFoodClubCouponDetailsAsync(string couponNumber);
        Task<FoodClubCouponDetails> ApplyFoodClubCouponToCart(string couponNumber);
        Task<FoodClubCouponDetails> ApplyFoodClubCouponToRd(string couponNumber);
        Task<WholeHealthResponse> GetWholeHealthForPetAsync(string petMasterId);
    }
}
