/*
 * Names the places a login can start from, across cart, checkout, care, shop, deep links,
 * membership and payment flows. No values are assigned, so the numbers follow declaration order
 * starting at 0.
 */
namespace Solvonix.Core
{
    public enum LoginSource
    {
        Cart,
        Checkout,
        CompleteCare,
        Intro,
        RepeatDelivery,
        BuyAgain,
        Home,
        StoreDetails,
        ProductDetails,
        RxInfoMain,
        TabShowAccount,
        IntroComplete,
        GroomingShop,
        GroomingStoreDetail,
        FoodCoach,
        Membership,
        DeepLink,
        FoodClub,
        ApplePay,
        Services
    }
}
