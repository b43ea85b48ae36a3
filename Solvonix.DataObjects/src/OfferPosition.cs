/*
 * Screen slots where offers can appear, split by home page area and login state.
 */
namespace Solvonix.DataObjects
{
    public enum OfferPosition
    {
        HOME_PAGE_ANON,
        HOME_PAGE_AUTH,
        CONFIRMATION,
        HOME_PAGE_BOTTOM,
        HOME_PAGE_SALE,
        OFFER_LIST_SCREEN,
        HOME_PAGE_TOP,
        PLP
    }
}
