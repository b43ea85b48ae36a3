/*
 * Lists encryption types for payment data, with Undefined as the zero default.
 */
namespace Solvonix.Core.Entities.Enums.Payment
{
    public enum EncryptionTypeEnum
    {
        Undefined,
        Hardware,
        HardwareTLV,
        RSA,
        Software,
        SessionKey
    }
}
