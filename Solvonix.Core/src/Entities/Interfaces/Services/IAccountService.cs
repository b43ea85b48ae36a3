/*
 * Declares the account operations: user profile and rewards, payment methods, addresses, vets,
 * perks enrollment, coupons and rewards, and several WcsToken fetches. It also covers
 * prescriptions, Google and Apple account linking, ACI and Apple Pay payment tokens, and curbside
 * order updates. Every member returns a Task, so each network round trip is awaited. The VetInfo
 * alias pins that name to the DataObjects type, so GetVetsAsync's list element does not resolve
 * into the imported model namespaces.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Solvonix.Core.Entities.Models.ACI;
using Solvonix.Core.Entities.Models.Auth;
using Solvonix.Core.Entities.Models.Membership;
using Solvonix.Core.Entities.Models.PalsRewards;
using Solvonix.Core.Entities.Models.Prescriptions;
using Solvonix.Core.Entities.Models.Shared;
using Solvonix.Core.Entities.Models.Shop.Payment;
using Solvonix.Core.Entities.Models.Shop.Vet;
using VetInfo = Solvonix.DataObjects.VetInfo;

namespace Solvonix.Core.Entities.Interfaces.Services
{
    public interface IAccountService
    {
        /// <summary>
        /// Exposes only the PGR flag; unlike the repository method of the same name, it takes no
        /// cache switches.
        /// </summary>
        Task<User> GetUserAccountAsync(bool getPgrData = false);
        Task<PalsRewardsInfo> GetAvailableUserPalsRewardsAsync();
        Task DeleteAppAccountAsync();
        Task<UserPalsRewardsInfo> GetUserPalsRewardsInfoAsync();
        Task RedeemPalsRewardOffer(string palsRewardId);
        Task<List<PaymentMethod>> GetPaymentMethodsAsync();
        Task DeletePaymentMethodAsync(string paymentMethodId);
        /// <summary>
        /// The bool has no default, so each call states the default setting explicitly along with
        /// the payment method id.
        /// </summary>
        Task MakeDefaultPaymentMethodAsync(string paymentMethodId, bool setDefaultPayment);
        Task<PaymentMethod> SavePaymentMethodAsync(PaymentMethod paymentMethod);
        Task<List<Address>> GetUserAddressListAsync();
        Task<List<VetInfo>> GetVetsAsync();
        Task DeleteVetAsync(string id);
        Task SaveVetAsync(string doctorId, string clinicId);
        Task SuppliesPerkEnrollAsync();
        Task FoodClubEnrollAsync();
        Task DeleteAddressAsync(string addressId);

        /// <summary>
        /// cameFrom is required; validationOverride and returnSuggestions both default to false, so
        /// SaveAddressAsync(address, source) passes false for each.
        /// </summary>
        Task<Address> SaveAddressAsync(Address address, string cameFrom,
                                       bool validationOverride = false, bool returnSuggestions = false);

        Task<WcsToken> GetDogTrainingTokenAsync();

        /// <summary>
        /// Same shape as the repository method, except that validationOverride here defaults to
        /// false.
        /// </summary>
        Task<Address> CreateUserAccountAsync(CreateAccountRequest createAccountRequest,
                                             string cameFrom, bool validationOverride = false);

        Task<PerksResponse> GetFoodClubRewardsAsync();
        Task<PerksResponse> GetSuppliesPerksRewardsAsync();
        Task<WcsToken> GetWcsMangeGroomingTokenAsync();
        Task<List<MyPrescription>> GetPrescriptionsAsync();
        Task<PerksCouponDetails> GetFoodClubCouponDetailsAsync(string couponNumber);
        Task<PerksCouponDetails> GetSuppliesClubCouponDetailsAsync(string couponNumber);
        Task<PerksCouponDetails> ApplyFoodClubCouponToCart(string couponNumber);
        Task<PerksCouponDetails> ApplySuppliesPerksCouponToCart(string couponNumber);
        Task<PerksCouponDetails> ApplyFoodClubCouponToRd(string couponNumber);
        Task<PerksCouponDetails> ApplySuppliesPerksCouponToRd(string couponNumber);
        Task<WcsToken> GetMembershipTokenAsync();

        /// <summary>
        /// Both linking methods take cameFrom and validationOverride with no defaults, so callers
        /// always pass them.
        /// </summary>
        Task<SocialSignInResponse> GoogleConnectAccountAsync(ConnectAccountRequest connectAccountRequest,
                                                             string cameFrom, bool validationOverride);

        Task<WcsToken> GetFoodCoachTokenAsync();

        Task<SocialSignInResponse> AppleConnectAccountAsync(ConnectAccountRequest connectAccountRequest,
                                                            string cameFrom, bool validationOverride);

        Task<AciCheckoutIdResponse> GetAciCheckoutIdAsync();
        Task<PaymentTokenItem> GetPaymentTokenAsync(string checkoutId);
        /// <summary>
        /// amount is decimal, so base-10 values such as 19.99 stay exact; the Apple Pay blob
        /// travels with a postal code, an RD availability flag and an order number.
        /// </summary>
        Task<ApplePayTokenResponse> GetApplePayPaymentTokenAsync(string applePayBlob, decimal amount, string postalCode, bool isRDAvailable, string orderNumber);

        /// <summary>
        /// email defaults to null, so a bare call passes no email.
        /// </summary>
        Task<CurbsideStatus> GetCurbsideStatusAsync(string email = null);

        /// <summary>
        /// Curbside updates identify the order by a long id, while other members here use string
        /// ids.
        /// </summary>
        Task CurbsideImOnMyWayAsync(long orderId);

        Task CurbsideImHereAsync(long orderId, string notifyStatusId);

        /// <summary>
        /// The optional email defaults to an empty string here, not null as in
        /// GetCurbsideStatusAsync.
        /// </summary>
        Task UpdateCurbsideCarDetailsAsync(long orderId, CurbsideUpdate curbsideUpdate, string email = "");
    }
}
