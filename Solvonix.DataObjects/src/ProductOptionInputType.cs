/*
 * Input controls for a product option, from dropdowns to pet and vet pickers.
 */
namespace Solvonix.DataObjects
{
    public enum ProductOptionInputType
    {
        DROPDOWN,
        PHONE,
        TEXT,
        PET_SELECTOR,
        PRODUCT_ID_DROPDOWN,
        VET_SELECTOR
    }
}
