/*
 * Where a login was started from, covering screens, features and deep links. None is first, so it
 * is the zero default when no source is set.
 */
namespace Solvonix.Core.UI.Entities.Enums
{
    public enum LoginSource
    {
        None,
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
        MembershipBenefits,
        DeepLink,
        FoodClub,
        ApplePay,
        Services,
        CartRD,
        VitalCareBanner,
        VitalCareDeepLink
    }
}
