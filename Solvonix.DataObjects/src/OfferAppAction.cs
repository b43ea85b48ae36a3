/*
 * In-app actions an offer can start: none, create user, or store locator.
 */
namespace Solvonix.DataObjects {
    public enum OfferAppAction {
        NONE,
        CREATE_USER,
        STORE_LOCATOR
    }
}
