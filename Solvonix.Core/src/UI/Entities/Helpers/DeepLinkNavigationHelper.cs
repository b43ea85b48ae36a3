/*
 * Turns incoming deep links into page navigation. Most public methods build the transfer object
 * that their destination view model expects, then either open it modally on the injected
 * navigation stack or switch main tabs by name, and then call PostDeepLinkEvents with a category
 * and page label. Methods that take isUserLoggedIn open a login page marked as a deep-link start
 * when the caller reports no signed-in user, and post no deep-link event on that path. Web-backed
 * destinations first await the static data config to get their URL. The four injected services are
 * set once and shared by every call, and no other state survives between calls.
 */
using Solvonix.Core.Entities.Interfaces.Repositories;
using Solvonix.Core.Entities.Interfaces.Services;
using Solvonix.Core.Entities.Models.Shared;
using Solvonix.Core.Entities.Models.Shop;
using Solvonix.Core.Entities.Models.Shop.Search;
using Solvonix.Core.Entities.Models.Tracking;
using Solvonix.Core.Entities.Models.WholeHealth;
using Solvonix.Core.UI.Entities.Enums;
using Solvonix.Core.UI.Entities.Interfaces.Navigation;
using Solvonix.Core.UI.Entities.Models;
using Solvonix.Core.UI.Entities.PageModels.Auth;
using Solvonix.Core.UI.Entities.PageModels.MainTabs.Account;
using Solvonix.Core.UI.Entities.PageModels.MainTabs.Home.WholeHealth;
using Solvonix.Core.UI.Entities.PageModels.MainTabs.Services;
using Solvonix.Core.UI.Entities.PageModels.MainTabs.Shop;
using Solvonix.Core.UI.Entities.PageModels.Shared;
using Solvonix.Core.UI.Entities.TransferData;
using Solvonix.Core.UI.Resources.Strings;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace Solvonix.Core.UI.Entities.Helpers
{
    using ITrackingService = Solvonix.Core.Entities.Interfaces.Services.ITrackingService;
    using LoginSource = Solvonix.Core.UI.Entities.Enums.LoginSource;
    using FilterParameter = Solvonix.Core.Entities.Models.Shop.Search.FilterParameter;
    using FilterParameterType = Solvonix.Core.Entities.Models.Shop.Search.FilterParameterType;
    /// <summary>
    /// Opens app pages for incoming deep links and logs an "app-deeplinked" event after each
    /// successful navigation.
    /// </summary>
    public class DeepLinkNavigationHelper
    {
        /// <summary>
        /// Opens modal pages, pushes pages and switches tabs; every navigation in this class goes
        /// through it.
        /// </summary>
        private readonly INavigationHelper _navigationHelper;
        /// <summary>
        /// Receives both the deep-link event and the rewards event, each sent with sendToBranch
        /// set.
        /// </summary>
        private readonly ITrackingService _eventTrackingService;
        /// <summary>
        /// The stack handed to each modal and push navigation; tab switches take a tab name and
        /// don't use it.
        /// </summary>
        private readonly INavigation _navigation;
        /// <summary>
        /// Supplies the config fields holding the membership, dog training, vet booking and food
        /// coach URLs, requested again on each such navigation.
        /// </summary>
        private readonly IStaticDataRepository _staticDataRepository;

        /// <summary>
        /// Dependencies are kept exactly as passed and shared by all navigation methods.
        /// </summary>
        public DeepLinkNavigationHelper(
            INavigation navigation,
            INavigationHelper navigationHelper,
            ITrackingService eventTrackingService,
            IStaticDataRepository staticDataRepository)
        {
            _navigation = navigation;
            _navigationHelper = navigationHelper;
            _eventTrackingService = eventTrackingService;
            _staticDataRepository = staticDataRepository;
        }

        /// <summary>
        /// Each marketing field defaults to "NA" when the key is missing, null or empty, so the
        /// event always carries the same keys on the success path.
        /// </summary>
        private void PostDeepLinkEvents(string routePath, string pageCategory, string pageEvent)
        {
            // These three keys are present on every posted event. For example,
            // NavigateToProductDetailPage with slug "123" sends category "PDP" and page "123",
            // with the full route as the URL.
            Dictionary<string, string> properties = new Dictionary<string, string>
                {
                    {
                        "Deep Link URL", routePath
                    },
                    {
                        "Deep Link Page Category", pageCategory
                    },
                    {
                        "Deep Link Page", pageEvent
                    },
                };

            // Any failure reading Branch session data drops only the marketing keys; the event is
            // still posted with the three deep-link keys.
            try
            {
                // Returns the parameters Branch kept from the link that opened the session. If it
                // returns null, the first TryGetValue throws, and the catch leaves only the three
                // deep-link keys.
                IDictionary<string, object> sessionParams = BranchXamarinSDK.Branch.GetInstance().GetLastReferringParams();

                string marketingCampaign;
                // Branch's own link fields use a leading tilde, so the keys are matched with it.
                if (sessionParams.TryGetValue("~campaign", out object marketingCampaignObject))
                {
                    // A null value and an empty string both end up as "NA", while "spring" would
                    // be kept as is.
                    marketingCampaign = marketingCampaignObject?.ToString() ?? string.Empty;
                    marketingCampaign = string.IsNullOrEmpty(marketingCampaign) ? "NA" : marketingCampaign;
                }
                else
                {
                    marketingCampaign = "NA";
                }

                // Keys are added one at a time inside the try, so if a later lookup throws, the
                // marketing keys already added remain on the event.
                properties.Add("Marketing Campaign", marketingCampaign);

                string marketingChannel;
                if (sessionParams.TryGetValue("~channel", out object marketingChannelObject))
                {
                    marketingChannel = marketingChannelObject?.ToString() ?? string.Empty;
                    marketingChannel = string.IsNullOrEmpty(marketingChannel) ? "NA" : marketingChannel;
                }
                else
                {
                    marketingChannel = "NA";
                }

                properties.Add("Marketing Channel", marketingChannel);

                string marketingFeature;
                if (sessionParams.TryGetValue("~feature", out object marketingFeatureObject))
                {
                    marketingFeature = marketingFeatureObject?.ToString() ?? string.Empty;
                    marketingFeature = string.IsNullOrEmpty(marketingFeature) ? "NA" : marketingFeature;
                }
                else
                {
                    marketingFeature = "NA";
                }

                properties.Add("Marketing Feature", marketingFeature);

                string adPartner;
                // The key is looked up exactly as written, including its brackets.
                if (sessionParams.TryGetValue("$3p=a_[partner_name]", out object partnerNameObject))
                {
                    adPartner = partnerNameObject?.ToString() ?? string.Empty;
                    adPartner = string.IsNullOrEmpty(adPartner) ? "NA" : adPartner;
                }
                else
                {
                    adPartner = "NA";
                }

                properties.Add("Marketing Ad Partner", adPartner);
            }
            catch (Exception)
            {
            }

            // The event name is fixed for every route; the route itself is told apart only by the
            // values in AdditionalParameters.
            TrackingEvent trackingEvent = new TrackingEvent
            {
                Name = "app-deeplinked",
                AdditionalParameters = properties
            };

            // Also forwarded to Branch, so every deep-link navigation shows up there as well.
            _eventTrackingService.PostTrackingEvent(trackingEvent, sendToBranch: true);
        }

        public async Task NavigateToInboxDetailPage(string routePath, string slug)
        {
            // The slug is used twice: as the inbox message id to open, and as the "Deep Link Page"
            // value logged afterwards.
            InboxItemDisplayModel model = new InboxItemDisplayModel { MessageId = slug };

            await _navigationHelper.NavigateModalAsync<InboxDetailPageViewModel>(_navigation, model, true);
            // Tracking runs after navigation completes; if navigation throws, no event is posted.
            PostDeepLinkEvents(routePath, "Inbox", slug);
        }

        public async Task NavigateToProductListPage(string routePath, string slug)
        {
            // The slug becomes the category id. It is wrapped in a Category-type filter parameter,
            // which is what the product list view model receives.
            ShopCategory category = new ShopCategory { Id = slug };
            FilterParameter parameter = new FilterParameter(FilterParameterType.Category) { Category = category };

            await _navigationHelper.NavigateModalAsync<ProductListPageViewModel>(_navigation, parameter, true);
            PostDeepLinkEvents(routePath, "PLP", slug);
        }

        public async Task NavigateToProductDetailPage(string routePath, string slug)
        {
            // The slug becomes the product id handed to the detail page, and it is also logged as
            // the page value.
            ProductDetailTransferData transferData = new ProductDetailTransferData { Id = slug };

            await _navigationHelper.NavigateModalAsync<ProductDetailPageViewModel>(_navigation, transferData, true);
            PostDeepLinkEvents(routePath, "PDP", slug);
        }

        public async Task NavigateToAccountPage(string routePath)
        {
            // Tab switches go by a page name string rather than by a view model type. The
            // Services, Cart, Shop and Home methods below follow the same pattern, each logging
            // its tab name as both category and page.
            await _navigationHelper.ChangeTabAsync("AccountPage");
            PostDeepLinkEvents(routePath, "Account", "Account");
        }

        public async Task NavigateToServicesPage(string routePath)
        {
            await _navigationHelper.ChangeTabAsync("ServicesPage");
            PostDeepLinkEvents(routePath, "Services", "Services");
        }

        public async Task NavigateToCartPage(string routePath)
        {
            await _navigationHelper.ChangeTabAsync("CartPage");
            PostDeepLinkEvents(routePath, "Cart", "Cart");
        }

        public async Task NavigateToShopPage(string routePath)
        {
            await _navigationHelper.ChangeTabAsync("ShopPage");
            PostDeepLinkEvents(routePath, "Shop", "Shop");
        }

        public async Task NavigateToHomePage(string routePath)
        {
            await _navigationHelper.ChangeTabAsync("HomePage");
            // The Home tab is logged under the label "Complete Care", not under its tab name.
            PostDeepLinkEvents(routePath, "Complete Care", "Complete Care");
        }

        /// <summary>
        /// Logged-out users are sent to login marked as a deep-link start, and no deep-link event
        /// is posted for that path.
        /// </summary>
        public async Task NavigateToRepeatDelivery(string routePath, bool isUserLoggedIn)
        {
            // The login state comes from the caller; this class never checks the session itself.
            if (isUserLoggedIn)
            {
                // No transfer data is passed, so the page opens with a null parameter.
                await _navigationHelper.NavigateModalAsync<RepeatDeliveryPageViewModel>(_navigation, null, true);
                PostDeepLinkEvents(routePath, "Account", "RepeatDeliveryPage");
            }
            else
            {
                // Each logged-in-only method builds the same login transfer data, so every
                // deep-link login starts with LoginSource.DeepLink.
                var loginParameter = new LoginPageTransferData { StartOfLoginFlow = LoginSource.DeepLink };
                await _navigationHelper.NavigateModalAsync<LoginPageViewModel>(_navigation, loginParameter, true);
            }
        }

        public async Task NavigateToPalsRewards(string routePath, bool isUserLoggedIn)
        {
            // Both events below depend on this branch; the logged-out path posts neither.
            if (isUserLoggedIn)
            {
                // "Came From" is always "Account" here, even though the entry point is a deep
                // link.
                Dictionary<string, string> dict = new Dictionary<string, string>
                    {
                        {
                            "Came From", "Account"
                        },
                    };

                // Posted before navigation, so this event is sent even if the page fails to open.
                _eventTrackingService.PostTrackingEvent(new TrackingEvent { Name = "pals-rewards", AdditionalParameters = dict }, sendToBranch: true);

                // If this throws, the rewards event has already been posted but the deep-link
                // event is not.
                await _navigationHelper.NavigateModalAsync<PalsRewardsPageViewModel>(_navigation, null, true);
                PostDeepLinkEvents(routePath, "Account", "PalsRewardPage");
            }
            else
            {
                var loginParameter = new LoginPageTransferData { StartOfLoginFlow = LoginSource.DeepLink };
                await _navigationHelper.NavigateModalAsync<LoginPageViewModel>(_navigation, loginParameter, true);
            }
        }

        public async Task NavigateToVitalCare(string routePath, bool isUserLoggedIn)
        {
            if (isUserLoggedIn)
            {
                // The config is awaited before the transfer data is built. If the fetch throws, no
                // page opens and no event is posted.
                StaticDataConfigFields configFields = await _staticDataRepository.GetConfigFieldsAsync();

                // The title comes from app resources and the URL from config, and WebType tells
                // the shared web page view model which kind of page it is showing.
                WebViewTransferData transferData = new WebViewTransferData
                {
                    Title = AppResources.VitalCareText,
                    WebUrl = configFields.MembershipUrl,
                    WebType = Solvonix.Core.Entities.Enums.Shared.WebViewType.VitalCareMembership
                };

                await _navigationHelper.NavigateModalAsync<SolvonixWebPageViewModel>(_navigation, transferData, true);
                // This logs the same page name as the rewards link, so the two routes cannot be
                // told apart in analytics.
                PostDeepLinkEvents(routePath, "Account", "PalsRewardPage");
            }
            else
            {
                var loginParameter = new LoginPageTransferData { StartOfLoginFlow = LoginSource.DeepLink };
                await _navigationHelper.NavigateModalAsync<LoginPageViewModel>(_navigation, loginParameter, true);
            }
        }

        public async Task NavigateToServicesGroomingPage(string routePath, bool isUserLoggedIn)
        {
            if (isUserLoggedIn)
            {
                // The grooming punch card opens with no transfer data and is logged as the generic
                // Services page.
                await _navigationHelper.NavigateModalAsync<GroomingPerkPunchCardPageViewModel>(_navigation, null, true);
                PostDeepLinkEvents(routePath, "Services", "Services");
            }
            else
            {
                var loginParameter = new LoginPageTransferData { StartOfLoginFlow = LoginSource.DeepLink };
                await _navigationHelper.NavigateModalAsync<LoginPageViewModel>(_navigation, loginParameter, true);
            }
        }

        public async Task NavigateToDogTrainingPage(string routePath, bool isUserLoggedIn)
        {
            if (isUserLoggedIn)
            {
                // Same config-then-web-page sequence as the membership route, using the dog
                // training URL.
                StaticDataConfigFields configFields = await _staticDataRepository.GetConfigFieldsAsync();

                WebViewTransferData transferData = new WebViewTransferData
                {
                    Title = AppResources.DogTrainingText,
                    WebUrl = configFields.DogTrainingUrl,
                    WebType = Solvonix.Core.Entities.Enums.Shared.WebViewType.DogTraining
                };

                await _navigationHelper.NavigateModalAsync<SolvonixWebPageViewModel>(_navigation, transferData, true);
                PostDeepLinkEvents(routePath, "Services", "Services");
            }
            else
            {
                var loginParameter = new LoginPageTransferData { StartOfLoginFlow = LoginSource.DeepLink };
                await _navigationHelper.NavigateModalAsync<LoginPageViewModel>(_navigation, loginParameter, true);
            }
        }

        public async Task NavigateToVetPage(string routePath, bool isUserLoggedIn)
        {
            if (isUserLoggedIn)
            {
                StaticDataConfigFields configFields = await _staticDataRepository.GetConfigFieldsAsync();
                // Vet booking reuses the generic Services title rather than a page-specific one.
                WebViewTransferData transferData = new WebViewTransferData
                {
                    Title = AppResources.ServicesText,
                    WebUrl = configFields.VetOnlineBookingUrl,
                    WebType = Solvonix.Core.Entities.Enums.Shared.WebViewType.Zalrinix
                };

                await _navigationHelper.NavigateModalAsync<SolvonixWebPageViewModel>(_navigation, transferData, true);
                PostDeepLinkEvents(routePath, "Services", "Services");
            }
            else
            {
                var loginParameter = new LoginPageTransferData { StartOfLoginFlow = LoginSource.DeepLink };
                await _navigationHelper.NavigateModalAsync<LoginPageViewModel>(_navigation, loginParameter, true);
            }
        }

        public async Task NavigateToRightFoodFinderPage(string routePath, bool isUserLoggedIn)
        {
            if (isUserLoggedIn)
            {
                // The config is awaited again on every call, so a changed food coach URL is used
                // on the next deep link.
                StaticDataConfigFields configFields = await _staticDataRepository.GetConfigFieldsAsync();

                WebViewTransferData transferData = new WebViewTransferData
                {
                    Title = AppResources.ServicesText,
                    WebUrl = configFields.FoodCoachUrl,
                    WebType = Solvonix.Core.Entities.Enums.Shared.WebViewType.RightFoodFinderFoodCoach,
                    IsResetRightFoodFinder = true,
                };

                // Opens the food finder with its reset flag set, so the web flow starts fresh.
                await _navigationHelper.NavigateModalAsync<SolvonixWebPageViewModel>(_navigation, transferData, true);
                PostDeepLinkEvents(routePath, "Services", "Services");
            }
            else
            {
                var loginParameter = new LoginPageTransferData { StartOfLoginFlow = LoginSource.DeepLink };
                await _navigationHelper.NavigateModalAsync<LoginPageViewModel>(_navigation, loginParameter, true);
            }
        }

        /// <summary>
        /// Expects a path like "/app/whole-health/12" for the report list or
        /// "/app/whole-health/12/Dental" for a category detail; any other segment count leaves the
        /// pet id unset and nothing happens.
        /// </summary>
        public async Task NavigateToWholeHealthPage(string routePath)
        {
            // Starts at 0, but TryParse overwrites it in every case, setting 0 whenever parsing
            // fails.
            var petId = 0;
            string petIdText = default;
            string question = default;
            // Replace removes the prefix wherever it appears, not only at the start.
            string strRoute = routePath.Replace("/app/whole-health/", string.Empty);
            var items = strRoute.Split('/');
            var shouldNavToDetail = false;

            // Splitting "12" gives one item and "12/Dental" gives two. "12/" also gives two, with
            // an empty question, and that empty question passes the check below because every
            // string contains the empty string.
            switch (items.Length)
            {
                // A single segment is read as the pet id alone, which selects the report list.
                case 1:
                    petIdText = items[0];
                    shouldNavToDetail = false;
                    break;
                // Two segments are read as pet id then category, which selects the category detail
                // page.
                case 2:
                    petIdText = items[0];
                    question = items[1];
                    shouldNavToDetail = true;
                    break;
                // With three or more segments, petIdText stays null, so TryParse fails and the
                // method returns without navigating or posting.
                default:
                    break;
            }

            // A non-numeric pet id skips navigation and tracking entirely.
            var isValidPetId = int.TryParse(petIdText, out petId);
            // This is a substring test on the lowercased list, so partial text such as "den" or
            // "weight, mob" also passes, and case is ignored.
            var isValidQuestion = question != null && "Weight, Mobility, SkinCoat, Pest, Dental, Digestion, Activity, Behavior".ToLower().Contains(question.ToLower());
            // This stays empty when a two-segment path carries a question that isn't accepted,
            // because neither navigation branch runs.
            var pageName = "";

            if (isValidPetId)
            {
                // Unlike the other routes, both Whole Health pages are pushed with NavigateAsync
                // rather than opened modally.
                if (!shouldNavToDetail)
                {
                    // The report list receives the parsed id converted back to a string, so "012"
                    // is passed on as "12".
                    await _navigationHelper.NavigateAsync<WholeHealthCheckReportListPageViewModel>(_navigation, petId.ToString());
                    pageName = "Whole Health";
                }
                else if (isValidQuestion)
                {
                    // The question is passed on with its original casing, such as "dental",
                    // because only the validity check lowercases it.
                    WholeHealthCheck parameter = new WholeHealthCheck
                    {
                        PetMasterId = petId.ToString(),
                        Question = question
                    };

                    // This branch opens the category detail list for the given pet and category,
                    // and it is the only branch that sets the "Whole Health Category Detail" page
                    // name.
                    await _navigationHelper.NavigateAsync<WholeHealthCategoryDetailListPageViewModel>(_navigation, parameter);
                    pageName = "Whole Health Category Detail";
                }
                // Posted for every valid pet id, even when a two-part path had an invalid question
                // and nothing was opened; then the page name is empty.
                PostDeepLinkEvents(routePath, "Whole Health", pageName);
            }
        }
    }
}
