/*
 * Destinations a complete-care button can lead to, from catalog pages and app tabs to store views
 * and grooming bookings; NONE, the zero value, is the default.
 */
namespace Solvonix.DataObjects
{
    public enum CompleteCareButtonActionTypes
    {
        NONE,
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
        MANAGE_GROOMING_APPOINTMENT,
        BOOK_GROOMING_APPOINTMENT
    }
}
