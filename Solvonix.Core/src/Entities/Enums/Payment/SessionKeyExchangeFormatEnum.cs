/*
 * Lists session key exchange formats; there is one member, so it is also the default.
 */
namespace Solvonix.Core.Entities.Enums.Payment
{
    public enum SessionKeyExchangeFormatEnum
    {
        EllipticCurveDiffieHellmanSHA256
    }
}
