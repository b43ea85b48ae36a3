/*
 * Lists input kinds for product options, with DROPDOWN set to zero explicitly.
 */
namespace Solvonix.Core.Entities.Enums.Shop
{
    public enum ProductOptionInputType
    {
        DROPDOWN = 0,
        PHONE,
        TEXT,
        PET_SELECTOR,
        PRODUCT_ID_DROPDOWN,
        VET_SELECTOR
    }
}
