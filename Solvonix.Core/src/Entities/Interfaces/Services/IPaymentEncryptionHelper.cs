using Solvonix.Core.Entities.Models.Payment;
using SessionKeyResult = Solvonix.DataObjects.SessionKeyResult;

namespace Solvonix.Core.Entities.Interfaces.Services
{
    /// <summary>
    /// Key, session and cipher helpers for encrypting payment data.
    /// </summary>
    public interface IPaymentEncryptionHelper
    {
        /// <summary>
        /// Generates a private key.
        /// </summary>
        string GeneratePrivateKey();

        /// <summary>
        /// Generates a public key from a private key.
        /// </summary>
        string GeneratePublicKey(string privateKeyXml);

        /// <summary>
        /// Generates a public session key result object.
        /// </summary>
        SessionKeyResult GeneratePublicSessionKey();

        /// <summary>
        /// Generates session key.
        /// </summary>
        byte[] GeneratePublicSessionMaterial(string serverPublicSessionKey);

        /// <summary>
        /// Encrypts a plain text.
        /// </summary>
        EncryptSessionResult EncryptSession(string plaintext, byte[] keyMaterial);

        /// <summary>
        /// Gets the SessionCipher as Encryption info.
        /// </summary>
        EncryptionInfo SessionCipherAsEncryptionInfo(string serverPublicSessionKeyId, byte[] iv, byte[] cipher);

        /// <summary>
        /// The key string is passed through as given.
        /// </summary>
        string SignContent(byte[] contentToSign, string key);
        string HashContent(byte[] contentToHash, string key);
    }
}
