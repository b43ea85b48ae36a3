/*
 * Defines fixed string names for timed events, grouped by kind into the nested Api, ViewModel and
 * Action classes of constants. The names are passed to the event timing service's start and stop
 * calls. AccountService uses Api.Login and Api.CheckUserLoggedIn this way, with the same constant
 * for each start and its stop. Only the constant values carry meaning; the classes hold no state
 * or logic.
 */
using System;

namespace Solvonix.Core
{
    public class Timings
    {
        /// <summary>
        /// Constructors here and on the nested classes are empty, and the constants are reachable
        /// without creating any instance.
        /// </summary>
        public Timings()
        {
        }

        /// <summary>
        /// Names for API call timings. The text itself identifies the event, so editing a value
        /// renames that event wherever it is recorded.
        /// </summary>
        public class Api
        {
            public const string LoadStaticData = "Load Static Data";
            public const string Login = "Login API call";
            public const string AddToCart = "Add To Cart API Call";
            public const string OrderPlaced = "Order Placed API Call";
            public const string CheckUserLoggedIn = "Check User Logged in API Call";
            public const string EditPetWithoutImage = "Edit Pet Without Image API Call";
            public const string EditPetWithImage = "Edit Pet With Image API Calls";
            public const string CreatePetWithoutImage = "Create Pet Without Image API Call";
            public const string CreatePetWithImage = "Create Pet With Image API Calls";

            public Api()
            {
            }
        }

        /// <summary>
        /// Names for view model load timings, one per screen named in each constant.
        /// </summary>
        public class ViewModel
        {
            public const string Launch = "Launch View Model Load";
            public const string Shop = "Shop View Model Load";
            public const string IntroStep1 = "Into Step 1 View Model Load";
            public const string BuyAgain = "Buy Again View Model Load";
            public const string RepeatDelivery = "Repeat Delivery View Model Load";
            public const string PLP = "Product Listing View Model Load";
            public const string PDP = "Product Detail View Model Load";
            public const string Cart = "Cart View Model Load";
            public const string Checkout = "Checkout View Model Load";
            public const string OrderDetail = "Order Detail View Model Load";
            public const string Profile = "Profile View Model Load";
            public const string Inbox = "Inbox View Model Load";

            public ViewModel()
            {
            }
        }

        /// <summary>
        /// Inside Timings, the name Action means this nested class, so System.Action there needs
        /// its full name. Code outside the class, such as AccountService's Action&lt;string&gt;, is
        /// unaffected.
        /// </summary>
        public class Action
        {
            public const string CartDisplayRdRepeatCadence = "Cart Display RD Repeat Cadence Action";
            public const string CancelCart = "Cancel Cart Action";
            public const string NavigateFromCartToShop = "Navigate Cart -> Shop Action";
            public const string NavigateFromCartToShopOnClick = "Navigate Cart -> Shop On Click Action";
            public const string NavigateFromCartToPdp = "Navigate Cart -> PDP Action";
            public const string NavigateFromCartToLogin = "Navigate Cart -> Login Action";
            public const string NavigateFromCartToSignIn = "Navigate Cart -> Sign In Action";
            public const string NavigateFromCartToSignup = "Navigate Cart -> Signup Action";
            public const string NavigateFromCartToEmailLookup = "Navigate Cart -> Email Lookup Action";
            public const string NavigateFromCartToPetServicesTerms = "Navigate Cart -> Pet Services Terms Action";
            public const string NavigateOnCheckoutComplete = "Navigate From Cart On Checkout Complete Action";
            public const string GoToCheckout = "Go To Checkout Action";
            public const string CartChangeBopusStore = "Cart Change Bopus Store Action";
            public const string CartShowHolidayDeliveryTerms = "Cart Show Holiday Delivery Terms Action";
            public const string DisplayPersonalizationOptions = "Display Personalization Options Action";
            /// <summary>
            /// Measures a web view load rather than a tap or navigation, although it sits with the
            /// action names.
            /// </summary>
            public const string MembershipWebViewLoad = "Membership Webview Load";
            public const string RemoveAllInboxMessages = "Remove All Inbox Messages Action";
            public const string RemoveIndividualInboxMessage = "Remove Individual Inbox Message Action";
            public Action()
            {
            }
        }
    }
}
