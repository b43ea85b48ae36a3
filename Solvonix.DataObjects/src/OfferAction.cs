/*
 * Where tapping an offer leads: a web page, catalog views, an app action, service pages or app
 * tabs; NONE is the zero default.
 */
namespace Solvonix.DataObjects
{
    public enum OfferAction
    {
        NONE,
        WEB_NAVIGATE,
        CATEGORY,
        PRODUCT,
        APP_ACTION,
        SHOP_LANDING,
        SHOW_OFFER_LIST,
        SERVICES_TAB,
        GROOMING,
        IN_STORE_TRAINING,
        IN_HOME_TRAINING,
        WAG_WALKING,
        FOOD_COACH,
        MEMBERSHIP,
        ACCOUNT_TAB,
        PALS_REWARDS,
        PETS_TAB,
        PRODUCT_SEARCH
    }
}
