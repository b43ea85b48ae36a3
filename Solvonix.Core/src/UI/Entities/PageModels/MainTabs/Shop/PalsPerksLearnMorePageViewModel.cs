/*
 * Backs a learn-more page for one perk, chosen by the data handed in on navigation. Load and Retry
 * both run LoadDataAsync, which reads the stored transfer data and fills the title, description
 * lines and progress image for either the food club perk or the supplies perk. The unlock command
 * enrolls a logged-in user in the matching perk, shows a confirmation and opens the perks rewards
 * page, while a logged-out user is sent to login. A broadcast message can set a flag so that the
 * next successful load also runs the supplies enrollment. TransferredData has to be set before
 * Load runs, because LoadDataInternalAsync reads the stored data without a null check.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Solvonix.Core.Entities.Enums.PalsPerks;
using Solvonix.Core.Entities.Extensions;
using Solvonix.Core.Entities.Interfaces.Repositories;
using Solvonix.Core.Entities.Interfaces.Services;
using Solvonix.Core.Entities.Models.PalsPerks;
using Solvonix.Core.Entities.Models.PalsRewards;
using Solvonix.Core.UI.Entities.Enums;
using Solvonix.Core.UI.Entities.Interfaces.Common;
using Solvonix.Core.UI.Entities.PageModels.Auth;
using Solvonix.Core.UI.Entities.PageModels.MainTabs.Account;
using Solvonix.Core.UI.Entities.TransferData;
using Solvonix.Core.UI.Resources.Strings;
using Xamarin.CommunityToolkit.ObjectModel;

namespace Solvonix.Core.UI.Entities.PageModels.MainTabs.Shop
{
    using IAccountService = Solvonix.Core.Entities.Interfaces.Services.IAccountService;
    using LoginSource = Solvonix.Core.UI.Entities.Enums.LoginSource;
    public class PalsPerksLearnMorePageViewModel : NavigatingViewModel
    {
        private readonly IAccountServiceRepository _accountServiceRepository;
        private readonly IAccountService _accountService;
        /// <summary>
        /// Copied from the transfer data on load and passed on in PalsPerksParameter when
        /// navigating after an enrollment.
        /// </summary>
        private string _palsId;
        private string _progressImage;
        private PerkType _perkType;
        private bool _isUpgradedFoodClub;
        private List<string> _perkDescriptionLines;
        private string _perkTitle;
        private string _unlockPerkText;
        /// <summary>
        /// Holds a bag count, not text: 9 when the food club is upgraded, 7 otherwise.
        /// </summary>
        private int _freeRewardText;
        private string _freeRewardAccessibilityText;
        private bool _isFoodClubPerk;
        private bool _isSuppliesPerk;
        private PalsNavigationTransferData _palsNavigationTransferData;
        private PerksResponse _perksResponse;
        /// <summary>
        /// Set by ReceiveBroadcastMessageAsync, then read and cleared by LoadDataAsync after a load
        /// that succeeds.
        /// </summary>
        private bool _unlockSuppliesPerks;

        public PalsPerksLearnMorePageViewModel(INavigatingViewModelHelper navigatingViewModelHelper,
            IAccountServiceRepository accountServiceRepository, IAccountService accountService) : base(navigatingViewModelHelper)
        {
            _accountServiceRepository = accountServiceRepository;
            _accountService = accountService;

            Load = new AsyncCommand(LoadDataAsync);
            Retry = new AsyncCommand(LoadDataAsync);
            UnlockPerkCommand = new AsyncCommand(UnlockPerkAsync);
            ShowPalsBenefitsCommand = new AsyncCommand(NavigateToRewardsCommand);
        }

        /// <summary>
        /// There is no getter; the stored value is only read by LoadDataAsync.
        /// </summary>
        public override object TransferredData { set => value.If<PalsNavigationTransferData>(data => _palsNavigationTransferData = data); }

        public string ProgressImage { get => _progressImage; set => SetProperty(ref _progressImage, value); }
        public PerksResponse PerksResponse { get => _perksResponse; set => SetProperty(ref _perksResponse, value); }
        public bool IsFoodClubPerk { get => _isFoodClubPerk; set => SetProperty(ref _isFoodClubPerk, value); }
        public bool IsSuppliesPerk { get => _isSuppliesPerk; set => SetProperty(ref _isSuppliesPerk, value); }
        public PerkType PerkType { get => _perkType; set => SetProperty(ref _perkType, value); }
        public bool IsUpgradedFoodClub { get => _isUpgradedFoodClub; set => SetProperty(ref _isUpgradedFoodClub, value); }
        public List<string> PerkDescriptionLines { get => _perkDescriptionLines; set=> SetProperty(ref _perkDescriptionLines, value); }
        public string PerkTitle { get => _perkTitle; set => SetProperty(ref _perkTitle, value); }
        public string UnlockPerkText { get => _unlockPerkText; set => SetProperty(ref _unlockPerkText, value); }
        public int FreeRewardText { get => _freeRewardText; set => SetProperty(ref _freeRewardText, value); }
        public string FreeRewardAccessibilityText { get => _freeRewardAccessibilityText; set => SetProperty(ref _freeRewardAccessibilityText, value); }

        public IAsyncCommand UnlockPerkCommand { get; }
        public IAsyncCommand ShowPalsBenefitsCommand { get; }

        private async Task LoadDataInternalAsync(PalsNavigationTransferData palsNavigationTransferData)
        {
            PerkType = palsNavigationTransferData.PerkType;
            _palsId = palsNavigationTransferData.PalsId;
            IsUpgradedFoodClub = palsNavigationTransferData.IsUpgradedFoodClub;
            // The choice follows the same flag as the 9-or-7 bag count in SetupNutritionPerkUI, so
            // the image and the count agree.
            ProgressImage = IsUpgradedFoodClub ? Solvonix.Core.Entities.Constants.Http.UrlConstants.PerkProgressNineImage : Solvonix.Core.Entities.Constants.Http.UrlConstants.PerkProgressSevenImage;
            // At most one of these flags is true. Any other PerkType leaves both false, so neither
            // setup runs and the title and text keep whatever values they had before.
            IsFoodClubPerk = PerkType == PerkType.FoodClub;
            IsSuppliesPerk = PerkType == PerkType.Supplies;

            if (IsSuppliesPerk)
            {
                // The supplies setup waits on a service call. The nutrition setup below uses only
                // the transfer data and resource strings.
                await SetupSuppliesPerkUI();
            }

            if (IsFoodClubPerk)
            {
                SetupNutritionPerkUI(palsNavigationTransferData);
            }
        }

        private void SetupNutritionPerkUI(PalsNavigationTransferData palsNavigationTransferData)
        {
            Title = AppResources.NutritionPerkText;
            PerkTitle = AppResources.NutritionText;
            UnlockPerkText = AppResources.UnlockNutritionPerkText;

            // For example, an upgraded club gives 9, and the accessibility text becomes "9"
            // directly followed by the resource string, with no separator added here.
            FreeRewardText = IsUpgradedFoodClub ? 9 : 7;
            FreeRewardAccessibilityText = $"{FreeRewardText}{AppResources.BagsAwayFromAFreeBagOfFoodText}";

            if (IsUpgradedFoodClub)
            {
                // The two lists differ only in their third line: the resource template used and
                // the count passed into it ("9" here, "7" below).
                PerkDescriptionLines = new List<string>
                {
                    AppResources.KeepBuyingHighQualityNutritionText,
                    AppResources.WeWillMakeItEasyText,
                    string.Format(AppResources.BuyBagsOfFoodReceive10Text, "9"),
                    AppResources.RedeemYourFreeBagOfFoodInStoreOrOnlineText,
                    AppResources.MakeFeedingHighQualityText
                };
            }
            else
            {
                PerkDescriptionLines = new List<string>
                {
                    AppResources.KeepBuyingHighQualityNutritionText,
                    AppResources.WeWillMakeItEasyText,
                    string.Format(AppResources.BuyBagsOfFoodReceive8Text, "7"),
                    AppResources.RedeemYourFreeBagOfFoodInStoreOrOnlineText,
                    AppResources.MakeFeedingHighQualityText
                };
            }
        }

        private async Task SetupSuppliesPerkUI()
        {
            Title = AppResources.SuppliesPerkText;
            UnlockPerkText = AppResources.UnlockSuppliesPerkText;
            PerksResponse = await _accountService.GetSuppliesPerksRewardsAsync();
            // If any level of the response is null, the chain yields null and PerkDescriptionLines
            // becomes null instead of throwing. ToList copies the lines into a new list.
            PerkDescriptionLines = PerksResponse?.LearnMoreSuppliesPerk?.SpPdpLearnMoreBodyText1?.ToList();
        }

        private async Task LoadDataAsync()
        {
            try
            {
                // LoadCompleted is cleared first and set again only after LoadDataInternalAsync
                // returns. A throw leaves it false and passes the exception to ErrorHappened.
                LoadCompleted = false;
                IsBusy = true;

                await LoadDataInternalAsync(_palsNavigationTransferData);
                ShowErrorScreen = false;
                LoadCompleted = true;
                await Task.CompletedTask;
                // A pending supplies enrollment runs only after the page data has loaded. If the
                // load throws, the flag stays set for the next Load or Retry. The flag is cleared
                // only once UnlockSuppliesPerk returns.
                if (_unlockSuppliesPerks)
                {
                    await UnlockSuppliesPerk();
                    _unlockSuppliesPerks = false;
                }
            }
            catch (Exception e)
            {
                ErrorHappened(e);
            }
            finally
            {
                // IsBusy is cleared whether the load succeeded or failed.
                IsBusy = false;
            }
        }

        private async Task UnlockPerkAsync()
        {
            // Dispatches on the PerkType taken from the transfer data during load. Any value other
            // than FoodClub or Supplies does nothing.
            switch (PerkType)
            {
                case PerkType.FoodClub:
                    await UnlockFoodClubPerk();
                    break;
                case PerkType.Supplies:
                    await UnlockSuppliesPerk();
                    break;
            }
        }

        private async Task UnlockSuppliesPerk()
        {
            try
            {
                // A logged-out user goes to login, and no enrollment call is made.
                if (IsUserLoggedIn)
                {
                    IsTransparentBusy = true;
                    var title = AppResources.WayToGo;
                    var message = AppResources.SuppliesPerkEnrollment;
                    // The tracking event, the message and the navigation all run only after the
                    // enrollment call completes without throwing.
                    await _accountServiceRepository.SuppliesPerkEnrollAsync();
                    PostTracking("supplies-bonus-enrollment");
                    IsTransparentBusy = false;
                    await DisplayMessage(title, message);
                    await NavigationHelper.NavigateAsync<PerksRewardsPageViewModel>(Navigation,
                        new PalsPerksParameter(PerkType.Supplies, _palsId));
                }
                else
                {
                    await NavigateToLoginPage();
                }
            }
            catch (Exception e)
            {
                // Passes this same method as the action argument, so the handler receives the
                // whole flow, including the login check.
                await LogExceptionAndConfirmAsync(e, null, UnlockSuppliesPerk);
            }
        }
        /// <summary>
        /// Mirrors UnlockSuppliesPerk but enrolls in the food club, posts a different tracking
        /// event and shows a different message.
        /// </summary>
        private async Task UnlockFoodClubPerk()
        {
            try
            {
                if (IsUserLoggedIn)
                {
                    IsTransparentBusy = true;
                    var title = AppResources.WayToGo;
                    var message = AppResources.KeepBuyingPetNutrition;
                    await _accountServiceRepository.FoodClubEnrollAsync();
                    PostTracking("nutrition-bonus-enrollment");
                    IsTransparentBusy = false;
                    await DisplayMessage(title, message);
                    await NavigationHelper.NavigateAsync<PerksRewardsPageViewModel>(Navigation,
                        new PalsPerksParameter(PerkType.FoodClub, _palsId));
                }
                else
                {
                    await NavigateToLoginPage();
                }
            }
            catch (Exception e)
            {
                await LogExceptionAndConfirmAsync(e, null, UnlockFoodClubPerk);
            }
        }
        private async Task NavigateToRewardsCommand()
        {
            if (IsUserLoggedIn)
            {
                // This tracking payload marks the shop as the source of the rewards page visit.
                Dictionary<string, string> dict = new Dictionary<string, string>()
                {
                    { "Came From", "Shop" }
                };
                PostTracking("pals-rewards", dict);
                await NavigationHelper.NavigateAsync<PalsRewardsPageViewModel>(Navigation);
            }
            else
                await NavigateToLoginPage();

        }
        private async Task NavigateToLoginPage()
        {
            // Both perk flows and the rewards button start login with the FoodClub source.
            var transferData = new LoginPageTransferData { StartOfLoginFlow = LoginSource.FoodClub };
            await NavigationHelper.NavigateAsync<LoginPageViewModel>(Navigation, transferData, true);
        }
        #region override methods

        /// <summary>
        /// Nothing is reset here, so the loaded fields and the pending unlock flag stay in place.
        /// </summary>
        protected override Task ClearModelData()
        {
            return Task.CompletedTask;
        }

        public override Task ReceiveBroadcastMessageAsync(string message)
        {
            // Only this exact string sets the flag. The enrollment itself waits until the next
            // LoadDataAsync, so it never runs before the page data is in place.
            if (message == "UnlockSuppliesPerk")
            {
                _unlockSuppliesPerks = true;
            }
            return Task.CompletedTask;
        }

        #endregion
    }
}
