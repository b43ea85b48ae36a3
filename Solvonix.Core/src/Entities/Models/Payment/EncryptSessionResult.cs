/*
 * Holds the initialization vector and ciphertext bytes produced together.
 */
namespace Solvonix.Core.Entities.Models.Payment
{
    public class EncryptSessionResult
    {
        public byte[] IV { get; set; }

        public byte[] Cipher { get; set; }
    }
}
