/*
 * Turns one User into the profile summary cell: display strings for name, member-since date,
 * email, phone and loyalty card, a points-to-next-reward figure with a progress fraction, and
 * profile completeness. The constructor computes all of these once. The cell also holds a
 * horizontal list of pets whose first entry is an add-pet cell. Selecting a pet runs the command
 * passed in by the parent, while selecting the add cell logs a tracking event and navigates to pet
 * creation. Two commands show a rewards alert and open the rewards offer list.
 */
using Acr.UserDialogs;
using Humanizer;
using MvvmCross;
using MvvmCross.Commands;
using MvvmCross.Plugin.Messenger;
using MvvmCross.ViewModels;
using Solvonix.Core.Resources.Localization;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Solvonix.Core
{
    public class ProfileSummaryCellViewModel : BaseSliderCellViewModel
    {
        /// <summary>
        /// Supplied by the parent and given the selected pet; when it is null, tapping a pet does
        /// nothing.
        /// </summary>
        readonly IMvxCommand _petSelectedCommand;

        /// <summary>
        /// Kept only for the null check before opening the rewards list; every displayed value is
        /// copied out of it in the constructor.
        /// </summary>
        private readonly Solvonix.DataObjects.User _user;

        public IMvxCommand _availableRewardsTappedCommand;

        public IMvxCommand AvailableRewardsTappedCommand
        {
            get => _availableRewardsTappedCommand ??=
                   new MvxCommand(ShowRewardsAlert);
        }

        public MvxSubscriptionToken _token;

        public string UserName
        {
            get => _userName;
            set => SetProperty(ref _userName, value, nameof(UserName));
        }
        string _userName;

        public string MemberSinceDate
        {
            get => _memberSinceDate;
            set => SetProperty(ref _memberSinceDate, value, nameof(MemberSinceDate));
        }
        string _memberSinceDate;

        public string UserEmail
        {
            // An Apple relay address is replaced by localized text when read; the stored value
            // stays the raw address.
            get => _userEmail != null && StringExtensions.IsAppleRelayAddress(_userEmail)
                ? strings.SignedInWithApple
                : _userEmail;
            set => SetProperty(ref _userEmail, value, nameof(UserEmail));
        }
        string _userEmail;

        public string NextRewardPointsText
        {
            get => _nextRewardPointsText;
            set => SetProperty(ref _nextRewardPointsText, value, nameof(NextRewardPointsText));
        }
        string _nextRewardPointsText;

        public double NextRewardProgress
        {
            get => _nextRewardProgress;
            set => SetProperty(ref _nextRewardProgress, value, nameof(NextRewardProgress));
        }
        double _nextRewardProgress;

        public string RewardsAvailable
        {
            get => _rewardsAvailable;
            set => SetProperty(ref _rewardsAvailable, value, nameof(RewardsAvailable));
        }
        string _rewardsAvailable;

        public double ProfileCompleteness
        {
            get => _profileCompleteness;
            set => SetProperty(ref _profileCompleteness, value, nameof(ProfileCompleteness));
        }
        double _profileCompleteness;

        public string ProfileCompletenessText
        {
            get => _profileCompletenessText;
            set => SetProperty(ref _profileCompletenessText, value, nameof(ProfileCompletenessText));
        }
        string _profileCompletenessText;

        public string PhoneNumber
        {
            get => _phoneNumber;
            set => SetProperty(ref _phoneNumber, value, nameof(PhoneNumber));
        }
        string _phoneNumber;

        public string PalsCardNumber
        {
            get => _palsCardNumber;
            set => SetProperty(ref _palsCardNumber, value, nameof(PalsCardNumber));
        }
        string _palsCardNumber;

        public bool RewardsVisible
        {
            get => _rewardsVisible;
            set => SetProperty(ref _rewardsVisible, value, nameof(RewardsVisible));
        }
        bool _rewardsVisible;

        public bool IsPalsRewardProgressViewVisible
        {
            get => _isPalsRewardProgressViewVisible;
            set => SetProperty(ref _isPalsRewardProgressViewVisible, value, nameof(IsPalsRewardProgressViewVisible));
        }
        bool _isPalsRewardProgressViewVisible;

        public bool IsActiveSolvonixPartner
        {
            get => _isActivePartner;
            set => SetProperty(ref _isActivePartner, value, nameof(IsActiveSolvonixPartner));
        }
        bool _isActivePartner;

        public string NewFeaturePrefix
        {
            get => _newFeaturePrefix;
            set => SetProperty(ref _newFeaturePrefix, value, nameof(NewFeaturePrefix));
        }
        string _newFeaturePrefix;

        public string NewFeatureText
        {
            get => _newFeatureText;
            set => SetProperty(ref _newFeatureText, value, nameof(NewFeatureText));
        }
        string _newFeatureText;

        public bool ShowNewFeaturePrefix
        {
            get => _showNewFeaturePrefix;
            set => SetProperty(ref _showNewFeaturePrefix, value, nameof(ShowNewFeaturePrefix));
        }
        bool _showNewFeaturePrefix;


        public IMvxCommand PalsRewardsCommand
        {
            get => _palsRewardsCommand ?? (_palsRewardsCommand = new MvxAsyncCommand(GoToPalsRewards));
        }
        IMvxCommand _palsRewardsCommand;

        /// <summary>
        /// A null user leaves every property at its default, and ListItems is never assigned
        /// because UpdatePets is not called.
        /// </summary>
        public ProfileSummaryCellViewModel(Solvonix.DataObjects.User userInfo, bool isPalsInfoAvailable, IMvxCommand petSelectedCommand)
        {
            _user = userInfo;
            _petSelectedCommand = petSelectedCommand;

            if (userInfo != null)
            {
                // Gives "first last" in lower case; a missing part leaves an empty slot, so a user
                // with no name at all gives a single space.
                UserName = $"{userInfo.Name?.FirstName} {userInfo.Name?.LastName}".ToLower();

                MemberSinceDate = userInfo.MemberSince != null
                    ? $"{strings.MEMBER_SINCE.ToTitleCase()} {userInfo.MemberSince.Value.ToString("MM/dd/yyyy")}"
                    : string.Empty;

                UserEmail = userInfo.Email;
                PhoneNumber = userInfo.PhoneNumber?.Number ?? "";

                IsActiveSolvonixPartner = userInfo.IsActiveSolvonixPartner;
                if (userInfo.LoyaltyCard != null)
                {
                    // Points still needed, rounded up: a target of 100 with 37.5 points gives
                    // 62.5, shown as "63". Points above the target give a negative number.
                    NextRewardPointsText = Math.Ceiling((userInfo.LoyaltyCard.PointsTarget - userInfo.LoyaltyCard.Points)).ToString("0");
                    // A target of zero or less is replaced by 100, so the divisor is never zero.
                    NextRewardProgress = (double)(userInfo.LoyaltyCard.Points / (userInfo.LoyaltyCard.PointsTarget > 0 ? userInfo.LoyaltyCard.PointsTarget : 100));
                    PalsCardNumber = $"(# {userInfo.LoyaltyCard.CardNumber})";
                }
                else
                {
                    PalsCardNumber = string.Empty;
                }
                // The "F0" format prints the count with no decimals.
                RewardsAvailable = userInfo.NumberOfPalsRewardsOffersAvailable.ToString("F0");
                IsPalsRewardProgressViewVisible = isPalsInfoAvailable;
                // Turns the percentage into a 0–1 fraction, so 80 becomes 0.8 while the text reads
                // "80%".
                ProfileCompleteness = userInfo.ProfileCompleteness / 100f;
                ProfileCompletenessText = $"{userInfo.ProfileCompleteness}%";

                UpdatePets(userInfo.Pets);

                NewFeaturePrefix = userInfo.NewFeaturePrefix;
                NewFeatureText = userInfo.NewFeatureText;

                // The prefix label shows only when the prefix is non-empty.
                ShowNewFeaturePrefix = !string.IsNullOrEmpty(NewFeaturePrefix);
            }
        }

        /// <summary>
        /// Builds the pet strip: the add-pet cell is always first, followed by one thumbnail per
        /// pet sorted by name.
        /// </summary>
        void UpdatePets(List<DataObjects.Pet> pets)
        {
            bool hasPets = pets != null && pets.Count > 0;
            var petCells = new MvxObservableCollection<BaseCellViewModel>()
            {
                new AddPetCollectionCellViewModel() { AddPetAccessibilityText ="Add pet button" }
            };

            if (hasPets)
            {
                // With exactly one pet, building this cell also makes that pet the app-wide
                // current pet.
                if (pets.Count == 1)
                    Settings.CurrentPetId = pets[0].Id;

                // Sorting works on a new list; the caller's list keeps its order.
                var petsInOrder = pets.OrderBy(p => p.Name).ToList();
                for (var i = 0; i < petsInOrder.Count; i++)
                {
                    petCells.Add(new PetThumbnailCollectionCellViewModel(petsInOrder[i]));
                }
            }

            // The finished collection replaces ListItems in a single assignment on the main
            // thread.
            InvokeOnMainThread(() =>
            {
                ListItems = petCells;
            }, true);
        }

        public override bool HandleSelection => true;

        public override async Task ItemSelectedAsync(BaseCellViewModel item)
        {
            // Pet thumbnails go to the command supplied by the parent; every other item, which in
            // this list is the add-pet cell, starts adding a new pet.
            if (item is PetThumbnailCollectionCellViewModel petCell)
                _petSelectedCommand?.Execute(petCell.Pet);
            else
            {
                // Tracking is optional here: if there is no container or no registered service,
                // the event is skipped and navigation still happens.
                if (Mvx.IoCProvider != null)
                {
                    if (Mvx.IoCProvider.TryResolve<ITrackingService>(out var trackingService))
                    {
                        trackingService.PostTrackingEvent($"profile-summary-item-selected-add-pet-clicked");
                    }
                }
                // Opens the first intro step with an empty pet, outside onboarding mode.
                await NavigationService.Navigate<IntroStep1ViewModel, PetParameter>(new PetParameter
                {
                    Pet = new Solvonix.DataObjects.Pet(),
                    IsOnBoarding = false,
                    IsPetSelector = false,
                    IsPetProfile = true,
                });
            }
        }

        private void ShowRewardsAlert()
        {
            UserDialogs.Instance.Alert(message: strings.reward_in_cart,
            okText: strings.OK.ToUpper());
        }
        private async Task GoToPalsRewards()
        {
            // Does nothing when the cell was built without a user.
            if (_user != null)
            {
                var properties = new Dictionary<string, string>
                {
                    { "Came From", "Account" }
                };

                // The tracking event, tagged as coming from the account screen, finishes before
                // navigation starts.
                await Mvx.IoCProvider.Resolve<ITrackingService>().PostTrackingEventAsync("pals-rewards", properties);

                await NavigationService.Navigate<PalsRewardOfferListViewModel>();
            }
        }
    }
}
