/*
 * Runs the rewards page's lifecycle: construction binds seven product collections from the view
 * model to their layouts, and the longer constructor then passes balance, PALS and account data
 * into the view model. Navigation events report the screen view, request qualifying products,
 * reload balance and perks data depending on flags the view model keeps, and refresh the cached
 * loyalty club unless personalization enrollment is N. Leaving the page clears the web view.
 */
using System;
using System.Linq;
using Solvonix.Core.UI.Entities.Models.Account.PalsRewards;
using Solvonix.Core.UI.Entities.PageModels.MainTabs.Account;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Solvonix.Core.UI.Pages.MainTabs.Account
{
    using AccountService = Solvonix.Core.Entities.Implementations.Services.AccountService;
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PerksRewardsPage : BaseAppPage<PerksRewardsPageViewModel>
    {
        public PerksRewardsPage()
        {
            InitializeComponent();

            // Each binding holds the collection object read here, so assigning a new collection to
            // the view model property later does not rebind the layout.
            BindableLayout.SetItemsSource(PointsToAddProductsOmni, ViewModel.AddPointsProductsOmni);
            BindableLayout.SetItemsSource(PointsToAddProductsFood, ViewModel.AddPointsProductsFood);
            BindableLayout.SetItemsSource(PointsToAddProductsLitter, ViewModel.AddPointsProductsLitter);
            BindableLayout.SetItemsSource(PointsToAddProductsSpecialty, ViewModel.AddPointsProductsSpecialty);
            BindableLayout.SetItemsSource(PointsToAddProductsTreatment, ViewModel.AddPointsProductsTreatment);
            BindableLayout.SetItemsSource(PointsToAddProductsPreventativeCare, ViewModel.AddPointsProductsPreventativeCare);
            BindableLayout.SetItemsSource(PointsToAddProductsHealthwellness, ViewModel.AddPointsProductsHealthwellness);


            ViewModel.RelatedAccessibility = RelatedAccessibility;


            NavigationPage.SetBackButtonTitle(this, AppResources.BackButtonText);
        }

        /// <summary>
        /// Because this() runs first, the layouts are already bound before SetPageData fills the
        /// view model.
        /// </summary>
        public PerksRewardsPage(bool isPetParentPalsLinked, string balanceAmount, string pointsNeededToUnlockPerks, string palsNumber, AccountDetails accountDetails, bool isBalanceNegative) : this()
        {
            ViewModel.SetPageData(isPetParentPalsLinked, balanceAmount, pointsNeededToUnlockPerks, palsNumber, accountDetails, isBalanceNegative);
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            br.ViewAppearingEvent(nameof(PerksRewardsPage));
        }

        protected override void OnNavigated(NavigatedToEventArgs args)
        {
            base.OnNavigated(args);
            ViewModel.AnalyticsService.Track_ScreenView(Entities.Enums.ScreenNames.PerksRewards, ScreenType.Account, nameof(PerksRewardsPage));
            // The page passes itself so the view model can work against this page while loading
            // qualifying products.
            ViewModel.GetQualifyingForPerksProducts(this);
        }

        protected override void OnNavigatedFrom(NavigatedToEventArgs args)
        {
            base.OnDisappearing();
            br.ViewAppearingEvent(nameof(PerksRewardsPage));
            // Emptying the source makes the web view drop its loaded content when the page is
            // left.
            PerksRewardsWebView.Source = "";
        }

        protected override async void OnNavigatedTo(NavigatedToEventArgs args)
        {
            base.OnNavigatedTo(args);
            ViewModel.GetBalanceData();
            // Perks data reloads only when the link flag is set and the popup check returns false;
            // the flag is cleared only in that case, so it stays set for the next visit otherwise.
            if (ViewModel.linkIsClicked && !(await ViewModel.ShowPopupIfNoInternetAsync()))
            {
                ViewModel.linkIsClicked = false;
                ViewModel.GetDataForPerks();
            }
            else if (ViewModel.backButtonIsClicked)
            {
                ViewModel.handleOnPalsNotLinkedButtonClicked(false);
            }

            // This check runs regardless of the branch above, so the handler can run twice on one
            // visit.
            if (ViewModel.AccountDisplayModel.PalsPersonalizationEnrollment == Enums.OptionalEnrollmentStatus.N)
            {
                ViewModel.handleOnPalsNotLinkedButtonClicked(false);
            }
            else
            {
                AccountService.CacheLoyaltyClub = await AccountService.GetAccountLoyaltyClub(IdentityService.RetrieveUserIDFromDevice());
            }
        }

        private void SetAccessibilityHintsForProducts(PalsPerksQualifyingProductsDisplayModel item)
        {
            if (item != null)
            {
                // For Name "Bowl" and PriceText "4.99", the hint reads "Bowl 4.99 " followed by
                // the purchase date text.
                item.HintAccessibilityText = string.Join(' ', item.Name, item.PriceText, item.PurchaseDateText);
            }
        }
    }
}
