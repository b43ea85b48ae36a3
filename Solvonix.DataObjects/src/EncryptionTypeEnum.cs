/*
 * Encryption schemes a value may use; Undefined is the zero default.
 */
namespace Solvonix.DataObjects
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
