/*
 * Lists authenticated payment kinds; an unset value reads as Undefined, which is zero.
 */
namespace Solvonix.Core.Entities.Enums.Payment
{
    public enum AuthenticatedPaymentType
    {
        Undefined,
        ApplePay
    }
}
