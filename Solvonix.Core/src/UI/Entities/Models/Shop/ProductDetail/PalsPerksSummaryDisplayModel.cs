/*
 * Drives a perks card on a product detail screen. SetSummary copies a PalsPerksSummary into the
 * bindable text, icon and badge properties and makes the card visible. A tap on the link reads the
 * stored summary's link action and rewards count, then posts a tracking event and navigates to a
 * learn-more, rewards list or coupon redemption page. The perk type, pals id and parent view name
 * stored by SetSummary are shared by every later navigation and tracking call.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows.Input;
using Solvonix.Core.Entities.Enums.PalsPerks;
using Solvonix.Core.Entities.Interfaces.Services;
using Solvonix.Core.Entities.Models.PalsPerks;
using Solvonix.Core.Entities.Models.PalsRewards;
using Solvonix.Core.Entities.Models.Tracking;
using Solvonix.Core.UI.Entities.Interfaces.Navigation;
using Solvonix.Core.UI.Entities.PageModels.MainTabs.Account;
using Solvonix.Core.UI.Entities.PageModels.MainTabs.Shop;
using Solvonix.Core.UI.Entities.TransferData;
using Solvonix.Core.UI.Resources.Strings;
using Xamarin.CommunityToolkit.ObjectModel;
using Xamarin.Forms;

namespace Solvonix.Core.UI.Entities.Models.Shop.ProductDetail
{
    using ITrackingService = Solvonix.Core.Entities.Interfaces.Services.ITrackingService;
    /// <summary>
    /// Perks card that stays hidden until SetSummary is called; the link command reads the stored
    /// summary, so it must not run before that.
    /// </summary>
    public class PalsPerksSummaryDisplayModel : ObservableObject
    {
        /// <summary>
        /// Injected services kept for the model's lifetime; only the link command and the tracking
        /// helper use them.
        /// </summary>
        readonly INavigation _navigation;
        readonly INavigationHelper _navigationHelper;
        readonly ITrackingService _trackingService;

        /// <summary>
        /// Kept so that LinkAction, RewardsAvailable, IsUpgradedFoodClub and RedeemCouponNumber are
        /// read when the link is tapped, not when the card is set up.
        /// </summary>
        PalsPerksSummary _summary;
        string _perkTypeString;
        /// <summary>
        /// Empty when SetSummary is called without it, and passed unchanged into the rewards and
        /// coupon navigations.
        /// </summary>
        string _palsId;
        PerkType _perkType;
        string _title;
        string _subTitle;
        string _linkText;
        bool _showAvailableRewards;
        string _rewardsAvailableValue;
        string _accessibilityText;
        string _imageName;
        bool _isVisible;

        string _parentViewName { get; set; }

        public PalsPerksSummaryDisplayModel(ITrackingService trackingService, INavigationHelper navigationHelper, INavigation navigation)
        {
            _navigation = navigation;
            _navigationHelper = navigationHelper;
            _trackingService = trackingService;

            // Starts hidden, so a card that never receives a summary never appears.
            IsVisible = false;

            // Created once; because the handler reads fields at run time, a later SetSummary call
            // changes what the next tap does.
            LinkSelectedCommand = new AsyncCommand(HandleLinkSelectedAsync);
        }

        /// <summary>
        /// Each call overwrites all stored state and display properties, so calling it again with a
        /// new summary fully replaces the card. Any perkType other than FoodClub is treated as
        /// supplies for both the icon and the tracking prefix.
        /// </summary>
        public void SetSummary(PalsPerksSummary summary, PerkType perkType, string parentViewName, string palsId = "")
        {
            IsVisible = true;
            _palsId = palsId;
            _summary = summary;
            _perkType = perkType;
            _parentViewName = parentViewName;
            // Lower-cased perk name used as the prefix of tracking event names, for example
            // "-learn-more" appended to it.
            _perkTypeString = perkType == PerkType.FoodClub ? AppResources.NutritionText.ToLower() : AppResources.SuppliesText.ToLower();

            ImageName = perkType == PerkType.FoodClub ? "resource://Solvonix.Core.UI.Resources.Images.FoodClubIcon.svg" : "resource://Solvonix.Core.UI.Resources.Images.SuppliesPerksIcon.svg";
            // With rewards waiting, the title shows the rewards text instead of the plain title.
            Title = summary.RewardsAvailable > 0 ? summary.RewardsAvailableText : summary.Title;
            SubTitle = summary.SubTitle;
            LinkText = summary.LinkText;
            // For example, a count of 2 shows the badge with "2", while 0 hides the badge but
            // still sets RewardsAvailableValue to "0".
            ShowAvailableRewards = summary.RewardsAvailable > 0;
            RewardsAvailableValue = summary.RewardsAvailable.ToString();
            // A nonzero count is spoken before the title, for example "2 " followed by the rewards
            // title; zero leaves it out.
            var accessText = summary.RewardsAvailable != 0 ? $"{summary.RewardsAvailable} {Title}, {AppResources.HeadingAccessibility} {SubTitle}" : $"{Title}, {AppResources.HeadingAccessibility} {SubTitle}";
            AccessibilityText = accessText;


        }
        #region Properties

        /// <summary>
        /// SetProperty raises change notification only when the value actually differs, so
        /// repeating SetSummary with identical data does not refresh bindings.
        /// </summary>
        public string Title
        {
            get => _title;
            set => SetProperty(ref _title, value);
        }

        public string SubTitle
        {
            get => _subTitle;
            set => SetProperty(ref _subTitle, value);
        }

        public string LinkText
        {
            get => _linkText;
            set => SetProperty(ref _linkText, value);
        }

        public bool ShowAvailableRewards
        {
            get => _showAvailableRewards;
            set => SetProperty(ref _showAvailableRewards, value);
        }

        public string RewardsAvailableValue
        {
            get => _rewardsAvailableValue;
            set => SetProperty(ref _rewardsAvailableValue, value);
        }

        public string AccessibilityText
        {
            get => _accessibilityText;
            set => SetProperty(ref _accessibilityText, value);
        }

        public string ImageName
        {
            get => _imageName;
            set => SetProperty(ref _imageName, value);
        }

        public bool IsVisible
        {
            get => _isVisible;
            set => SetProperty(ref _isVisible, value);
        }

        #endregion

        #region Commands

        /// <summary>
        /// Only the constructor assigns this, so the same command instance stays bound for the
        /// card's lifetime.
        /// </summary>
        public ICommand LinkSelectedCommand { get; private set; }

        #endregion

        #region Private

        private async Task HandleLinkSelectedAsync()
        {
            // Actions not listed here do nothing.
            switch (_summary.LinkAction)
            {
                case PalsPerksLinkAction.LEARN_MORE:
                    // Tracking is not awaited, so it never delays navigation.
                    TrackFoodClubEventAsync($"{_perkTypeString}-learn-more");

                    // Only the perk type and the upgraded flag are passed here; the pals id is
                    // not.
                    await _navigationHelper.NavigateAsync<PalsPerksLearnMorePageViewModel>(_navigation, new PalsNavigationTransferData
                    {
                        PerkType = _perkType,
                        IsUpgradedFoodClub = _summary.IsUpgradedFoodClub
                    });
                    break;
                // Both bonus actions share one path with the same event suffix and destination;
                // only _perkTypeString and _perkType tell nutrition from supplies.
                case PalsPerksLinkAction.NUTRITION_BONUS:
                case PalsPerksLinkAction.SUPPLIES_BONUS:
                    TrackFoodClubEventAsync($"{_perkTypeString}-bonus");

                    // The rewards page receives the perk type together with the pals id stored by
                    // SetSummary.
                    await _navigationHelper.NavigateAsync<PerksRewardsPageViewModel>(_navigation, new PalsPerksParameter(_perkType, _palsId));
                    break;
                case PalsPerksLinkAction.REDEEM_COUPON:

                    // A single reward opens its coupon directly; several open the rewards list;
                    // zero or fewer does nothing.
                    if (_summary.RewardsAvailable == 1)
                    {
                        TrackFoodClubEventAsync($"{_perkTypeString}-perk-redeem");

                        // CameFromView is the lower-cased perk name followed by "Bonus", and the
                        // coupon details carry only the coupon number taken from the summary.
                        var navData = new PalsPerksCouponRedemptionTransferData
                        {
                            PalsId = _palsId,
                            PerkType = _perkType,
                            CameFromView = $"{_perkTypeString}Bonus",
                            CouponDetails = new PerksCouponDetails
                            {
                                CouponNumber = _summary.RedeemCouponNumber
                            }
                        };

                        await _navigationHelper.NavigateAsync<PalsPerksCouponRedemptionPageViewModel>(_navigation, navData);
                    }
                    else if (_summary.RewardsAvailable > 1)
                    {
                        // Uses the same event name and destination as the bonus actions above, so
                        // analytics does not separate this case from a bonus tap.
                        TrackFoodClubEventAsync($"{_perkTypeString}-bonus");
                        await _navigationHelper.NavigateAsync<PerksRewardsPageViewModel>(_navigation, new PalsPerksParameter(_perkType, _palsId));
                    }

                    break;
            }
        }

        /// <summary>
        /// Every event carries the parent view name under "Came From", so SetSummary must have
        /// supplied it.
        /// </summary>
        private void TrackFoodClubEventAsync(string eventName)
        {
            // A new dictionary is built on each call. Dictionary accepts null values, so a missing
            // parent view name is sent as null rather than throwing.
            var additionalParameters = new Dictionary<string, string>
            {
                { "Came From", _parentViewName },
            };

            // Name is the caller's complete event name, for example the perk string followed by
            // "-perk-redeem".
            var trackingEvent = new TrackingEvent
            {
                AdditionalParameters = additionalParameters,
                Name = eventName
            };

            // The flag's meaning is set by the tracking service.
            _trackingService.PostTrackingEvent(trackingEvent, true);

        }
        #endregion
    }
}
