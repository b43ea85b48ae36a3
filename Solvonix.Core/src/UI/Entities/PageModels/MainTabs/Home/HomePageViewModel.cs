using Xamarin.Forms;
using System;
using System.Threading.Tasks;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using Solvonix.Core.Entities.Enums.CompleteCare;
using Solvonix.Core.Entities.Enums.Shared;
using Solvonix.Core.Entities.Extensions;
using Solvonix.Core.Entities.Models.CompleteCare;
using Solvonix.Core.Entities.Models.Shared;
using Solvonix.Core.Entities.Models.WholeHealth;
using Solvonix.Core.UI.Entities.Models;
using Solvonix.Core.UI.Entities.Models.Home;
using Solvonix.Core.UI.Entities.Models.WholeHealth;
using Solvonix.Core.UI.Entities.PageModels.MainTabs.Account;
using Solvonix.Core.UI.Entities.PageModels.MainTabs.Home.WholeHealth;
using Solvonix.Core.UI.Entities.PageModels.MainTabs.Services;
using Solvonix.Core.UI.Entities.PageModels.MainTabs.Shop;
using Solvonix.Core.UI.Entities.PageModels.Shared;
using Solvonix.Core.UI.Entities.PageModels.Shared.Pets;
using Solvonix.Core.UI.Entities.PageModels.Shared.RepeatDelivery;
using Solvonix.Core.UI.Entities.PageModels.Shared.StoreLocator;
using Solvonix.Core.UI.Entities.TransferData;
using Solvonix.Core.UI.Resources.Strings;
using Xamarin.Essentials;

