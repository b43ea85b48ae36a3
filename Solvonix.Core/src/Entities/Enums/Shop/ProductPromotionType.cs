/*
 * Lists promotion kinds by page: one PLP repeat-delivery type and five PDP types.
 */
namespace Solvonix.Core.Entities.Enums.Shop
{
    public enum ProductPromotionType
    {
        PLP_REPEAT_DELIVERY = 0,
        PDP_REPEAT_DELIVERY,
        PDP_RED_PRICE,
        PDP_SAMEDAY,
        PDP_DELIVERTOME,
        PDP_BOPUS
    }
}
