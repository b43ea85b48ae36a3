/*
 * Lists how offers are laid out: CAROUSEL, set to zero explicitly as the default, or STACKED.
 */
namespace Solvonix.Core.Entities.Enums.Shop
{
    public enum OfferDisplay
    {
        CAROUSEL = 0,
        STACKED,
    }
}
