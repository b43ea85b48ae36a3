/*
 * Message classes for the MvvmCross messenger, plus one plain result holder. Most derive from
 * BaseMvxMessage<T>, which keeps the sender and one value in Parameter. Others derive straight
 * from MvxMessage and carry either no data or their own fields, and several derive from
 * StoreEventMessage<T> and take only a sender. A publisher builds a message with itself as sender
 * and publishes it, and subscribers pick it up by its exact message type. That is why several
 * classes with the same payload shape still exist as separate types.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using MvvmCross.Plugin.Messenger;
using Solvonix.DataObjects;
using Xamarin.Essentials;

namespace Solvonix.Core
{
    /// <summary>
    /// Carries an int in Parameter. Only the class type separates it from
    /// InboxUnreadCountChangedMessage, which carries an int too, so subscribing to one never
    /// delivers the other.
    /// </summary>
    public class AccountTabUnreadCountMessage : BaseMvxMessage<int>
    {
        /// <summary>
        /// Forwards both arguments unchanged, and the base constructor stores param in Parameter.
        /// </summary>
        public AccountTabUnreadCountMessage(object sender, int param)
          : base(sender, param)
        {
        }
    }

    /// <summary>
    /// Shares the Address payload with AddressUpdatedMessage, so subscribers choose between the two
    /// by message type alone.
    /// </summary>
    public class AddressSelectedMessage : BaseMvxMessage<Address>
    {
        public AddressSelectedMessage(object sender, Address address) : base(sender, address)
        {
        }
    }

    public class AddressUpdatedMessage : BaseMvxMessage<Address>
    {
        public AddressUpdatedMessage(object sender, Address parameter) : base(sender, parameter)
        {
        }
    }

    /// <summary>
    /// The bool has no default here, so every publisher must state it.
    /// </summary>
    public class AddToCartEnabledMessage : BaseMvxMessage<bool>
    {
        public AddToCartEnabledMessage(object sender, bool isEnabled) : base(sender, isEnabled)
        {
        }
    }

    public class ApplePayVisiblityMessage : BaseMvxMessage<bool>
    {
        public ApplePayVisiblityMessage(object sender, bool value) : base(sender, value)
        {
        }
    }

    public class AuthenticatedStatusChanged : BaseMvxMessage<bool>
    {
        public AuthenticatedStatusChanged(object sender, bool parameter) : base(sender, parameter)
        {
        }
    }

    /// <summary>
    /// No check runs on the string, so Parameter can be null or empty.
    /// </summary>
    public class BarcodeScanMessage : BaseMvxMessage<string>
    {
        public BarcodeScanMessage(object sender, string param)
          : base(sender, param)
        {
        }
    }

    /// <summary>
    /// Base for messages that carry one value of type T through the MvvmCross messenger.
    /// </summary>
    public abstract class BaseMvxMessage<T> : MvxMessage
    {
        /// <summary>
        /// The setter is protected, so only the constructor or a subclass can replace the value
        /// after publishing.
        /// </summary>
        public T Parameter { get; protected set; } // T can also be a Nullable<Type>


        /// <summary>
        /// Being protected, it runs only through a derived constructor; the sender goes to
        /// MvxMessage and the value is kept here.
        /// </summary>
        protected BaseMvxMessage(object sender, T parameter) : base(sender)
        {
            // Nothing checks the value, so a reference-type T can arrive as null, and subscribers
            // must allow for it.
            Parameter = parameter;
        }
    }

    /// <summary>
    /// Same Store payload as BopusStoreInventoryChangedMessage; they differ only in type, so each
    /// has its own subscribers.
    /// </summary>
    public class BopusStoreChangedMessage : BaseMvxMessage<Store>
    {
        public BopusStoreChangedMessage(object sender, Store store) : base(sender, store)
        {
        }
    }

    public class BopusStoreInventoryChangedMessage : BaseMvxMessage<Store>
    {
        public BopusStoreInventoryChangedMessage(object sender, Store store) : base(sender, store)
        {
        }
    }

    public class CareItemDismissedMessage : BaseMvxMessage<bool>
    {
        public CareItemDismissedMessage(object sender, bool isComplete) : base(sender, isComplete)
        {
        }
    }

    /// <summary>
    /// The payload is optional, so subscribers to this type may see a null Parameter.
    /// </summary>
    public class CartChangedMessage : BaseMvxMessage<CartAggregate>
    {
        /// <summary>
        /// Leaving out the cart argument publishes with Parameter null.
        /// </summary>
        public CartChangedMessage(object sender, CartAggregate cart = null) : base(sender, cart)
        {
        }
    }

    /// <summary>
    /// Always carries a null cart. Subscribers must reload the cart instead of reading Parameter.
    /// </summary>
    public class CartRefreshedMessage : BaseMvxMessage<Solvonix.DataObjects.Cart>
    {
        /// <summary>
        /// The null is passed as the Cart value itself, because T is a reference type here.
        /// </summary>
        public CartRefreshedMessage(object sender) : base(sender, null)
        {

        }
    }

    /// <summary>
    /// Only the sender reaches StoreEventMessage&lt;CategoryList&gt;; no value is given at
    /// construction.
    /// </summary>
    public class CategoryListUpdatedMessage: StoreEventMessage<CategoryList>
    {
        public CategoryListUpdatedMessage(object sender) : base(sender)
        {
        }

    }


    /// <summary>
    /// Carries no Parameter; subscribers read WasCurbsideCheckout, which defaults to false.
    /// </summary>
    public class CheckoutCompleteMessage : MvxMessage
    {
        public bool WasCurbsideCheckout { get; private set; }
        /// <summary>
        /// Leaving out the flag publishes false, so a curbside checkout must pass true explicitly.
        /// </summary>
        public CheckoutCompleteMessage(object sender, bool wasCurbsideCheckout = false) : base(sender)
        {
            WasCurbsideCheckout = wasCurbsideCheckout;
        }
    }
    public class CompleteCareChangedMessage : BaseMvxMessage<CompleteCareResponse>
    {
        public CompleteCareChangedMessage(object sender, CompleteCareResponse completeCareResponse)
            : base(sender, completeCareResponse)
        {
        }
    }

    /// <summary>
    /// Here the argument must be passed explicitly, unlike FoodClubEnrolledMessage, whose argument
    /// defaults to null.
    /// </summary>
    public class CompleteCareReloadMessage : BaseMvxMessage<NullParam>
    {
        public CompleteCareReloadMessage(object sender, NullParam param) : base(sender, param) { }
    }

    /// <summary>
    /// Wraps the Xamarin.Essentials event args unchanged, so subscribers read NetworkAccess and
    /// ConnectionProfiles from Parameter.
    /// </summary>
    public class ConnectivityChangedMessage : BaseMvxMessage<ConnectivityChangedEventArgs>
    {
        public ConnectivityChangedMessage(object sender, ConnectivityChangedEventArgs data) : base(sender, data)
        {

        }
    }

    public class CurbsideDetailsUpdatedMessage : BaseMvxMessage<bool>
    {
        public CurbsideDetailsUpdatedMessage(object sender, bool parm) : base(sender, parm)
        {
        }
    }

    /// <summary>
    /// Shows the status value as it was published; nothing here validates it.
    /// </summary>
    public class CurbsideUserStatusUpdatedMessage : BaseMvxMessage<CurbsideUserStatus>
    {
        public CurbsideUserStatusUpdatedMessage(object sender, CurbsideUserStatus status) : base(sender, status)
        {
        }
    }

    public class DeepLinkMessage:BaseMvxMessage<bool>
    {
        public DeepLinkMessage(object sender, bool data) : base(sender, data)
        {

        }
    }

    /// <summary>
    /// Nothing checks the string's format, so any text, including null, passes through.
    /// </summary>
    public class DefaultPalsCardNumberMessage : BaseMvxMessage<string>
    {
        public DefaultPalsCardNumberMessage(object sender, string cardNumber) : base(sender, cardNumber)
        {

        }
    }

    public class FoodClubEnrolledMessage : BaseMvxMessage<NullParam>
    {
        /// <summary>
        /// Calling with only a sender publishes with Parameter null.
        /// </summary>
        public FoodClubEnrolledMessage(object sender, NullParam nullParam = null): base(sender, nullParam)
        {
        }
    }

    public class GroomingAppointmentBranchTrackMessage : BaseMvxMessage<string>
    {
        public GroomingAppointmentBranchTrackMessage(object sender, string param) : base(sender, param)
        {
        }
    }

    /// <summary>
    /// One of three payload-free grooming messages next to each other; they differ only by type, so
    /// a subscriber must register for each one it handles.
    /// </summary>
    public class GroomingAppointmentCloseGracefullyMessage : MvxMessage
    {
        public GroomingAppointmentCloseGracefullyMessage(object sender) : base(sender) { }
    }

    public class GroomingAppointmentCloseMessage : MvxMessage
    {
        public GroomingAppointmentCloseMessage(object sender) : base(sender) { }
    }

    public class GroomingAppointmentConfirmedMessage : MvxMessage
    {
        public GroomingAppointmentConfirmedMessage(object sender) : base(sender) { }
    }

    /// <summary>
    /// The string goes through unchecked; subscribers that open it must deal with null or malformed
    /// values.
    /// </summary>
    public class GroomingAppointmentOpenUrlMessage : BaseMvxMessage<string>
    {
        public GroomingAppointmentOpenUrlMessage(object sender, string param) : base(sender, param) { }
    }

    /// <summary>
    /// Only the sender reaches StoreEventMessage&lt;HomeScreenLanding&gt;.
    /// </summary>
    public class HomeScreenLandingGetMessage: StoreEventMessage<HomeScreenLanding>
    {
        public HomeScreenLandingGetMessage(object sender) : base(sender)
        {
        }
    }

    public class InboxUnreadCountChangedMessage : BaseMvxMessage<int>
    {
        public InboxUnreadCountChangedMessage(object sender, int param)
          : base(sender, param)
        {
        }
    }

    /// <summary>
    /// Plain result holder rather than a message. A canceled result leaves both selections null.
    /// </summary>
    public class LocationSuggestionResult
    {
        public string SelectedSuggestion { get; set; }
        public ShippingAddrress SelectedShippingAddress { get; set; }
        /// <summary>
        /// Stays false unless the bool constructor sets it or a caller sets it later through the
        /// public setter.
        /// </summary>
        public bool SelectionCanceled { get; set; }

        /// <summary>
        /// SelectionCanceled stays false on this path.
        /// </summary>
        public LocationSuggestionResult(
            string selectedSuggestion,
            ShippingAddrress selectedShippingAddress = null)
        {
            // When only the suggestion is passed, SelectedShippingAddress is null.
            SelectedSuggestion = selectedSuggestion;
            SelectedShippingAddress = selectedShippingAddress;
        }

        /// <summary>
        /// Leaves both selections null; check SelectionCanceled first.
        /// </summary>
        public LocationSuggestionResult(bool wasCanceled)
        {
            // Passing false yields a result that is neither canceled nor holds a selection.
            SelectionCanceled = wasCanceled;
        }
    }

    /// <summary>
    /// Payload-free; the type alone is the signal.
    /// </summary>
    public class LoginFromPDPMessage : MvxMessage
    {
        public LoginFromPDPMessage(object sender) : base(sender)
        {
        }
    }

    public class MessageCenterInboxNewMessage : BaseMvxMessage<bool>
    {
        public MessageCenterInboxNewMessage(object sender, bool param) : base(sender, param)
        {

        }
    }

    /// <summary>
    /// The ModalResult goes through as given, and may be null.
    /// </summary>
    public class ModalClosedMessage : BaseMvxMessage<ModalResult>
    {
        public ModalClosedMessage(object sender, ModalResult parameter) : base(sender, parameter)
        {
        }
    }

    /// <summary>
    /// Subscribers tell model kinds apart through ModelType, since the message holds no data.
    /// </summary>
    public class ModelUpdatedMessage<T> : MvxMessage
    {
        /// <summary>
        /// Works out typeof(T) for the closed generic type, so ModelUpdatedMessage&lt;A&gt; and
        /// ModelUpdatedMessage&lt;B&gt; are separate message types and reach separate subscribers.
        /// </summary>
        public Type ModelType => typeof(T);

        public ModelUpdatedMessage(object sender) : base(sender)
        {

        }
    }

    public class MultiSelectOptionsChangedMessage : BaseMvxMessage<CheckBoxSelectedParameter>
    {
        public MultiSelectOptionsChangedMessage(object sender, CheckBoxSelectedParameter parameter) : base(sender, parameter)
        {
        }
    }

    /// <summary>
    /// Only the list reference is stored, so changes the publisher makes to that list later are
    /// visible to subscribers.
    /// </summary>
    public class MultiSelectOptionsConfiguredMessage : BaseMvxMessage<List<CheckBoxModel>>
    {
        public MultiSelectOptionsConfiguredMessage(object sender, List<CheckBoxModel> options) : base(sender, options)
        {
        }
    }

    public class MyPetChanged : BaseMvxMessage<string>
    {
        public MyPetChanged(object sender, string petId) : base(sender, petId)
        {
        }
    }

    public class MyPetListNeedsRefresh : BaseMvxMessage<NullParam>
    {
        public MyPetListNeedsRefresh(object sender, NullParam nullParam) : base(sender, nullParam)
        {
        }
    }

    /// <summary>
    /// Like the options message, it keeps the caller's list reference, not a snapshot.
    /// </summary>
    public class MyPetListChanged : BaseMvxMessage<List<Pet>>
    {
        public MyPetListChanged(object sender, List<Pet> currentPetList) : base(sender, currentPetList)
        {
        }
    }

    /// <summary>
    /// Only the sender reaches StoreEventMessage&lt;Store&gt;, unlike the Bopus messages, which
    /// carry a Store in Parameter.
    /// </summary>
    public class MyStoreStoreMessage : StoreEventMessage<Store>
    {
        public MyStoreStoreMessage(object sender) : base(sender)
        {
        }
    }

    public class NavigateToGroomingWebViewMessage : MvxMessage
    {
        public NavigateToGroomingWebViewMessage(object sender) : base(sender)
        {
        }
    }

    /// <summary>
    /// The bool is stored in Parameter; false means the flag was sent as not set.
    /// </summary>
    public class PartnerSignedInMessage : BaseMvxMessage<bool>
    {
        public PartnerSignedInMessage(object sender, bool isPartnerAccount) : base(sender, isPartnerAccount)
        {
        }
    }

    /// <summary>
    /// ExistingPaymentSelected is not set by the constructor; the publisher must set it after
    /// creating the message.
    /// </summary>
    public class PaymentMethodUpdatedMessage : BaseMvxMessage<PaymentMethod>
    {
        /// <summary>
        /// Public setter, unlike the other properties here, so a subscriber could change it as
        /// well.
        /// </summary>
        public bool ExistingPaymentSelected { get; set; }
        /// <summary>
        /// Fixed at construction; null when the publisher passes null.
        /// </summary>
        public ValidateEncryptedAccountResponse ValidateEncryptedAccountResponse { get; private set; }

        /// <summary>
        /// The third argument is stored as is, and the payment method goes to Parameter.
        /// </summary>
        public PaymentMethodUpdatedMessage(object sender, PaymentMethod parameter, ValidateEncryptedAccountResponse fenviviaResponse) : base(sender, parameter)
        {
            ValidateEncryptedAccountResponse = fenviviaResponse;
        }
    }

    public class PaymentListUpdatedMessage : MvxMessage
    {
        public PaymentListUpdatedMessage(object sender) : base(sender)
        {
        }
    }

    /// <summary>
    /// Holds either a path or raw bytes, never both; the unused fields stay null or false depending
    /// on which constructor ran.
    /// </summary>
    public class PetImageSelectedMessage : MvxMessage
    {
        /// <summary>
        /// Set only by the path constructor.
        /// </summary>
        public readonly string ImagePath;
        /// <summary>
        /// Stays false when the byte-array constructor runs.
        /// </summary>
        public readonly bool IsAbsolutePath;
        /// <summary>
        /// Subscribers can test this for null to tell which constructor built the message.
        /// </summary>
        public readonly byte[] RawImageData;

        public PetImageSelectedMessage(object sender, string imagePath, bool isAbsolutePath)
          : base(sender)
        {
            ImagePath = imagePath;
            IsAbsolutePath = isAbsolutePath;
        }

        public PetImageSelectedMessage(object sender, byte[] rawImageData)
          : base(sender)
        {
            // The array reference is stored without a copy, so the publisher must not reuse the
            // buffer after publishing.
            RawImageData = rawImageData;
        }
    }

    /// <summary>
    /// PetImage is never assigned by this constructor, so it stays null.
    /// </summary>
    public class PetUpdatedMessage : MvxMessage
    {
        public readonly Pet AddedPet;
        /// <summary>
        /// Unlike the readonly fields, this has a public setter and can change after publishing.
        /// </summary>
        public UpdateType Type { get; set; }
        public readonly byte[] PetImage;

        public PetUpdatedMessage(object sender, Pet newPet, UpdateType type) : base(sender)
        {
            AddedPet = newPet;
            Type = type;
        }
    }

    public class PetProfileNeedsRefresh : MvxMessage
    {
        public Pet PetProfile { get; private set; }

        public PetProfileNeedsRefresh(object sender, Pet petProfile) : base(sender)
        {
            PetProfile = petProfile;
        }
    }

    /// <summary>
    /// A null ExactWeight leaves WeightType as the only selection.
    /// </summary>
    public class PetWeightSelectedMessage : MvxMessage
    {
        /// <summary>
        /// Nullable, so "no exact weight" is null rather than 0; a weight of 0 stays a real value.
        /// </summary>
        public int? ExactWeight { get; private set; }
        public string WeightType { get; private set; }
        public PetWeightSelectedMessage(object sender, int? exactWeight, string weightType) : base(sender)
        {
            ExactWeight = exactWeight;
            WeightType = weightType;
        }

    }

    /// <summary>
    /// The FilterParameter goes through unchecked in Parameter.
    /// </summary>
    public class ProductFilterMessage : BaseMvxMessage<FilterParameter>
    {
        public ProductFilterMessage(object sender, FilterParameter parameter) : base(sender, parameter)
        {
        }
    }

    public class RdAddOnceItemAddedMessage : MvxMessage
    {
        public RdAddOnceItemAddedMessage(object sender) : base(sender)
        {
        }
    }

    /// <summary>
    /// The grooming parameter is kept in Parameter; the nearby reschedule and cancel messages carry
    /// no data.
    /// </summary>
    public class RebookfromGroomingAppointmentMessage : BaseMvxMessage<GroomingViewModelParameter>
    {
        public RebookfromGroomingAppointmentMessage(object sender, GroomingViewModelParameter param) : base(sender, param)
        {
        }
    }


    public class ReSchedulefromGroomingAppointmentMessage : MvxMessage
    {
        public ReSchedulefromGroomingAppointmentMessage(object sender) : base(sender)
        {
        }
    }

    public class CancelScheduledGroomingAppointmentMessage : MvxMessage
    {
        public CancelScheduledGroomingAppointmentMessage(object sender) : base(sender)
        {
        }
    }

    /// <summary>
    /// Only the sender reaches StoreEventMessage&lt;ViewedProductListing&gt;.
    /// </summary>
    public class RecentlyViewedProductsStoreMessage : StoreEventMessage<ViewedProductListing>
    {
        public RecentlyViewedProductsStoreMessage(object sender) : base(sender)
        {
        }
    }

    public class RepeatCadenceChangedMessage : MvxMessage
    {
        /// <summary>
        /// Can be null, since the constructor does not check it.
        /// </summary>
        public readonly StaticDataObject Cadence;
        /// <summary>
        /// DateTime is a value type, so this always holds a date, with default(DateTime) if the
        /// caller passed that.
        /// </summary>
        public readonly DateTime SelectedDate;
        /// <summary>
        /// Lets subscribers know whether to apply SelectedDate at all, since SelectedDate always
        /// holds some value.
        /// </summary>
        public readonly bool UpdateDate;

        public RepeatCadenceChangedMessage(object sender, StaticDataObject selection, DateTime selectedDate, bool updateDate)
          : base(sender)
        {
            Cadence = selection;
            SelectedDate = selectedDate;
            UpdateDate = updateDate;
        }
    }

    // message sent to UpcomingViewModel when repeatCadence of item has been changed from Upcoming(Manage) View
    // to allow refresh of upcoming orders page
    public class CartItemRepeatCadenceChangedMessage : BaseMvxMessage<InCartProduct>
    {
        /// <summary>
        /// The InCartProduct is kept in Parameter; the three repeat-delivery messages below carry
        /// no data.
        /// </summary>
        public CartItemRepeatCadenceChangedMessage(object sender, InCartProduct product) : base(sender, product)
        {
        }
    }

    /// <summary>
    /// Payload-free, so subscribers must reload whatever they need.
    /// </summary>
    public class RepeatDeliveryAddressChanged : MvxMessage
    {
        public RepeatDeliveryAddressChanged(object sender) : base(sender)
        {
        }
    }

    public class RepeatDeliveryChangedMessage : MvxMessage
    {
        public RepeatDeliveryChangedMessage(object sender) : base(sender)
        {
        }
    }

    public class RepeatDeliveryPaymentMethodChanged : MvxMessage
    {
        public RepeatDeliveryPaymentMethodChanged(object sender) : base(sender)
        {
        }
    }

    /// <summary>
    /// ZipCode duplicates Parameter, and because it has a public setter the two can drift apart.
    /// </summary>
    public class SameDayZipCodeChangedMessage : BaseMvxMessage<string>
    {
        /// <summary>
        /// Set from the same argument as Parameter in the constructor.
        /// </summary>
        public string ZipCode { get; set; }
        public SameDayZipCodeChangedMessage(object sender, string zipCode) : base(sender, zipCode)
        {
            ZipCode = zipCode;
        }
    }

    public class SearchTermStoreMessage : StoreEventMessage<SearchTerm>
    {
        public SearchTermStoreMessage(object sender) : base(sender)
        {
        }
    }

    /// <summary>
    /// The store detail parameter goes through unchecked in Parameter.
    /// </summary>
    public class SelectedStoreChangedMessage : BaseMvxMessage<StoreDetailParameter>
    {
        public SelectedStoreChangedMessage(object sender, StoreDetailParameter parameter) : base(sender, parameter)
        {
        }

    }

    /// <summary>
    /// A property named the same as its type; references inside the class resolve to the property
    /// when the name is used as a value.
    /// </summary>
    public class ShippingAddressMessage : MvxMessage
    {
        public ShippingAddrress ShippingAddrress { get; private set; }
        /// <summary>
        /// Fixed at construction; there is no default, so every publisher chooses it.
        /// </summary>
        public bool ShowPasswordEntry { get; private set; }

        /// <summary>
        /// The address may be null, since nothing here checks it.
        /// </summary>
        public ShippingAddressMessage(object sender, ShippingAddrress shippingAddress, bool showPasswordEntry) : base(sender)
        {
            ShippingAddrress = shippingAddress;
            ShowPasswordEntry = showPasswordEntry;
        }
    }

}
