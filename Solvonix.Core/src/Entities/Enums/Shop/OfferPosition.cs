/*
 * Lists the places an offer can appear, from home page slots to confirmation and PLP;
 * HOME_PAGE_ANON is zero.
 */
namespace Solvonix.Core.Entities.Enums.Shop
{
    public enum OfferPosition
    {
        HOME_PAGE_ANON = 0,
        HOME_PAGE_AUTH,
        CONFIRMATION,
        HOME_PAGE_BOTTOM,
        HOME_PAGE_SALE,
        OFFER_LIST_SCREEN,
        HOME_PAGE_TOP,
        PLP
    }
}