namespace Solvonix.Core.UI.Entities.PageModels.MainTabs.Home
{
    using DeviceInfo = Xamarin.Essentials.DeviceInfo;
    public partial class HomePageViewModel : NavigatingViewModel
    {
        public async Task CompleteCareButtonTextRedirectionNavigateActionType(
            CompleteCareButtonActionTypes actionType,
            string buttonText,
            string sku = null,
            string? parameter = null,
            string? viewTitle = null,
            string navigationFromOverride = null)
        {
            try
            {
                if (actionType == CompleteCareButtonActionTypes.NONE)
                    return;
                var completeCareButtonActionType = actionType;

                switch (completeCareButtonActionType)
                {
                    case CompleteCareButtonActionTypes.CATEGORY:
                        {
                            var subCategory = $"{SelectedSubCategory.CompleteCareSubCategory.Name} Circle";
                            var properties = new Dictionary<string, string>
                            {
                                {"Page Category", "Home"},
                                {"Navigation", $"Home>{(string.IsNullOrWhiteSpace(navigationFromOverride) ? subCategory : navigationFromOverride)}"},
                                {"Link Name", buttonText}
                            };
                            PostTracking("shop-category-clicked", properties);
                            await DoShopCategoryAsync(parameter);
                            break;
                        }
                    case CompleteCareButtonActionTypes.PRODUCT:
                        if (parameter != null)
                        {
                            var subCategory = $"{SelectedSubCategory.CompleteCareSubCategory.Name} Circle";
                            var properties = new Dictionary<string, string>
                            {
                                {"Page Category", "Home"},
                                {"Navigation", $"Home>{(string.IsNullOrWhiteSpace(navigationFromOverride) ? subCategory : navigationFromOverride)}"},
                                {"Link Name", buttonText},
                                {"SKU", sku }
                            };
                            PostTracking("buy-again-clicked", properties);
                            await NavigationHelper.NavigateModalAsync<ProductDetailPageViewModel>(Navigation,
                                new ProductDetailTransferData
                                {
                                    Id = parameter,
                                    IsFromCompleteCare = true,
                                    CompleteCareBuyAgain = true
                                },
                                true);
                        }
                        break;
                    case CompleteCareButtonActionTypes.REPEAT_DELIVERY_DETAIL:
                        {
                            var subCategory = "Circle";
                            var properties = new Dictionary<string, string>
                            {
                                {"Page Category", "Home"},
                                {"Navigation", $"Home>{(string.IsNullOrWhiteSpace(navigationFromOverride) ? subCategory : navigationFromOverride)}"},
                                {"Link Name", buttonText},
                                {"SKU", sku }
                            };
                            PostTracking("manage-repeat-delivery-clicked", properties);
                            await NavigationHelper.NavigateAsync<RepeatDeliveryDetailPageViewModel>(Navigation,
                                new RepeatDeliveryTransferData
                                {
                                    RepeatDeliveryListing = new RepeatDeliveryListing()
                                    {
                                        RepeatDeliveryOrderId = parameter
                                    }
                                },
                            false);
                            break;
                        }
                    case CompleteCareButtonActionTypes.SERVICES_TAB:
                        {
                            var subCategory = $"{SelectedSubCategory.CompleteCareSubCategory.Name} Circle";
                            var properties = new Dictionary<string, string>
                            {
                                {"Page Category", "Home"},
                                {"Navigation", $"Home>{(string.IsNullOrWhiteSpace(navigationFromOverride) ? subCategory : navigationFromOverride)}"},
                                {"Link Name", buttonText}
                            };
                            PostTracking("vaccination-book-clicked", properties);
                            await NavigationHelper.ChangeTabAsync("ServicesPage");
                            break;
                        }
                    case CompleteCareButtonActionTypes.STORE_DETAIL:
                        {
                            var store = await _myStoreRepository.GetCachedMyStoreAsync();
                            await NavigationHelper.NavigateAsync<StoreLocatorDetailPageViewModel>(Navigation,
                                new StoreDetailTransferData
                                {
                                    ChangeStoreVisible = true,
                                    Store = store
                                });
                            break;
                        }
                    case CompleteCareButtonActionTypes.STORE_LOCATOR:
                        if (navigationFromOverride == "WHD")
                        {
                            var subCategory = $"{SelectedSubCategory.CompleteCareSubCategory.Name} Circle";
                            if (SelectedSubCategory.CompleteCareSubCategory.Name.ToLowerInvariant() == "sort") navigationFromOverride = $"{subCategory} - {navigationFromOverride}";
                            var properties = new Dictionary<string, string>
                            {
                                {"Page Category", "Home"},
                                {"Navigation", $"Home>{(string.IsNullOrWhiteSpace(navigationFromOverride) ? subCategory : navigationFromOverride)}"},
                                {"Link Name", buttonText}
                            };
                            PostTracking("whc-find-store-clicked", properties);
                        }
                        await NavigationHelper.NavigateAsync<StoreLocatorPageViewModel>(Navigation);
                        break;
                    case CompleteCareButtonActionTypes.CALL:
                        if (parameter != null)
                        {
#if RELEASE
                            if (DeviceInfo.DeviceType != DeviceType.Physical)
                                return;
#endif
                            PhoneDialer.Open(parameter);
                        }
                        break;
                    case CompleteCareButtonActionTypes.WEB_URL:
                        if (parameter != null)
                        {
                            var webViewTransferData = new WebViewTransferData
                            {
                                Title = !string.IsNullOrEmpty(viewTitle) ? viewTitle : Title,
                                WebUrl = parameter,
                                WebType = WebViewType.Default
                            };
                            if (viewTitle != null && viewTitle.Equals(AppResources.VitalCareText))
                            {
                                webViewTransferData.WebType = WebViewType.VitalCareMembership;
                            }
                            await NavigationHelper.NavigateAsync<SolvonixWebPageViewModel>(Navigation, webViewTransferData);
                        }
                        break;
                    case CompleteCareButtonActionTypes.MEMBERSHIP:
                        {
                            var subCategory = $"{SelectedSubCategory.CompleteCareSubCategory.Name} Circle";
                            var properties = new Dictionary<string, string>
                            {
                                {"Page Category", "Home"},
                                {"Navigation", $"Home>{(string.IsNullOrWhiteSpace(navigationFromOverride) ? subCategory : navigationFromOverride)}"},
                                {"Link Name", buttonText}
                            };
                            PostTracking("vital-care-dashboard-clicked", properties);
                            var webViewTransferData = GetWebViewTransferData(AppResources.VitalCareText, ConfigFields.MembershipUrl, WebViewType.VitalCareMembership);
                            await NavigateToWebPageAsync(webViewTransferData);
                            break;
                        }
                    case CompleteCareButtonActionTypes.MEMBERSHIP_BENEFITS:
                        {
                            var webViewTransferData = GetWebViewTransferData(AppResources.VitalCareText, ConfigFields.MembershipBenefitsUrl, WebViewType.Benefits);
                            webViewTransferData.PetId = parameter;
                            await NavigateToWebPageAsync(webViewTransferData);
                            break;
                        }
                    case CompleteCareButtonActionTypes.WHOLE_HEALTH_CHECK_REPORT:
                        {
                            var subCategory = $"{SelectedSubCategory.CompleteCareSubCategory.Name} Circle";
                            var properties = new Dictionary<string, string>
                            {
                                {"Page Category", "Home"},
                                {"Navigation", $"Home>{(string.IsNullOrWhiteSpace(navigationFromOverride) ? subCategory : navigationFromOverride)}"},
                                {"Link Name", buttonText}
                            };
                            PostTracking("whc-report-clicked", properties);
                            await NavigationHelper.NavigateAsync<WholeHealthCheckReportListPageViewModel>(Navigation, parameter);
                            break;
                        }
                    case CompleteCareButtonActionTypes.MANAGE_GROOMING_APPOINTMENT:
                        {
                            var subCategory = $"{SelectedSubCategory.CompleteCareSubCategory.Name} Circle";
                            var properties = new Dictionary<string, string>
                            {
                                {"Page Category", "Home"},
                                {"Navigation", $"Home>{(string.IsNullOrWhiteSpace(navigationFromOverride) ? subCategory : navigationFromOverride)}"},
                                {"Link Name", buttonText}
                            };
                            if (!PalsRewards.IsNull())
                            {
                                properties.Add("Enrolled", PalsRewards.IsVitalCareMember ? "Yes" : "No");
                            }
                            PostTracking("grooming-book-clicked", properties);

                            var transferData = new WebViewTransferData
                            {
                                Title = AppResources.GroomingText,
                                WebUrl = ConfigFields.WcsManageGroomingUrl,
                                WebType = WebViewType.WcsManageGrooming
                            };

                            await NavigationHelper.NavigateModalAsync<SolvonixWebPageViewModel>(Navigation, transferData, false);
                            break;
                        }
                    case CompleteCareButtonActionTypes.BOOK_GROOMING_APPOINTMENT:
                        {
                            var subCategory = $"{SelectedSubCategory.CompleteCareSubCategory.Name} Circle";
                            var properties = new Dictionary<string, string>
                            {
                                {"Page Category", "Home"},
                                {"Navigation", $"Home>{(string.IsNullOrWhiteSpace(navigationFromOverride) ? subCategory : navigationFromOverride)}"},
                                {"Link Name", buttonText}
                            };
                            if (!PalsRewards.IsNull())
                            {
                                properties.Add("Enrolled", PalsRewards.IsVitalCareMember ? "Yes" : "No");
                            }
                            PostTracking("grooming-book-clicked", properties);

                            var transferData = new WebViewTransferData
                            {
                                Title = AppResources.GroomingText,
                                WebUrl = ConfigFields.WcsManageGroomingUrl,
                                WebType = WebViewType.WcsManageGrooming
                            };

                            await NavigationHelper.NavigateModalAsync<SolvonixWebPageViewModel>(Navigation, transferData, false);
                            break;
                        }
                    case CompleteCareButtonActionTypes.PALS_REWARDS:
                        {
                            var properties = new Dictionary<string, string>
                            {
                                {"Came From", "Home"}
                            };
                            PostTracking("pals-rewards", properties);
                            await NavigationHelper.ChangeTabAndNavigateToAsync<PalsRewardsPageViewModel>("AccountPage");
                            break;
                        }
                    case CompleteCareButtonActionTypes.SHOP_TAB:
                        {
                            if (navigationFromOverride == "WHD")
                            {
                                var subCategory = $"{SelectedSubCategory.CompleteCareSubCategory.Name} Circle";
                                if (SelectedSubCategory.CompleteCareSubCategory.Name.ToLowerInvariant() == "sort") navigationFromOverride = $"{subCategory} - {navigationFromOverride}";
                                var properties = new Dictionary<string, string>
                                {
                                    {"Page Category", "Home"},
                                    {"Navigation", $"Home>{(string.IsNullOrWhiteSpace(navigationFromOverride) ? subCategory : navigationFromOverride)}"},
                                    {"Link Name", buttonText}
                                };
                                PostTracking("whd-get-started", properties);
                            }
                            var previousEvents = new Dictionary<string, string>
                            {
                                {"Came From", "Home"},
                                {"Previous Event", "home-sort-purchase-get-started"}
                            };
                            PostTracking("tab-shop", previousEvents);
                            await ShopNowCommand.ExecuteAsync();
                            break;
                        }
                    case CompleteCareButtonActionTypes.PET_CREATION:
                        await NavigationHelper.NavigateModalAsync<AddPetPageViewModel>(Navigation, null, false);
                        break;
                    case CompleteCareButtonActionTypes.PETS_TAB_SUBCATEGORY:
                        SelectCompleteCareSubCategory(parameter);
                        break;
                    case CompleteCareButtonActionTypes.ZALRINIX:
                        var zalrinixWebViewTransferData = GetWebViewTransferData(AppResources.ServicesText, ConfigFields.VetOnlineBookingUrl, WebViewType.Zalrinix);
                        await NavigationHelper.ChangeTabAndNavigateToAsync<SolvonixWebPageViewModel>("ServicesPage", zalrinixWebViewTransferData);
                        break;
                    case CompleteCareButtonActionTypes.GROOMING:
                        {
                            var subCategory = $"{SelectedSubCategory.CompleteCareSubCategory.Name} Circle";
                            var properties = new Dictionary<string, string>
                            {
                                {"Page Category", "Home"},
                                {"Navigation", $"Home>{(string.IsNullOrWhiteSpace(navigationFromOverride) ? subCategory : navigationFromOverride)}"},
                                {"Link Name", buttonText}
                            };
                            if (!PalsRewards.IsNull())
                            {
                                properties.Add("Enrolled", PalsRewards.IsVitalCareMember ? "Yes" : "No");
                            }
                            PostTracking("grooming-book-clicked", properties);
                            await NavigationHelper.ChangeTabAndNavigateToAsync<GroomingPerkPunchCardPageViewModel>("ServicesPage");
                            break;
                        }
                    case CompleteCareButtonActionTypes.IN_STORE_TRAINING:
                        var dogTrainingTransferData = GetWebViewTransferData(AppResources.DogTrainingText, ConfigFields.DogTrainingUrl, WebViewType.DogTraining);
                        await NavigationHelper.ChangeTabAndNavigateToAsync<SolvonixWebPageViewModel>("ServicesPage", dogTrainingTransferData);
                        break;
                    case CompleteCareButtonActionTypes.FOOD_COACH:
                        var foodCoachTransferData = GetWebViewTransferData(AppResources.RightFoodFinderText, ConfigFields.FoodCoachUrl, WebViewType.RightFoodFinderFoodCoach);
                        foodCoachTransferData.IsResetRightFoodFinder = true;
                        await NavigateToWebPageAsync(foodCoachTransferData);
                        break;
                    case CompleteCareButtonActionTypes.ACCOUNT_TAB:
                        await NavigationHelper.ChangeTabAsync("AccountPage");
                        break;
                    case CompleteCareButtonActionTypes.WHOLE_HEALTH_PURCHASES_DASHBOARD:
                        {
                            var subCategory = $"{SelectedSubCategory.CompleteCareSubCategory.Name} Circle";
                            var properties = new Dictionary<string, string>
                            {
                                {"Page Category", "Home"},
                                {"Navigation", $"Home>{(string.IsNullOrWhiteSpace(navigationFromOverride) ? subCategory : navigationFromOverride)}"},
                                {"Link Name", buttonText}
                            };
                            PostTracking("vital-care-dashboard-clicked", properties);

                            if (buttonText == AppResources.GetStartedText)
                            {
                                PostTracking("home-sort-purchase-get-started");
                            }
                            if (buttonText == AppResources.GoToWholeHealthDashboardText)
                            {
                                PostTracking("home-go-to-whd");
                            }

                            var wholeHealthPetTransferData = new WholeHealthPetTransferData()
                            {
                                WholeHealthPetSelectedFunc = WholeHealthPetSelectedFunc
                            };
                            if (SelectedPet?.CompleteCarePet?.Pets?.Count == 1)
                            {
                                var selectedCompleteCareCategory =
                                    SelectedPet?
                                    .CompleteCarePet?
                                    .CompleteCareCategories?
                                      .FirstOrDefault();
                                if (selectedCompleteCareCategory == null || selectedCompleteCareCategory.CompleteCareSubCategories?.Count < 1 || !selectedCompleteCareCategory.CompleteCareSubCategories[1].DashboardPetView)
                                    return;

                                var selectedCompleteCareSubCategory = selectedCompleteCareCategory.CompleteCareSubCategories[1];
                                SelectCompleteCareSubCategory(selectedCompleteCareSubCategory.Id);
                            }
                            else
                            {
                                await NavigationHelper.NavigateAsync<WholeHealthPetSelectorPageViewModel>(Navigation, wholeHealthPetTransferData);
                            }
                            break;
                        }
                    default:
                        break;
                }
                TrackInteraction(actionType, parameter);
            }
            catch (Exception ex)
            {
                LogException(ex);
            }
        }
    }
}
