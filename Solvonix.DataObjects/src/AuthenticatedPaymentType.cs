/*
 * Names authenticated wallet payment kinds; Apple aliases ApplePay, and Undefined is the zero
 * default.
 */
namespace Solvonix.DataObjects
{
	public enum AuthenticatedPaymentType
	{
		Undefined,
		ApplePay,
		Apple = ApplePay
	}
}
