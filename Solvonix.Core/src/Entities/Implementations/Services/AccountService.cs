/*
 * Wraps account-related REST endpoints (profile, rewards, payment methods, addresses, vets, perks
 * coupons, service tokens, social sign-in, card tokenization and curbside pickup) behind async
 * methods. Each method starts a UriBuilder from a UrlConstants base address and may append a path
 * segment or query parameters. It then wraps the URI in an HttpRequestMessage with the verb that
 * selects the operation, sometimes with a JSON body, and sends it through the injected
 * IRestClient. Methods with a result return the response's Data, and the rest only await
 * completion. The rest client is the only shared state, and the methods need no particular call
 * order.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;
using Solvonix.Core.Entities.Constants.Http;
using Solvonix.Core.Entities.Extensions;
using Solvonix.Core.Entities.Interfaces.Http;
using Solvonix.Core.Entities.Interfaces.Services;
using Solvonix.Core.Entities.Models.ACI;
using Solvonix.Core.Entities.Models.Auth;
using Solvonix.Core.Entities.Models.PalsRewards;
using Solvonix.Core.Entities.Models.Prescriptions;
using Solvonix.Core.Entities.Models.Shared;
using Solvonix.Core.Entities.Models.Shop.Payment;
using Solvonix.Core.Entities.Models.Shop.Vet;
using Veterinarian = Solvonix.DataObjects.Veterinarian;
using VetInfo = Solvonix.DataObjects.VetInfo;

namespace Solvonix.Core.Entities.Implementations.Services;
using IAccountService = Solvonix.Core.Entities.Interfaces.Services.IAccountService;

/// <summary>
/// Several endpoints serve more than one operation, and the verb or a query flag tells them apart,
/// so changing a verb or flag changes what the server does.
/// </summary>
public class AccountService : IAccountService
{
    /// <summary>
    /// Client set once in the constructor and used by every request; the class keeps no other state
    /// between calls.
    /// </summary>
    private readonly IRestClient _restClient;

    public AccountService(IRestClient restClient)
    {
        _restClient = restClient;
    }

    /// <summary>
    /// The pgr parameter is added only when getPgrData is true; false sends no parameter, not
    /// pgr=false.
    /// </summary>
    public async Task<User> GetUserAccountAsync(bool getPgrData = false)
    {
        var uriBuilder = new UriBuilder(UrlConstants.User);

        if (getPgrData)
            uriBuilder.AppendQueryParameter("pgr", "true");

        var message = new HttpRequestMessage(HttpMethod.Get, uriBuilder.Uri);

        var response = await _restClient.RequestAsync<User>(message);
        return response.Data;
    }

    /// <summary>
    /// Returns the client's task directly instead of awaiting it, so any failure surfaces when the
    /// caller awaits.
    /// </summary>
    public Task DeleteAppAccountAsync()
    {
        var builder = new UriBuilder(UrlConstants.DeleteAppAccount);

        var message = new HttpRequestMessage(HttpMethod.Delete, builder.Uri);

        return _restClient.RequestAsync(message);
    }

    public async Task<UserPalsRewardsInfo> GetUserPalsRewardsInfoAsync()
    {
        var uriBuilder = new UriBuilder(UrlConstants.UserPalsRewards);

        var message = new HttpRequestMessage(HttpMethod.Get, uriBuilder.Uri);

        // Only Data is handed back; the rest of the response wrapper is dropped here and in the
        // other returning methods.
        var response = await _restClient.RequestAsync<UserPalsRewardsInfo>(message);
        return response.Data;
    }

    public async Task<PalsRewardsInfo> GetAvailableUserPalsRewardsAsync()
    {
        var uriBuilder = new UriBuilder(UrlConstants.AvailableUserPalsRewards);

        var message = new HttpRequestMessage(HttpMethod.Get, uriBuilder.Uri);

        var response = await _restClient.RequestAsync<PalsRewardsInfo>(message);
        return response.Data;
    }

    /// <summary>
    /// The offer id becomes a path segment and the PUT carries no body, so the id alone selects
    /// what is redeemed.
    /// </summary>
    public async Task RedeemPalsRewardOffer(string palsRewardId)
    {
        var uriBuilder = new UriBuilder(UrlConstants.PalsRewards);
        uriBuilder.AppendUrlSegment(palsRewardId);

        var message = new HttpRequestMessage(HttpMethod.Put, uriBuilder.Uri);

        await _restClient.RequestAsync(message);
    }

    public async Task<List<PaymentMethod>> GetPaymentMethodsAsync()
    {
        var uriBuilder = new UriBuilder(UrlConstants.PaymentMethods);

        var message = new HttpRequestMessage(HttpMethod.Get, uriBuilder.Uri);

        var response = await _restClient.RequestAsync<List<PaymentMethod>>(message);
        return response.Data;
    }

    /// <summary>
    /// Sends a PATCH to the method's segment, not a DELETE. The request matches
    /// MakeDefaultPaymentMethodAsync(id, false) except for the casing of the query value: here it
    /// is "false", and there it is "False".
    /// </summary>
    public async Task DeletePaymentMethodAsync(string paymentMethodId)
    {
        var uriBuilder = new UriBuilder(UrlConstants.PaymentMethods);
        uriBuilder.AppendUrlSegment(paymentMethodId);
        uriBuilder.AppendQueryParameter("setDefaultPayment", "false");

        var message = new HttpRequestMessage(HttpMethod.Patch, uriBuilder.Uri);

        await _restClient.RequestAsync(message);
    }

    /// <summary>
    /// bool.ToString() yields "True" or "False" with a capital letter, unlike the lowercased flags
    /// elsewhere in this class.
    /// </summary>
    public async Task MakeDefaultPaymentMethodAsync(string paymentMethodId, bool setDefaultPayment)
    {
        var uriBuilder = new UriBuilder(UrlConstants.PaymentMethods);
        uriBuilder.AppendUrlSegment(paymentMethodId);
        uriBuilder.AppendQueryParameter("setDefaultPayment", setDefaultPayment.ToString());

        var message = new HttpRequestMessage(HttpMethod.Patch, uriBuilder.Uri);

        await _restClient.RequestAsync(message);
    }

    /// <summary>
    /// The CVV and AVS response codes travel as query parameters, and the whole PaymentMethod,
    /// which carries them too, is also posted as the body.
    /// </summary>
    public async Task<PaymentMethod> SavePaymentMethodAsync(PaymentMethod paymentMethod)
    {
        var uriBuilder = new UriBuilder(UrlConstants.PaymentMethods);
        uriBuilder.AppendQueryParameter("cvvRespCode", paymentMethod.CvvRespCode);
        uriBuilder.AppendQueryParameter("avsRespCode", paymentMethod.AvsRespCode);

        var message = new HttpRequestMessage(HttpMethod.Post, uriBuilder.Uri);
        message.AddJsonContent(paymentMethod, removeEmpties: true);

        var response = await _restClient.RequestAsync<PaymentMethod>(message);
        return response.Data;
    }

    public async Task<List<Address>> GetUserAddressListAsync()
    {
        var uriBuilder = new UriBuilder(UrlConstants.Address);

        var message = new HttpRequestMessage(HttpMethod.Get, uriBuilder.Uri);

        var response = await _restClient.RequestAsync<List<Address>>(message);
        return response.Data;
    }

    public async Task<List<VetInfo>> GetVetsAsync()
    {
        var uriBuilder = new UriBuilder(UrlConstants.Vets);

        var message = new HttpRequestMessage(HttpMethod.Get, uriBuilder.Uri);

        var response = await _restClient.RequestAsync<List<VetInfo>>(message);
        return response.Data;
    }

    public async Task DeleteVetAsync(string id)
    {
        var uriBuilder = new UriBuilder(UrlConstants.Vets);
        uriBuilder.AppendUrlSegment(id);

        var message = new HttpRequestMessage(HttpMethod.Delete, uriBuilder.Uri);

        await _restClient.RequestAsync(message);
    }

    /// <summary>
    /// When doctorId is populated, both ids are posted. Otherwise the body holds only clinicId, for
    /// example { clinicId = "C7" }. The response is requested as a Veterinarian but not returned.
    /// </summary>
    public async Task SaveVetAsync(string doctorId, string clinicId)
    {
        var uriBuilder = new UriBuilder(UrlConstants.Vets);

        var message = new HttpRequestMessage(HttpMethod.Post, uriBuilder.Uri);

        if (doctorId.IsPopulated())
            message.AddJsonContent(new { doctorId, clinicId }, removeEmpties: true);
        else
            message.AddJsonContent(new { clinicId }, removeEmpties: true);

        await _restClient.RequestAsync<Veterinarian>(message);
    }

    /// <summary>
    /// POST with no body to the supplies perks address; GetSuppliesPerksRewardsAsync uses the same
    /// address with GET.
    /// </summary>
    public async Task SuppliesPerkEnrollAsync()
    {
        var uriBuilder = new UriBuilder(UrlConstants.SuppliesPerks);

        var message = new HttpRequestMessage(HttpMethod.Post, uriBuilder.Uri);

        await _restClient.RequestAsync(message);
    }

    /// <summary>
    /// POST with no body to the food club address; GetFoodClubRewardsAsync and the coupon methods
    /// reuse this base.
    /// </summary>
    public async Task FoodClubEnrollAsync()
    {
        var uriBuilder = new UriBuilder(UrlConstants.FoodClub);

        var message = new HttpRequestMessage(HttpMethod.Post, uriBuilder.Uri);

        await _restClient.RequestAsync(message);
    }

    public async Task<PerksResponse> GetFoodClubRewardsAsync()
    {
        var uriBuilder = new UriBuilder(UrlConstants.FoodClub);

        var message = new HttpRequestMessage(HttpMethod.Get, uriBuilder.Uri);

        var response = await _restClient.RequestAsync<PerksResponse>(message);
        return response.Data;
    }

    public async Task<PerksResponse> GetSuppliesPerksRewardsAsync()
    {
        var uriBuilder = new UriBuilder(UrlConstants.SuppliesPerks);

        var message = new HttpRequestMessage(HttpMethod.Get, uriBuilder.Uri);

        var response = await _restClient.RequestAsync<PerksResponse>(message);
        return response.Data;
    }

    public async Task DeleteAddressAsync(string addressId)
    {
        var uriBuilder = new UriBuilder(UrlConstants.Address);
        uriBuilder.AppendUrlSegment(addressId);

        var message = new HttpRequestMessage(HttpMethod.Delete, uriBuilder.Uri);

        await _restClient.RequestAsync(message);
    }

    /// <summary>
    /// A blank AddressId marks a new address. New addresses are sent with POST to the base, and
    /// existing ones with PUT to base/{AddressId}. For example, AddressId "A1" with
    /// validationOverride false, returnSuggestions true and a null cameFrom yields a PUT to .../A1
    /// with validationOverride=false and returnSuggestions=true.
    /// </summary>
    public async Task<Address> SaveAddressAsync(Address address, string cameFrom, bool validationOverride = false, bool returnSuggestions = false)
    {
        var isNewAddress = address.AddressId.IsBlank();

        var uriBuilder = new UriBuilder(UrlConstants.Address);

        if (!isNewAddress)
            uriBuilder.AppendUrlSegment(address.AddressId);

        // Always sent, lowercased because bool.ToString() gives "True" or "False".
        uriBuilder.AppendQueryParameter("validationOverride", validationOverride.ToString().ToLower());

        // Added only when requested; false leaves the parameter out entirely.
        if (returnSuggestions)
            uriBuilder.AppendQueryParameter("returnSuggestions", true.ToString().ToLower());

        // Skipped for both null and empty, so callers can pass either to omit it.
        if (!string.IsNullOrEmpty(cameFrom))
            uriBuilder.AppendQueryParameter("cameFrom", cameFrom);

        var message = new HttpRequestMessage(isNewAddress ? HttpMethod.Post : HttpMethod.Put, uriBuilder.Uri);
        // The full address, id included, is posted as the body for both new and existing
        // addresses.
        message.AddJsonContent(address, removeEmpties: true);

        var response = await _restClient.RequestAsync<Address>(message);
        return response.Data;
    }

    /// <summary>
    /// Same token address as the grooming, membership and food coach methods, but with no service
    /// parameter.
    /// </summary>
    public async Task<WcsToken> GetDogTrainingTokenAsync()
    {
        var uriBuilder = new UriBuilder(UrlConstants.WcsToken);

        var message = new HttpRequestMessage(HttpMethod.Get, uriBuilder.Uri);

        var response = await _restClient.RequestAsync<WcsToken>(message);
        return response.Data;
    }

    /// <summary>
    /// Builds the query the same way as SaveAddressAsync, but always POSTs to the account-creation
    /// address and reads the reply as an Address.
    /// </summary>
    public async Task<Address> CreateUserAccountAsync(CreateAccountRequest createAccountRequest, string cameFrom, bool validationOverride = false)
    {
        var uriBuilder = new UriBuilder(UrlConstants.CreateUserAccount);

        uriBuilder.AppendQueryParameter("validationOverride", validationOverride.ToString().ToLower());

        if (!string.IsNullOrEmpty(cameFrom))
            uriBuilder.AppendQueryParameter("cameFrom", cameFrom);

        var message = new HttpRequestMessage(HttpMethod.Post, uriBuilder.Uri);
        message.AddJsonContent(createAccountRequest, removeEmpties: true);

        var response = await _restClient.RequestAsync<Address>(message);
        return response.Data;
    }

    /// <summary>
    /// The service query value selects which token the shared token endpoint issues; here it is
    /// "Grooming".
    /// </summary>
    public async Task<WcsToken> GetWcsMangeGroomingTokenAsync()
    {
        var uriBuilder = new UriBuilder(UrlConstants.WcsToken);
        uriBuilder.AppendQueryParameter("service", "Grooming");

        var message = new HttpRequestMessage(HttpMethod.Get, uriBuilder.Uri);

        var response = await _restClient.RequestAsync<WcsToken>(message);
        return response.Data;
    }

    public async Task<List<MyPrescription>> GetPrescriptionsAsync()
    {
        var uriBuilder = new UriBuilder(UrlConstants.MyPrescriptions);

        var message = new HttpRequestMessage(HttpMethod.Get, uriBuilder.Uri);

        var response = await _restClient.RequestAsync<List<MyPrescription>>(message);
        return response.Data;
    }

    public async Task<WcsToken> GetMembershipTokenAsync()
    {
        var uriBuilder = new UriBuilder(UrlConstants.WcsToken);
        uriBuilder.AppendQueryParameter("service", "Membership");

        var message = new HttpRequestMessage(HttpMethod.Get, uriBuilder.Uri);

        var response = await _restClient.RequestAsync<WcsToken>(message);
        return response.Data;
    }

    public async Task<WcsToken> GetFoodCoachTokenAsync()
    {
        var uriBuilder = new UriBuilder(UrlConstants.WcsToken);
        uriBuilder.AppendQueryParameter("service", "FoodCoach");

        var message = new HttpRequestMessage(HttpMethod.Get, uriBuilder.Uri);

        var response = await _restClient.RequestAsync<WcsToken>(message);
        return response.Data;
    }

    /// <summary>
    /// GET on FoodClub/{couponNumber}. The apply methods below PUT to the same path with a flag
    /// added.
    /// </summary>
    public async Task<PerksCouponDetails> GetFoodClubCouponDetailsAsync(string couponNumber)
    {
        var uriBuilder = new UriBuilder(UrlConstants.FoodClub);
        uriBuilder.AppendUrlSegment(couponNumber);

        var message = new HttpRequestMessage(HttpMethod.Get, uriBuilder.Uri);

        var response = await _restClient.RequestAsync<PerksCouponDetails>(message);
        return response.Data;
    }

    /// <summary>
    /// Same pattern as the food club lookup, under the supplies perks base.
    /// </summary>
    public async Task<PerksCouponDetails> GetSuppliesClubCouponDetailsAsync(string couponNumber)
    {
        var uriBuilder = new UriBuilder(UrlConstants.SuppliesPerks);
        uriBuilder.AppendUrlSegment(couponNumber);

        var message = new HttpRequestMessage(HttpMethod.Get, uriBuilder.Uri);

        var response = await _restClient.RequestAsync<PerksCouponDetails>(message);
        return response.Data;
    }

    /// <summary>
    /// PUT with applyToCart=true on the coupon's path. The coupon details returned are read the
    /// same way as a lookup.
    /// </summary>
    public async Task<PerksCouponDetails> ApplyFoodClubCouponToCart(string couponNumber)
    {
        var uriBuilder = new UriBuilder(UrlConstants.FoodClub);
        uriBuilder.AppendUrlSegment(couponNumber);
        uriBuilder.AppendQueryParameter("applyToCart", "true");

        var message = new HttpRequestMessage(HttpMethod.Put, uriBuilder.Uri);

        var response = await _restClient.RequestAsync<PerksCouponDetails>(message);
        return response.Data;
    }

    public async Task<PerksCouponDetails> ApplySuppliesPerksCouponToCart(string couponNumber)
    {
        var uriBuilder = new UriBuilder(UrlConstants.SuppliesPerks);
        uriBuilder.AppendUrlSegment(couponNumber);
        uriBuilder.AppendQueryParameter("applyToCart", "true");

        var message = new HttpRequestMessage(HttpMethod.Put, uriBuilder.Uri);

        var response = await _restClient.RequestAsync<PerksCouponDetails>(message);
        return response.Data;
    }

    /// <summary>
    /// Same path as ApplyFoodClubCouponToCart; only the applyToRd flag differs, so the flag names
    /// which target receives the coupon.
    /// </summary>
    public async Task<PerksCouponDetails> ApplyFoodClubCouponToRd(string couponNumber)
    {
        var uriBuilder = new UriBuilder(UrlConstants.FoodClub);
        uriBuilder.AppendUrlSegment(couponNumber);
        uriBuilder.AppendQueryParameter("applyToRd", "true");

        var message = new HttpRequestMessage(HttpMethod.Put, uriBuilder.Uri);

        var response = await _restClient.RequestAsync<PerksCouponDetails>(message);
        return response.Data;
    }

    /// <summary>
    /// Supplies perks counterpart of ApplyFoodClubCouponToRd, with the same applyToRd flag.
    /// </summary>
    public async Task<PerksCouponDetails> ApplySuppliesPerksCouponToRd(string couponNumber)
    {
        var uriBuilder = new UriBuilder(UrlConstants.SuppliesPerks);
        uriBuilder.AppendUrlSegment(couponNumber);
        uriBuilder.AppendQueryParameter("applyToRd", "true");

        var message = new HttpRequestMessage(HttpMethod.Put, uriBuilder.Uri);

        var response = await _restClient.RequestAsync<PerksCouponDetails>(message);
        return response.Data;
    }

    /// <summary>
    /// Adds responseFormat=json and posts the request body. It passes null and false as two further
    /// arguments to RequestAsync, which the other calls in this class leave out.
    /// </summary>
    public async Task<SocialSignInResponse> GoogleConnectAccountAsync(ConnectAccountRequest connectAccountRequest, string cameFrom, bool validationOverride)
    {
        var uriBuilder = new UriBuilder(UrlConstants.GoogleSignOn);
        uriBuilder.AppendQueryParameter("responseFormat", "json");

        var message = new HttpRequestMessage(HttpMethod.Post, uriBuilder.Uri);
        message.AddJsonContent(connectAccountRequest, removeEmpties: true);

        var response = await _restClient.RequestAsync<SocialSignInResponse>(message, null, false);
        return response.Data;
    }

    /// <summary>
    /// Builds its query like CreateUserAccountAsync: validationOverride is always lowercased, and
    /// cameFrom is added only when non-empty.
    /// </summary>
    public async Task<SocialSignInResponse> AppleConnectAccountAsync(ConnectAccountRequest connectAccountRequest, string cameFrom, bool validationOverride)
    {
        var uriBuilder = new UriBuilder(UrlConstants.AppleSignIn);

        uriBuilder.AppendQueryParameter("validationOverride", validationOverride.ToString().ToLower());

        if (!string.IsNullOrEmpty(cameFrom))
            uriBuilder.AppendQueryParameter("cameFrom", cameFrom);

        var message = new HttpRequestMessage(HttpMethod.Post, uriBuilder.Uri);
        message.AddJsonContent(connectAccountRequest, removeEmpties: true);

        var response = await _restClient.RequestAsync<SocialSignInResponse>(message);
        return response.Data;
    }

    /// <summary>
    /// POST with no body; the server creates the checkout and returns its id.
    /// </summary>
    public async Task<AciCheckoutIdResponse> GetAciCheckoutIdAsync()
    {
        var uriBuilder = new UriBuilder(UrlConstants.AciCheckoutId);

        var message = new HttpRequestMessage(HttpMethod.Post, uriBuilder.Uri);

        var response = await _restClient.RequestAsync<AciCheckoutIdResponse>(message);
        return response.Data;
    }

    /// <summary>
    /// Posts the checkout id wrapped as { checkoutId } to obtain a payment token.
    /// </summary>
    public async Task<PaymentTokenItem> GetPaymentTokenAsync(string checkoutId)
    {
        var uriBuilder = new UriBuilder(UrlConstants.AciPaymentToken);

        var message = new HttpRequestMessage(HttpMethod.Post, uriBuilder.Uri);

        var content = new
        {
            checkoutId
        };
        message.AddJsonContent(content, removeEmpties: true);

        var response = await _restClient.RequestAsync<PaymentTokenItem>(message);
        return response.Data;
    }

    /// <summary>
    /// Posts the Apple Pay blob with order details. The amount is sent as a formatted string, not a
    /// number.
    /// </summary>
    public async Task<ApplePayTokenResponse> GetApplePayPaymentTokenAsync(string applePayBlob, decimal amount, string postalCode, bool isRDAvailable, string orderNumber)
    {
        var uriBuilder = new UriBuilder(UrlConstants.AciApplePayTokenize);

        var message = new HttpRequestMessage(HttpMethod.Post, uriBuilder.Uri);

        var content = new
        {
            amount = amount.ToString("00.00"),
            applePayBlob,
            postalCode,
            isRDAvailable,
            orderNumber
        };
        message.AddJsonContent(content, removeEmpties: true);

        var response = await _restClient.RequestAsync<ApplePayTokenResponse>(message);

        return response.Data;
    }

    /// <summary>
    /// The email query parameter is sent only when non-empty; otherwise the server works from the
    /// request alone.
    /// </summary>
    public async Task<CurbsideStatus> GetCurbsideStatusAsync(string email = null)
    {
        var uriBuilder = new UriBuilder(UrlConstants.ActiveBopus);

        if (!string.IsNullOrEmpty(email))
            uriBuilder.AppendQueryParameter("email", email);

        var message = new HttpRequestMessage(HttpMethod.Get, uriBuilder.Uri);

        var response = await _restClient.RequestAsync<CurbsideStatus>(message);
        return response.Data;
    }

    public async Task CurbsideImOnMyWayAsync(long orderId)
    {
        // orderId is substituted into the format placeholder of UpdateBopusStatus, for example
        // 1234 into its {0}.
        var uriBuilder = new UriBuilder(string.Format(UrlConstants.UpdateBopusStatus, orderId));

        // The status string the server acts on; CurbsideImHereAsync posts "IM_HERE" to the same
        // address.
        var status = new
        {
            status = "ON_MY_WAY"
        };

        var message = new HttpRequestMessage(HttpMethod.Post, uriBuilder.Uri);
        message.AddJsonContent(status, removeEmpties: true);

        await _restClient.RequestAsync(message);
    }

    public async Task CurbsideImHereAsync(long orderId, string notifyStatusId)
    {
        var uriBuilder = new UriBuilder(string.Format(UrlConstants.UpdateBopusStatus, orderId));

        // Sends "IM_HERE" together with notifyStatusId in the same body.
        var status = new
        {
            status = "IM_HERE",
            notifyStatusId
        };

        var message = new HttpRequestMessage(HttpMethod.Post, uriBuilder.Uri);
        message.AddJsonContent(status, removeEmpties: true);

        await _restClient.RequestAsync(message);
    }

    /// <summary>
    /// Unlike the two status updates, this PUTs to ActiveBopus/{orderId} with the car details as
    /// the body.
    /// </summary>
    public async Task UpdateCurbsideCarDetailsAsync(long orderId, CurbsideUpdate curbsideUpdate, string email = "")
    {
        var uriBuilder = new UriBuilder(UrlConstants.ActiveBopus);
        uriBuilder.AppendUrlSegment(orderId.ToString());

        // The default empty email, like null, leaves the email parameter off.
        if (!string.IsNullOrEmpty(email))
            uriBuilder.AppendQueryParameter("email", email);

        var message = new HttpRequestMessage(HttpMethod.Put, uriBuilder.Uri);
        message.AddJsonContent(curbsideUpdate, removeEmpties: true);

        await _restClient.RequestAsync(message);
    }
}
