/*
 * The single key exchange format, used as InitializeSessionKeyRequest's default.
 */
namespace Solvonix.DataObjects
{
	public enum SessionKeyExchangeFormatEnum
	{
		EllipticCurveDiffieHellmanSHA256
	}
}
