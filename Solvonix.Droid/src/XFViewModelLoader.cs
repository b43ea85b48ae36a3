/*
 * Maps 27 view model types to Xamarin.Forms view model types and looks the mapping up in both
 * directions. Presenter builds a new loader for each lookup. It uses LoadXFViewModel to swap a
 * requested type for its counterpart before showing it, and GetKey to turn a counterpart back into
 * the original type when popping to a view model. Keys and values are each distinct, so every
 * lookup finds at most one match.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Solvonix;
using Solvonix.Core;
using Solvonix.Droid;

namespace Solvonix.Droid
{
    public class XFViewModelLoader
    {
        public XFViewModelLoader()
        {
            // Each instance builds its own dictionary here; a duplicate key in this initializer
            // would throw when the loader is created.
            XfViewModelMapping = new Dictionary<Type, Type>
            {
                {typeof(HelpViewModel),typeof(HelpViewXFViewModel)},
                {typeof(CommunicationPreferencesViewModel),typeof(CommunicationPreferencesXFViewModel)},
                {typeof(EnvironmentListViewModel),typeof(EnvironmentListViewXFViewModel)},
                {typeof(RepeatDeliveryViewModel),typeof(RepeatDeliveryViewXFViewModel)},
                {typeof(WalletListViewModel),typeof(WalletListViewXFViewModel)},
                {typeof(AddressBookListViewModel),typeof(AddressBookListViewXFViewModel)},
                {typeof(BuyAgainViewModel),typeof(BuyAgainViewXFViewModel)},
                {typeof(StaticDataSelectionListViewModel),typeof(StaticDataSelectionListViewXFViewModel)},
                {typeof(OrderHistoryListViewModel),typeof(OrderHistoryListXFViewModel)},
                {typeof(RepeatDeliveryDetailViewModel),typeof(RepeatDeliveryDetailViewXFViewModel)},
                {typeof(GroomingViewModel),typeof(GroomingViewXFViewModel)},
                {typeof(EditProfileViewModel),typeof(EditProfileXFViewModel)},
                {typeof(OrderDetailViewModel),typeof(OrderDetailXFViewModel) },
                {typeof(PaymentMethodDetailViewModel),typeof(PaymentMethodDetailXFViewModel) },
                {typeof(AddressDetailViewModel),typeof(AddressDetailViewXFViewModel)},
                {typeof(MembershipWebViewViewModel),typeof(MembershipWebViewXFViewModel)},
                {typeof(StoreDetailViewModel),typeof(StoreDetailXFViewModel)},
                {typeof(PetDetailViewModel),typeof(PetDetailXFViewModel)},
                {typeof(StoreLocatorViewModel),typeof(StoreLocatorXFViewModel)},
                {typeof(SolvonixPartnerLoginViewModel),typeof(SolvonixPartnerLoginXFViewModel)},
                {typeof(InboxViewModel),typeof(InboxXFViewModel)},
                {typeof(InboxMessageDetailViewModel),typeof(InboxMessageDetailXFViewModel)},
                {typeof(ChangeEmailViewModel),typeof(ChangeEmailXFViewModel)},
                {typeof(PalsRewardOfferListViewModel),typeof(PalsRewardOfferListXFViewModel)},
                {typeof(ChangePasswordViewModel),typeof(ChangePasswordXFViewModel)},
                {typeof(EditPetProfileViewModel),typeof(EditPetProfileXFViewModel)},
                {typeof(OnlineGroomingAppointmentsViewModel),typeof(OnlineGroomingAppointmentsXFViewModel)}
            };
        }

        /// <summary>
        /// Only LoadXFViewModel writes and reads this; it holds the most recent lookup's result.
        /// </summary>
        private Type xfViewModel;
        private readonly Dictionary<Type, Type> XfViewModelMapping;

        public Type LoadXFViewModel(Type type)
        {
            // TryGetValue sets the out value to null for a type that is not a key, so unmapped
            // types return null; a null type throws ArgumentNullException.
            XfViewModelMapping.TryGetValue(type, out xfViewModel);
            return xfViewModel;
        }


        public Type GetValue(Type type)
        {
            // Returns the argument itself when it is a mapped value, and otherwise null, because
            // the default pair has a null Value; GetValue(typeof(InboxXFViewModel)) gives
            // InboxXFViewModel.
            return XfViewModelMapping.FirstOrDefault(x => x.Value == type).Value;
        }
        public Type GetKey(Type type)
        {
            // A reverse lookup by linear scan: GetKey(typeof(InboxXFViewModel)) gives
            // InboxViewModel, while GetKey(typeof(InboxViewModel)) gives null because that type is
            // a key, not a value.
            return XfViewModelMapping.FirstOrDefault(x => x.Value == type).Key;
        }

    }
}
