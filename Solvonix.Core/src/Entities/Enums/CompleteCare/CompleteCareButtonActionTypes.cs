/*
 * Lists what a CompleteCare button leads to, such as a tab, category, product, store view, booking
 * flow or web URL. NONE is set to zero explicitly and each later member follows in order, so
 * inserting a member in the middle renumbers every member after it.
 */
namespace Solvonix.Core.Entities.Enums.CompleteCare
{
    public enum CompleteCareButtonActionTypes
    {
        NONE = 0,
        CATEGORY,
        PRODUCT,
        SERVICES_TAB,
        GROOMING,
        IN_STORE_TRAINING,
        IN_HOME_TRAINING,
        ZALRINIX,
        ACCOUNT_TAB,
        STORE_LOCATOR,
        STORE_DETAIL,
        CALL,
        REPEAT_DELIVERY_DETAIL,
        FOOD_COACH,
        MEMBERSHIP,
        WHOLE_HEALTH_CHECK_REPORT,
        WHOLE_HEALTH_CHECK,
        WHOLE_HEALTH_PURCHASES_SORT,
        WHOLE_HEALTH_PURCHASES_DASHBOARD,
        MANAGE_GROOMING_APPOINTMENT,
        BOOK_GROOMING_APPOINTMENT,
        BOOK_VET_APPOINTMENT,
        WEB_URL,
        PETS_TAB_MEMBERSHIP,
        PALS_REWARDS,
        MEMBERSHIP_BENEFITS,
        PETS_TAB_SUBCATEGORY,
        SHOP_TAB,
        PET_CREATION
    }
}
