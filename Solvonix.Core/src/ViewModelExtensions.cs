/*
 * Extension helpers shared by view models. They run work on the UI thread under a process-wide
 * lock, route a product search response to the right screen, validate entry cells directly or by
 * reflecting over a view model's properties, format payment method names, and pick which PALS
 * rewards fit a cart's remaining balance. RunOnMainThread passes its lockedAction to
 * LockOperation, so both go through the same static semaphore. The validation helpers call
 * Validate(false) on an entry before reading IsValid, so the result reflects current input.
 * Rewards flow from TryApplyAllRewards through GetRewardIdsForAvailableBalance to
 * BalanceSubjectToRewards.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Acr.UserDialogs;
using MvvmCross;
using MvvmCross.Base;
using MvvmCross.Navigation;
using MvvmCross.ViewModels;
using Solvonix.Core.Resources.Localization;
using Solvonix.DataObjects;

namespace Solvonix.Core
{
    public static class ViewModelExtensions
    {
        /// <summary>
        /// Queues action and then lockedAction on the main thread. The dispatch task is not
        /// awaited, so callers cannot wait for either action to finish.
        /// </summary>
        public static void RunOnMainThread(this BaseViewModel model, Action action = null, Action lockedAction = null)
        {
            Mvx.IoCProvider.TryResolve(out IMvxMainThreadAsyncDispatcher mainThreadDispatcher);
            mainThreadDispatcher.ExecuteOnMainThreadAsync(() =>
            {
                action?.Invoke();

                if (lockedAction != null)
                {
                    model.LockOperation(lockedAction);
                }
            });
        }

        /// <summary>
        /// Static, so one semaphore covers every view model in the process rather than one per
        /// instance.
        /// </summary>
        private static readonly SemaphoreSlim SharedCacheLocker = new SemaphoreSlim(1, 1);
        /// <summary>
        /// Kept separate from SharedCacheLocker, so holders of the async lock never block
        /// LockOperation callers, and the reverse.
        /// </summary>
        private static readonly SemaphoreSlim SharedAsyncLocker = new SemaphoreSlim(1, 1);

        /// <summary>
        /// Blocks the calling thread until the semaphore is free, then runs the action; a null
        /// action takes no lock. SemaphoreSlim is not reentrant, so an action that itself calls
        /// LockOperation would wait forever.
        /// </summary>
        public static void LockOperation(this BaseViewModel model, Action action)
        {
            if (action != null)
            {
                SemaphoreSlim cacheLocker = SharedCacheLocker;
                cacheLocker.Wait();
                action.Invoke();
                cacheLocker.Release();
            }
        }

        /// <summary>
        /// Awaits the async semaphore without blocking a thread, then runs the synchronous action
        /// while holding it. A null action completes without touching the lock.
        /// </summary>
        public static async Task LockOperationAsync(this BaseViewModel model, Action action)
        {
            if (action != null)
            {
                SemaphoreSlim locker = SharedAsyncLocker;
                await locker.WaitAsync();
                action.Invoke();
                locker.Release();
            }
        }

        /// <summary>
        /// A NavigateTo value in the response takes priority over the result count. Otherwise 0
        /// results shows a barcode screen or an alert, 1 result opens that product's detail, and
        /// any other count opens the product list with the original filter.
        /// </summary>
        public static async Task RedirectToProperViewModel(this BaseViewModel viewModel, ProductListingSearchResponse response, FilterParameter parameter, Func<Task> Callback = null)
        {
            var resultsCount = response?.Results?.Count;
            // A null response or null NavigateTo leaves navigationType without a value, which
            // sends control to the result-count branch below.
            SearchNavigationType? navigationType = response?.NavigateTo == null ? null : EnumExtensions.GetValueFromDescription<SearchNavigationType>(response.NavigateTo);
            if (navigationType.HasValue)
            {
                // Enum values other than VitalCare and Grooming fall through this switch without
                // any navigation.
                switch (navigationType)
                {
                    // A logged-out user is first sent to login with a deep-link source. The
                    // profile tab is opened only if that login reports success.
                    case SearchNavigationType.VitalCare:
                        if (viewModel?.AccountService?.IsUserLoggedIn != true)
                        {
                            // The busy flag is cleared before awaiting the login screen, so it
                            // stays off while the login screen waits for the user.
                            viewModel.IsBusy = false;
                            var result = await viewModel?.NavigationService.Navigate<LoginParameter, LoginResult>(typeof(LoginViewModel), new LoginParameter(LoginSource.DeepLink));
                            if (result?.IsLoggedIn == true)
                            {
                                viewModel?.NavigationService.ChangePresentation(new ChangeTabPresentationHint(typeof(ProfileViewModel), new ProfileParameter { TargetViewModel = ProfileParameter.Target.VitalCare }));
                            }
                        }
                        else
                        {
                            viewModel?.NavigationService.ChangePresentation(new ChangeTabPresentationHint(typeof(ProfileViewModel), new ProfileParameter { TargetViewModel = ProfileParameter.Target.VitalCare }));
                        }
                        break;
                    case SearchNavigationType.Grooming:
                        viewModel?.NavigationService.ChangePresentation(new ChangeTabPresentationHint(typeof(ServicesViewModel), new ServicesParameter { TileToSelect = ServicesParameter.Tile.Grooming }));
                        break;
                }
            }
            else
            {
                // resultsCount is an int?, so a null response or a null Results list lands in the
                // default case and opens the product list.
                switch (resultsCount)
                {
                    case 0:
                        // Only barcode searches get a dedicated empty-result screen; every other
                        // query type shows an alert quoting the query.
                        if (parameter?.FilterParameterType == FilterParameterType.Barcode)
                        {
                            viewModel?.NavigationService.Navigate(typeof(NoBarcodeResultsViewModel));
                        }
                        else
                        {
                            UserDialogs.Instance.Alert($"{"No Results found for: "}{parameter?.Query}");

                        }
                        break;
                    case 1:
                        viewModel?.NavigationService.Navigate<ProductDetailSetup>(typeof(ProductDetailViewModel), new ProductDetailSetup() { Id = response?.Results?.FirstOrDefault()?.Id });
                        break;
                    default:
                        viewModel?.NavigationService.Navigate(typeof(ProductListViewModel), parameter);
                        break;
                }
            }
        }

        /// <summary>
        /// Validates every item, even after one has failed, so each cell updates its own state.
        /// Returns true only if all items are valid, and true for an empty list.
        /// </summary>
        public static bool IsListValid(this IEnumerable<EntryCellViewModel> listItems)
        {
            var isValid = true;
            foreach (var item in listItems)
            {
                item.Validate(false);
                if (isValid)
                {
                    isValid = item.IsValid;
                }
            }
            return isValid;
        }

        /// <summary>
        /// Reads IsValid as it stands, so run a validation helper first. Entries with no failure
        /// text fall back to ToString. Example: before "Fix:", invalid entries "A" and "B", after
        /// "Done" gives the lines "", "Fix:", "", "A", "", "B", "Done".
        /// </summary>
        public static string GetValidationMessage(this IEnumerable<EntryCellViewModel> listeItems,string beforeItemsText, string afterText)
        {
            var invalidEntries = listeItems.Where(x => !x.IsValid);
            StringBuilder sb = new StringBuilder();
            if (!string.IsNullOrEmpty(beforeItemsText))
            {
                sb.AppendLine(string.Empty);
                sb.AppendLine(beforeItemsText);
            }
            foreach (var invalidEntry in invalidEntries)
            {
                var message = !string.IsNullOrEmpty(invalidEntry.ValidationFailureText) ? invalidEntry.ValidationFailureText : invalidEntry.ToString();
                if (!string.IsNullOrEmpty(message))
                {
                    sb.AppendLine(string.Empty);
                    sb.AppendLine(message);
                }
            }

            if (!string.IsNullOrEmpty(afterText))
            {
                sb.AppendLine(afterText);
            }

            return sb.ToString();
        }


        /// <summary>
        /// Cells that are not entry cells count as valid. An entry cell is validated before its
        /// IsValid is read.
        /// </summary>
        public static bool HasValidEntries(this BaseCellViewModel item)
        {
            var itemEntry = item as EntryCellViewModel;
            if (itemEntry != null)
            {
                itemEntry.Validate(false);
                return itemEntry.IsValid;
            }
            return true;
        }

        /// <summary>
        /// Same rule as IsListValid, but non-entry cells are skipped. Every entry cell is still
        /// validated after the first failure.
        /// </summary>
        public static bool HasValidEntries(this IEnumerable<BaseCellViewModel> listItems)
        {
            var isValid = true;
            foreach (var item in listItems)
            {
                var itemEntry = item as EntryCellViewModel;
                if (itemEntry != null)
                {
                    itemEntry.Validate(false);
                    if (isValid)
                    {
                        isValid = itemEntry.IsValid;
                    }
                }
            }
            return isValid;
        }

        /// <summary>
        /// Scans the public properties of the view model's runtime type. Only properties declared
        /// exactly as one of the three entry types, or as PasswordsCellViewModel, are checked. A
        /// property declared as any other type is skipped even if its value is an entry cell.
        /// </summary>
        public static bool HasValidEntries(this MvxViewModel viewmodel, IEnumerable<EntryCellViewModel> skipValidationList = null, List<string> invalidEntries = null)
        {
            var properties = viewmodel.GetType().GetProperties();
            var isValid = true;
            foreach (var prop in properties)
            {
                if (prop.PropertyType == typeof(EntryCellViewModel) || prop.PropertyType == typeof(ProductEntryCellViewModel) || prop.PropertyType == typeof(PaddedEntryCellViewModel))
                {
                    var value = (prop.GetValue(viewmodel, null)) as EntryCellViewModel;
                    if (value != null)
                    {
                        // The skip list is matched with Contains, which uses the cells' default
                        // equality.
                        if (skipValidationList != null && skipValidationList.Contains(value))
                        {
                            continue;
                        }

                        value.Validate(false);
                        if (!value.IsValid)
                        {
                            // Failures are recorded by property name, and only when the caller
                            // passes a list.
                            invalidEntries?.Add(prop.Name);
                            isValid = false;
                        }
                    }
                }

                if (prop.PropertyType == typeof(PasswordsCellViewModel))
                {
                    var value = (prop.GetValue(viewmodel, null)) as PasswordsCellViewModel;
                    if (value != null)
                    {
                        // Both entries of the pair are validated so each shows its own state. The
                        // pair is invalid if either entry fails.
                        value.PasswordEntry.Validate(false);
                        value.ConfirmEntry.Validate(false);
                        if (!value.PasswordEntry.IsValid || !value.ConfirmEntry.IsValid)
                        {
                            invalidEntries?.Add(prop.Name);
                            isValid = false;
                        }
                    }
                }
            }

            return isValid;
        }

        /// <summary>
        /// Except drops skipped cells and also removes duplicates, so with a skip list a cell
        /// listed twice is validated and reported once. invalidEntries receives type names, so
        /// several failures can add the same name.
        /// </summary>
        public static bool HasValidEntries(this IEnumerable<EntryCellViewModel> inputItems, IEnumerable<EntryCellViewModel> skipValidationList = null, List<string> invalidEntries = null)
        {
            var isValid = true;
            var items = skipValidationList != null ? inputItems.Except(skipValidationList) : inputItems;

            if (items != null)
            {
                foreach (var item in items)
                {
                    item.Validate(false);
                    if (!item.IsValid)
                    {
                        var name = item.GetType().Name;
                        invalidEntries?.Add(name);
                        isValid = false;
                    }
                }
            }

            return isValid;
        }


        /// <summary>
        /// Hint matching is a case-insensitive substring check. A hint containing the localized
        /// Apple Pay text returns that text, and one containing "SolvonixPay" returns that literal.
        /// Any other hint returns the type's name without a mask. cardHint must not be null.
        /// </summary>
        public static string GetCardName(string cardHint, PaymentMethodType pmtType)
        {
            string cardNameToReturn = null;

            var applePayString = Solvonix.Core.Resources.Localization.strings.apple_pay;
            var solvonixPay = "SolvonixPay";

            if (cardHint.ToLower().Contains(applePayString.ToLower()))
            {
                cardNameToReturn = applePayString;
            }
            else if (cardHint.ToLower().Contains(solvonixPay.ToLower()))
            {
                cardNameToReturn = solvonixPay;
            }
            else
            {
                // Calls the extension overload below with no hint and no mask.
                cardNameToReturn = pmtType.GetCardName();
            }

            return cardNameToReturn;

        }
        /// <summary>
        /// An Apple Pay hint wins over the payment type and ignores the mask. Unlisted types return
        /// null and get no mask. Example: VISA with mask "1234" gives "Visa: 1234", while paypal
        /// with any mask gives just "PayPal".
        /// </summary>
        public static string GetCardName(this PaymentMethodType pmtType, string cardHint = null, string cardMask = null)
        {
            string cardNameToReturn = null;
            bool includeMask = true;
            var applePayString = Solvonix.Core.Resources.Localization.strings.apple_pay;
            if (cardHint != null && cardHint.ToLower().Contains(applePayString.ToLower()))
            {
                cardNameToReturn = applePayString;
            }
            else
            {
                switch (pmtType)
                {
                    case PaymentMethodType.AmericanExpress:
                        cardNameToReturn = "American Express";
                        break;

                    case PaymentMethodType.GiftCard:
                    case PaymentMethodType.SolvonixGiftCard:
                        cardNameToReturn = "Gift Card";
                        break;

                    case PaymentMethodType.VISA:
                        cardNameToReturn = "Visa";
                        break;

                    case PaymentMethodType.MasterCard:
                        cardNameToReturn = "Mastercard";
                        break;

                    case PaymentMethodType.Discover:
                        cardNameToReturn = "Discover";
                        break;

                    case PaymentMethodType.paypal:
                        {
                            includeMask = false;
                            cardNameToReturn = "PayPal";
                        }
                        break;

                    case PaymentMethodType.SolvonixCreditCard:
                    case PaymentMethodType.Solvonix_uPLCC:
                    case PaymentMethodType.Solvonix_MasterCard:
                        cardNameToReturn = "Solvonix Pay Credit Card";
                        break;
                }
                if (cardNameToReturn != null)
                {
                    if (includeMask && !string.IsNullOrEmpty(cardMask))
                    {
                        cardNameToReturn = $"{cardNameToReturn}: {cardMask}";
                    }
                }
            }
            return cardNameToReturn;
        }



        /// <summary>
        /// update receives the reward with false when the cell's CanApply is false, and with true
        /// when CanProcessReward allows it.
        /// </summary>
        public static async Task TryApplyReward(this RewardsCellViewModel model, Cart cart, Func<PalsRewardOfferRedeemable, bool, Task> update)
        {
            if (model is not null && model.Reward is not null)
            {
                if (!model.CanApply)
                {
                    await update(model.Reward, false);
                }
                else if (CanProcessReward(cart, model.Reward))
                {
                    await update(model.Reward, true);
                }
                else
                {
                    UserDialogs.Instance.Alert("You can only apply PALS coupon(s) when remaining subtotal is $5.00 or more.",
                        "PALS Coupon(s) Not Applied");
                }
            }
            else
            {
                // A missing cell or reward completes without calling update.
                await Task.FromResult(0);
            }
        }

        /// <summary>
        /// Applies all rewards chosen by GetRewardIdsForAvailableBalance in one call. If none fit,
        /// applyAll is not called and the $5.00 alert is shown. cart must not be null.
        /// </summary>
        public static async Task TryApplyAllRewards(this RewardsHeaderViewCellModel model, Cart cart, Func<string[], Task> applyAll)
        {
            var rewardIdsForAvailableBalance = cart.GetRewardIdsForAvailableBalance();
            if (rewardIdsForAvailableBalance != null && rewardIdsForAvailableBalance.Count > 0)
            {
                await applyAll(rewardIdsForAvailableBalance.ToArray());
            }
            else
            {
                UserDialogs.Instance.Alert("You can only apply PALS coupon(s) when remaining subtotal is $5.00 or more.",
                    "PALS Coupon(s) Not Applied");
                await Task.FromResult(0);
            }
        }

        /// <summary>
        /// Takes the absolute value of promotions and PALS discounts, so the sign they are stored
        /// with does not matter. Example: subtotal 30, promotions -5 and discounts 10 give 15. A
        /// null cart or null summary gives 0.
        /// </summary>
        public static decimal BalanceSubjectToRewards(this Cart cart)
        {
            var balance = 0M;
            if (cart is not null && cart.OrderSummary is not null)
            {
                var os = cart.OrderSummary;
                balance = os.Subtotal - Math.Abs(os.Promotions) - Math.Abs(os.PalsRewardDiscounts);

            }
            return balance;
        }


        public static bool IsCartEligibleForPalsRewards(this Cart cart)
        {
            return true;

        }

        public static bool CanProcessReward(this Cart cart, PalsRewardOfferRedeemable palsReward)
        {
            return true;
        }

        /// <summary>
        /// Picks offers while the remaining balance is at least 5.00, subtracting each chosen
        /// offer's amount. Example: balance 12, with offers of 8 then 3 in pick order, takes the 8
        /// (leaving 4) and then stops, returning one id. A null or empty offer list returns an
        /// empty list.
        /// </summary>
        public static List<string> GetRewardIdsForAvailableBalance(this Cart cart)
        {
            var threshhold = 5.00M;
            var result = new List<string>();
            var rewardsOffersAvailable = cart.PalsRewardsOffersAvailable?.ToList();

            if (rewardsOffersAvailable is not null && rewardsOffersAvailable.Count > 0)
            {
                // prevent from process ones applied. Applied rewards are listed in avaialble rewards
                if (cart.PalsRewardsApplied != null && cart.PalsRewardsApplied.Count > 0)
                {
                    // An offer counts as applied when any applied reward's Id contains the offer's
                    // Id as a substring.
                    rewardsOffersAvailable = cart.PalsRewardsOffersAvailable.Where(o => !cart.PalsRewardsApplied.Any(a => a.Id.Contains(o.Id))).ToList();
                }

                var balance = cart.BalanceSubjectToRewards();

                var orderedRewardsOffers = rewardsOffersAvailable.OrderBy(r => r.ExpirationDate).ToList();

                // Walks backwards over the list sorted by ascending expiration, so the
                // latest-expiring offers are taken first. Both lists hold the same number of
                // items, so the index is valid for either.
                for (var counter = rewardsOffersAvailable.Count - 1; counter > -1; counter--)
                {
                    // if balance is still greater than threshold amount
                    if (balance >= threshhold)
                    {
                        var rewardId = orderedRewardsOffers[counter].Id;

                        balance -= Convert.ToDecimal(orderedRewardsOffers[counter].Amount);
                        result.Add(rewardId);
                    }
                    else
                    {
                        // Once the balance drops below the threshold, no further offers are taken,
                        // even smaller ones.
                        rewardsOffersAvailable?.RemoveAll(o => o is not null);
                        rewardsOffersAvailable = null;

                        orderedRewardsOffers?.RemoveAll(o => o is not null);
                        orderedRewardsOffers = null;
                        break;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Null carts, shipments and product lists all count as unrestricted. Otherwise any
        /// restricted product in any shipment makes the cart restricted.
        /// </summary>
        public static bool IsCartRestricted(this Cart cart)
        {
            var result = false;
            if (cart != null &&
                cart.Shipments != null && cart.Shipments.Count > 0)
            {
                result = cart.Shipments.Any(s => s.Products != null && s.Products.Any(p => p.IsRestricted));
            }
            return result;
        }

        /// <summary>
        /// Returns the first restricted product of the first shipment that has one, in list order.
        /// Returns null when there is none.
        /// </summary>
        public static InCartProduct GetFirstRestrictedProduct(this Cart cart)
        {
            InCartProduct firstProduct = null;
            if (cart != null &&
                cart.Shipments != null && cart.Shipments.Count > 0)
            {
                var restrictedShipment = cart.Shipments.FirstOrDefault(s => s.Products != null && s.Products.Exists(p => p.IsRestricted));

                if (restrictedShipment != null && restrictedShipment.Products != null)
                {
                    firstProduct = restrictedShipment.Products.FirstOrDefault(p => p.IsRestricted);
                }
            }
            return firstProduct;
        }


        /// <summary>
        /// OK means "Change Email" and Cancel means log in, so loginAction runs only when the user
        /// cancels. Choosing Change Email just returns. The busy flag is forced off while the
        /// dialog is open, then restored through ForceBusyIfPreviouslyWasBusy.
        /// </summary>
        public static async Task CreateAccountPromptFixOrLogin(this BaseViewModel vm, Action loginAction, string alertTitle, string alertMessage)
        {
            ConfirmConfig confirmConfig = new ConfirmConfig()
                                            .SetTitle(alertTitle)
                                            .SetMessage(alertMessage)
                                            .SetOkText("Change Email")
                                            .SetCancelText(strings.Login);
            vm.ForceNotBusy();
            bool changeEmail = await vm.UserDialogs.ConfirmAsync(confirmConfig);
            vm.ForceBusyIfPreviouslyWasBusy();
            if (!changeEmail)
            {
                loginAction?.Invoke();
            }
        }

    }
}
