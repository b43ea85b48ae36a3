/*
 * Two layouts for showing offers: a carousel or a stacked list.
 */
namespace Solvonix.DataObjects
{
    public enum OfferDisplay
    {
        CAROUSEL,
        STACKED
    }
}
