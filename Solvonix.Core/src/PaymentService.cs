/*
 * Gets payment tokens by encrypting card data on the device and passing it to the payment client.
 * Each token call first runs EnsureInitializedAsync, which reuses, refreshes or re-registers a
 * client key pair kept in the secure store. It then negotiates a new session key and keeps the
 * server key, key id and expiry on this instance. Card number and CVV are encrypted with material
 * derived from the server session key, so the session must be set up before any encryption. The
 * file also holds a navigation service subclass that builds a view model from a type and a
 * parameter.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using MvvmCross.Core;
using Solvonix.DataObjects;
using Solvonix.SAL;

namespace Solvonix.Core
{
    public class PaymentService : IPaymentService
    {
        /// <summary>
        /// Key format string sent with the client public key when registering.
        /// </summary>
        private const string KEY_FORMAT = "XML";
        private readonly ICrytographyService _crytographyService;
        private readonly IPaymentClient _paymentClient;
        private readonly ISecureStore _secureStore;
        /// <summary>
        /// In-memory expiry of the negotiated session key. It is null on a new instance, so the
        /// first call on each instance negotiates a session key even when the secure store holds
        /// valid information.
        /// </summary>
        private DateTime? _sessionExpirationDateTimeUTC;

        public string ClientPublicSessionKey { get; set; }

        public string ClientPublicSessionKeyFormat { get; set; }

        public byte[] ClientPublicSessionKeyMaterial { get; set; }

        public string ServerPublicSessionKey { get; set; }

        public string ServerPublicSessionKeyFormat { get; set; }

        public string ServerPublicSessionKeyId { get; set; }

        public PaymentService(ICrytographyService crytographyService, IPaymentClient paymentClient, ISecureStore secureStore)
        {
            _crytographyService = crytographyService;
            _paymentClient = paymentClient;
            _secureStore = secureStore;
        }

        /// <summary>
        /// Obsolete with the error flag set, so any call to it fails to compile.
        /// </summary>
        [Obsolete("Use GetValidateEncrytedAccountForCardNumberAsync instead.", true)]
        public async Task<TokenModel> GetTokenForCardNumberAsync(string cardNumber, DateTime expirationDate)
        {
            //ensure we have a valid session id
            var sessionInformation = await EnsureInitializedAsync().ConfigureAwait(false);
            var clientPublicSessionKeyMaterial = _crytographyService.GeneratePublicSessionMaterial(ServerPublicSessionKey);
            var encryptionInfo = EncryptDataUsingSessionEncryption(clientPublicSessionKeyMaterial, cardNumber);

            var tokenResponse = await _paymentClient.GetTokensForAccountNumber(sessionInformation.ClientPrivateKey, encryptionInfo, expirationDate).ConfigureAwait(false);
            var paymentToken = tokenResponse.Tokens.FirstOrDefault();
            return new TokenModel
            {
                Token = new Token
                {
                    Type = paymentToken.TokenType,
                    Account = paymentToken.TokenValue
                },
                CardType = tokenResponse.CardType
            };
        }

        public async Task<ValidateEncryptedAccountResponse> GetValidateEncrytedAccountForCardNumberAsync(string cardNumber, string cvvCode, DateTime expirationDate, CustomerAccount customerAccount)
        {
            // Ensure we have a session id.
            var sessionInformation = await EnsureInitializedAsync().ConfigureAwait(false);

            // Derived from ServerPublicSessionKey, which EnsureInitializedAsync has just set. Card
            // number and CVV are both encrypted with this same material.
            var clientPublicSessionKeyMaterial = _crytographyService.GeneratePublicSessionMaterial(ServerPublicSessionKey);
            var cardNumberEncrypted = EncryptDataUsingSessionEncryption(clientPublicSessionKeyMaterial, cardNumber);
            var cvvEncrypted = EncryptDataUsingSessionEncryption(clientPublicSessionKeyMaterial, cvvCode);

            // The first six digits and the length are passed unencrypted alongside the encrypted
            // values. A card number shorter than six characters makes Substring throw
            // ArgumentOutOfRangeException.
            var firstSixDigits = cardNumber.Substring(0, 6);
            var cardLength = cardNumber.Length;
            return await _paymentClient.GetValidateEncryptedAccount(sessionInformation.ClientPrivateKey, cardNumberEncrypted, cvvEncrypted, expirationDate, customerAccount, firstSixDigits, cardLength);
        }

        public async Task<GetTokensForAuthenticatedPaymentDataResponse> GetTokensForAuthenticatedPaymentDataAsync(string applePayBlob)
        {
            //ensure we have a valid session id
            var sessionInformation = await EnsureInitializedAsync().ConfigureAwait(false);

            // The blob is passed as received, without session encryption; only the client private
            // key from the session information is added.
            return await _paymentClient.GetTokensForAuthenticatedPaymentData(sessionInformation.ClientPrivateKey, applePayBlob);
        }

        private async Task<SessionInformation> EnsureInitializedAsync()
        {
            // Stored under a fixed key, which must match the key used by StoreAsync below.
            SessionInformation sessionInformation = await _secureStore.RetrieveAsync<SessionInformation>("Secure_Session_Information").ConfigureAwait(false);
            // Fast path: stored information exists and the session key negotiated by this instance
            // has not expired, so no server call is made.
            if (sessionInformation != null && _sessionExpirationDateTimeUTC.HasValue && _sessionExpirationDateTimeUTC.Value.CompareTo(DateTime.UtcNow) > 0)
            {
                return sessionInformation;
            }
            else if (sessionInformation?.IsValid() != true)
            {
                // Missing or invalid stored information means a new key pair must be generated and
                // registered.
                sessionInformation = await ProvisionMobileApplicationAsync().ConfigureAwait(false);
            }
            else
            {
                // The stored key pair looks valid, so the server is asked to confirm it. A
                // rejection falls back to full re-registration; otherwise only the key expiry is
                // updated.
                var response = await _paymentClient.InitializeMobileSession(sessionInformation.ClientPrivateKey).ConfigureAwait(false);
                if (!response.IsValid)
                {
                    sessionInformation = await ProvisionMobileApplicationAsync().ConfigureAwait(false);
                }
                else
                {
                    sessionInformation.KeyExpirationUTC = response.KeyExpirationUTC;
                }
            }

            //Initialize the session
            await InitialzieSessionAsync(sessionInformation).ConfigureAwait(false);

            // Every path except the fast one reaches this point after negotiating a new session
            // key. The stored information, new or with an updated expiry, is saved back.
            await _secureStore.StoreAsync("Secure_Session_Information", sessionInformation);

            return sessionInformation;
        }

        private async Task InitialzieSessionAsync(SessionInformation sessionInformation)
        {
            // A new client session key is generated on each call. The server answers with its own
            // session public key and a key id, which EncryptDataUsingSessionEncryption attaches to
            // every encrypted value.
            var sessionResult = _crytographyService.GeneratePublicSessionKey();
            ClientPublicSessionKey = sessionResult.PublicSessionKey;
            ClientPublicSessionKeyFormat = sessionResult.PublicSessionKeyFormat;

            var response = await _paymentClient.InitializeSessionKey(sessionInformation.ClientPrivateKey, ClientPublicSessionKey, ClientPublicSessionKeyFormat).ConfigureAwait(false);
            ServerPublicSessionKey = response.ServerPublicKey;
            ServerPublicSessionKeyFormat = response.ServerPublicKeyFormat;
            ServerPublicSessionKeyId = response.KeyId;
            // A missing expiry becomes DateTime.MinValue, which is already past. The fast path in
            // EnsureInitializedAsync is then skipped, and the next call negotiates again.
            _sessionExpirationDateTimeUTC = response.KeyExpirationUTC.GetValueOrDefault();
        }

        private async Task<SessionInformation> ProvisionMobileApplicationAsync()
        {
            SessionInformation sessionInformation = new SessionInformation();

            // The public key is derived from the new private key, and only the public key goes to
            // RegisterMobileApplication. The private key is kept in the session information and
            // passed to the payment client on later calls.
            sessionInformation.ClientPrivateKey = _crytographyService.GeneratePrivateKey();
            sessionInformation.ClientPublicKey = _crytographyService.GeneratePublicKey(sessionInformation.ClientPrivateKey);
            //Register
            var response = await _paymentClient.RegisterMobileApplication(KEY_FORMAT, sessionInformation.ClientPublicKey).ConfigureAwait(false);
            sessionInformation.ServerPublicKey = response.ServerPublicKey;
            sessionInformation.KeyExpirationUTC = response.KeyExpirationUTC;
            sessionInformation.ServerPublicKeyFormat = response.ServerPublicKeyFormat;

            return sessionInformation;
        }

        private EncryptionInfo EncryptDataUsingSessionEncryption(byte[] clientPublicSessionMaterial, string dataToEncrypt)
        {
            var sessionCipher = _crytographyService.EncryptSession(dataToEncrypt, clientPublicSessionMaterial);
            var paymentIV = sessionCipher.IV;
            var paymentCipher = sessionCipher.Cipher;
            // An empty IV or cipher aborts with an exception, so an incomplete payload is never
            // returned.
            if (paymentIV == null || paymentIV.Length == 0 || paymentCipher == null || paymentCipher.Length == 0)
            {
                throw new Exception("Payment Service - Missing Payment IV or Cipher");
            }

            // ServerPublicSessionKeyId ties the result to the session key negotiated in
            // InitialzieSessionAsync.
            return _crytographyService.SessionCipherAsEncryptionInfo(ServerPublicSessionKeyId, paymentIV, paymentCipher);
        }

        public Task InitializeAsync()
        {
            // Initialize and InitializeAsync only set the payment client's base address; this form
            // takes no URL and leaves the address to the client.
            return _paymentClient.SetBaseUri();
        }

        public void Initialize(string url)
        {
            _paymentClient.SetBaseUri(url);
        }
    }

    /// <summary>
    /// Navigation service with an extra entry point that takes the view model type at runtime
    /// together with a typed parameter.
    /// </summary>
    public class SolvonixNavigation : MvvmCross.Navigation.MvxNavigationService
    {
        public SolvonixNavigation(MvvmCross.ViewModels.IMvxViewModelLoader viewModelLoader, MvvmCross.Views.IMvxViewDispatcher viewDispatcher, MvvmCross.IoC.IMvxIoCProvider iocProvider) : base(viewModelLoader, viewDispatcher, iocProvider)
        {
        }
        public virtual async System.Threading.Tasks.Task<bool> NavigateFromCell<TParameter>(
System.Type viewModelType,
TParameter param,
MvvmCross.ViewModels.IMvxBundle presentationBundle = null,
System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken))
        {
            var request = new MvvmCross.ViewModels.MvxViewModelInstanceRequest(viewModelType)
            {
                PresentationValues = presentationBundle?.SafeGetData()
            };

            // The view model is loaded with the parameter before Navigate is called, so Navigate
            // receives a ready instance rather than a type to construct. Presentation values from
            // the bundle travel with the request.
            request.ViewModelInstance = ViewModelLoader.LoadViewModel(request, param, null, null);
            return await Navigate(request, request.ViewModelInstance, presentationBundle, cancellationToken).ConfigureAwait(false);
        }
    }
}
