/*
 * Declares two offer enums. OfferAction says where an offer leads, such as a category, product,
 * tab, search or web page, and OfferAppAction names a smaller set of app actions. Both begin with
 * NONE, set to zero explicitly.
 */
namespace Solvonix.Core.Entities.Enums.Shop
{
    public enum OfferAction
    {
        NONE = 0,
        WEB_NAVIGATE,
        CATEGORY,
        PRODUCT,
        APP_ACTION,
        SHOP_LANDING,
        SERVICES_TAB,
        GROOMING,
        IN_STORE_TRAINING,
        IN_HOME_TRAINING,
        MEMBERSHIP,
        ACCOUNT_TAB,
        PALS_REWARDS,
        PETS_TAB,
        MEMBERSHIP_BENEFITS,
        FOOD_COACH,
        SHOW_OFFER_LIST,
        SHOP_TAB,
        PRODUCT_SEARCH,
        FRESH_PET
    }

    public enum OfferAppAction
    {
        NONE = 0,
        CREATE_USER,
        STORE_LOCATOR
    }
}
