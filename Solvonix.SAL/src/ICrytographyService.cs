/*
 * Declares key generation, a session-encryption flow, string-keyed encryption and decryption,
 * signing, keyed hashing, verification, and conversion between byte arrays and strings.
 */
using System.Security.Cryptography;
using Newtonsoft.Json;
using Solvonix.DataObjects;

namespace Solvonix.SAL
{
    public interface ICrytographyService
    {
        string GeneratePrivateKey();
        string GeneratePublicKey(string privateKeyXml);

        SessionKeyResult GeneratePublicSessionKey();
        /// <summary>
        /// Its byte[] result matches EncryptSession's keyMaterial parameter, so the session flow
        /// runs this method, then EncryptSession, then SessionCipherAsEncryptionInfo.
        /// </summary>
        byte[] GeneratePublicSessionMaterial(string serverPublicSessionKey);
        EncryptSessionResult EncryptSession(string plaintext, byte[] keyMaterial);
        EncryptionInfo SessionCipherAsEncryptionInfo(string serverPublicSessionKeyId, byte[] iv, byte[] cipher);

        /// <summary>
        /// Decrypt takes string data while Encrypt takes bytes. Both default the padding flag to
        /// false, so the same flag has to be passed on both sides.
        /// </summary>
        byte[] Decrypt(string data, string xmlKey, bool optimalAsymmetricEncryptionPadding = false);

        byte[] Encrypt(byte[] data, string xmlKey, bool optimalAsymmetricEncryptionPadding = false);

        string SignContent(byte[] contentToSign, string key);
        string HashContent(byte[] contentToHash, string key);

        bool VerifySignature(byte[] content, string signature, string xmlKey);

        bool VerifyHMAC(byte[] content, string key, string signature);

        string ByteArrayToString(byte[] ba);
        byte[] StringToByteArray(string hexValue);
    }
}
