/*
 * Provides the app's cryptography: RSA key generation, encryption, decryption and SHA-256 signing
 * with XML-encoded keys, HMAC-SHA256 with hex-encoded keys, and an ECDH session key exported as
 * XML. The session path runs in order: GeneratePublicSessionKey makes a P-521 pair, keeps it on
 * the instance and returns its public half as XML; GeneratePublicSessionMaterial passes that
 * stored pair and the server's key to ECD.GetECDHSharedKey; EncryptSession applies AES-CBC with
 * given key bytes; and the two SessionCipher methods wrap the IV and cipher as Base64 in JSON.
 * Signatures, MACs and hex keys pass through ByteArrayToString and StringToByteArray. Each RSA
 * call builds and disposes its own provider, so the session pair is the only shared state.
 */
using Newtonsoft.Json;
using Org.BouncyCastle.Crypto;
using Org.BouncyCastle.Crypto.Generators;
using Org.BouncyCastle.Crypto.Parameters;
using Org.BouncyCastle.Security;
using Org.BouncyCastle.Asn1.X9;
using Org.BouncyCastle.Math;
using System;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using Solvonix.SAL;
using Solvonix.DataObjects;

namespace Solvonix.Core
{
    public partial class WebEpsCryptographyService : ICrytographyService
    {
        /// <summary>
        /// Null until GeneratePublicSessionKey runs; each later call replaces it, so shared
        /// material must be derived from the pair whose public key the server actually received.
        /// </summary>
        private AsymmetricCipherKeyPair _sessionClient;
        #region ICryptographyService Methods

        /// <summary>
        /// ToXmlString(true) includes the private parameters, so the returned XML is the full
        /// private key that GeneratePublicKey takes as input.
        /// </summary>
        public string GeneratePrivateKey()
        {
            int keySize = 2048;
            using (RSACryptoServiceProvider provider = new RSACryptoServiceProvider(keySize))
            {
                return provider.ToXmlString(true);
            }
        }

        /// <summary>
        /// The imported key replaces the one the constructor generated; exporting with false keeps
        /// only the modulus and exponent.
        /// </summary>
        public string GeneratePublicKey(string privateKeyXml)
        {
            int keySize = 2048;
            using (RSACryptoServiceProvider provider = new RSACryptoServiceProvider(keySize))
            {
                provider.FromXmlString(privateKeyXml);
                return provider.ToXmlString(false);
            }
        }

        public SessionKeyResult GeneratePublicSessionKey()
        {
            var client = ECD.GenerateECDHKeyPair();
            var publicSessionKey = ECD.GenerateECDHKeyParamsXml(client);

            var sessionKeyResult = new SessionKeyResult();
            sessionKeyResult.PublicSessionKey = publicSessionKey;
            sessionKeyResult.PublicSessionKeyFormat = SessionKeyFormatEnum.RFC4050XML.ToString();

            _sessionClient = client;

            return sessionKeyResult;
        }

        public byte[] GeneratePublicSessionMaterial(string serverPublicSessionKey)
        {
            // Reads _sessionClient, so GeneratePublicSessionKey must have run earlier on this same
            // instance.
            return ECD.GetECDHSharedKey(_sessionClient, serverPublicSessionKey);
        }

        /// <summary>
        /// Encrypt a string of text using AES128 in CBC mode with PKCS7 padding.
        /// </summary>
        /// <returns>1) Initialization Vector, 2) Cipher text</returns>
        public EncryptSessionResult EncryptSession(string plaintext, byte[] keyMaterial)
        {
            // Assigning Key after KeySize resets the key size to the array length, so keyMaterial
            // must be 16, 24 or 32 bytes or the assignment throws CryptographicException.
            using (AesCryptoServiceProvider cryptoProvider = new AesCryptoServiceProvider())
            {
                cryptoProvider.BlockSize = 128;
                cryptoProvider.FeedbackSize = 128;
                cryptoProvider.KeySize = 256;
                cryptoProvider.Mode = CipherMode.CBC;
                cryptoProvider.Padding = PaddingMode.PKCS7;

                cryptoProvider.Key = keyMaterial;

                using (MemoryStream ms = new MemoryStream())
                {
                    using (CryptoStream cryptoStream = new CryptoStream(ms, cryptoProvider.CreateEncryptor(), CryptoStreamMode.Write))
                    {
                        // Plaintext becomes ASCII bytes, so the receiver must decode with ASCII
                        // too. PKCS7 rounds the length up to the next multiple of 16 and always
                        // adds padding: 20 bytes give a 32-byte cipher, and 16 bytes also give 32.
                        byte[] buffer = Encoding.ASCII.GetBytes(plaintext);
                        cryptoStream.Write(buffer, 0, buffer.Length);
                    }

                    // The CryptoStream is disposed by now, which writes the final padded block;
                    // reading ms any earlier would miss it. No IV was set, so the provider made a
                    // random one, and it is returned with the cipher because decryption needs it.
                    var result = new EncryptSessionResult()
                    {
                        IV = cryptoProvider.IV,
                        Cipher = ms.ToArray()
                    };

                    return result;
                }
            }
        }

        public EncryptionInfo SessionCipherAsEncryptionInfo(string serverPublicSessionKeyId, byte[] iv, byte[] cipher)
        {
            // Both byte arrays become Base64 text, and the server key id is copied through
            // unchanged so it travels with the data.
            var encryptionInfo = new EncryptionInfo()
            {
                EncryptionType = EncryptionTypeEnum.SessionKey.ToString(),
                EncryptionAlgorithm = "AES128",
                EncryptionKeyId = serverPublicSessionKeyId,
                EncryptionInitializationVector = Convert.ToBase64String(iv),
                EncryptedValue = Convert.ToBase64String(cipher)
            };

            return encryptionInfo;
        }

        public string SessionCipherAsJsonString(EncryptionInfo encryptionInfo)
        {
            return JsonConvert.SerializeObject(encryptionInfo, Formatting.Indented);
        }

        /// <summary>
        /// Expects Base64 input, and Convert.FromBase64String throws FormatException on malformed
        /// text before any key is parsed. True selects OAEP padding and false PKCS#1 v1.5; the
        /// choice must match the one used to encrypt.
        /// </summary>
        public byte[] Decrypt(string data, string xmlKey, bool optimalAsymmetricEncryptionPadding = false)
        {
            return Decrypt(Convert.FromBase64String(data), xmlKey, optimalAsymmetricEncryptionPadding);
        }

        private byte[] Decrypt(string data, RSACryptoServiceProvider cryptoProvider, bool optimalAsymmetricEncryptionPadding = false)
        {
            return Decrypt(Convert.FromBase64String(data), cryptoProvider, optimalAsymmetricEncryptionPadding);
        }

        private byte[] Decrypt(byte[] data, string xmlKey, bool optimalAsymmetricEncryptionPadding = false)
        {
            if (String.IsNullOrEmpty(xmlKey))
            {
                throw new ArgumentNullException("xmlKey");
            }

            int keySize = 2048;
            using (RSACryptoServiceProvider provider = new RSACryptoServiceProvider(keySize))
            {
                provider.FromXmlString(xmlKey);
                return Decrypt(data, provider, optimalAsymmetricEncryptionPadding);
            }
        }

        private byte[] Decrypt(byte[] data, RSACryptoServiceProvider cryptoProvider, bool optimalAsymmetricEncryptionPadding = false)
        {
            if (cryptoProvider == null)
            {
                throw new ArgumentNullException("cryptoProvider");
            }

            return cryptoProvider.Decrypt(data, optimalAsymmetricEncryptionPadding);
        }

        /// <summary>
        /// With a 2048-bit key, one call fits at most 245 bytes under PKCS#1 v1.5 or 214 under OAEP
        /// with SHA-1; larger data makes the provider throw.
        /// </summary>
        public byte[] Encrypt(byte[] data, string xmlKey, bool optimalAsymmetricEncryptionPadding = false)
        {
            if (String.IsNullOrEmpty(xmlKey))
            {
                throw new ArgumentNullException("xmlKey");
            }

            int keySize = 2048;
            using (RSACryptoServiceProvider provider = new RSACryptoServiceProvider(keySize))
            {
                provider.FromXmlString(xmlKey);
                return Encrypt(data, provider, optimalAsymmetricEncryptionPadding);
            }
        }

        private byte[] Encrypt(byte[] data, RSACryptoServiceProvider cryptoProvider, bool optimalAsymmetricEncryptionPadding = false)
        {
            if (cryptoProvider == null)
            {
                throw new ArgumentNullException("cryptoProvider");
            }

            return cryptoProvider.Encrypt(data, optimalAsymmetricEncryptionPadding);
        }

        /// <summary>
        /// Only null is rejected here, and the key XML must carry the private parameters for
        /// SignData to succeed. The SHA-256 signature comes back as upper-case hex, 512 characters
        /// for a 2048-bit key.
        /// </summary>
        public string SignContent(byte[] contentToSign, string key)
        {
            if (key == null)
            {
                throw new ArgumentNullException("key");
            }

            using (RSACryptoServiceProvider csp = new RSACryptoServiceProvider(2048))
            {
                csp.FromXmlString(key);
                byte[] signedContent = csp.SignData(contentToSign, CryptoConfig.MapNameToOID("SHA256"));
                return ByteArrayToString(signedContent);
            }
        }

        /// <summary>
        /// The key is hex text decoded by StringToByteArray, so an odd-length key throws; the
        /// 32-byte MAC is returned as 64 upper-case hex characters.
        /// </summary>
        public string HashContent(byte[] contentToHash, string key)
        {
            using (HMACSHA256 hmac = new HMACSHA256(StringToByteArray(key)))
            {
                byte[] hash = hmac.ComputeHash(contentToHash);
                return ByteArrayToString(hash);
            }
        }

        public bool VerifySignature(byte[] content, string signature, string xmlKey)
        {
            if (String.IsNullOrEmpty(xmlKey))
            {
                throw new ArgumentNullException("xmlKey");
            }

             using (RSACryptoServiceProvider csp = new RSACryptoServiceProvider(2048))
            {
                csp.FromXmlString(xmlKey);

                return csp.VerifyData(content, CryptoConfig.MapNameToOID("SHA256"), StringToByteArray(signature));
            }
        }

        public bool VerifyHMAC(byte[] content, string key, string signature)
        {
            using (HMACSHA256 hmac = new HMACSHA256(StringToByteArray(key)))
            {
                byte[] verificationHmac = hmac.ComputeHash(content);
                // The comparison ignores case, so a lower-case hex signature matches the
                // upper-case hex computed here.
                return (String.Compare(signature, ByteArrayToString(verificationHmac), StringComparison.OrdinalIgnoreCase) == 0);
            }
        }

        /// <summary>
        /// Converts an array of digits to a hexadecimal string
        /// </summary>
        /// <param name="ba">Array of digits</param>
        /// <returns>Hex string</returns>
        public string ByteArrayToString(byte[] ba)
        {
            // Example: {0x0A, 0xFF} gives "0A-FF" from BitConverter and "0AFF" once the dashes are
            // removed.
            return BitConverter.ToString(ba).Replace("-", "");
        }

        /// <summary>
        /// Converts a hexadecimal encoding to a byte array.
        /// </summary>
        /// <param name="hexValue">Hex string</param>
        /// <returns>Binary value corresponding to the <paramref name="hexValue"/></returns>
        /// <exception cref="System.InvalidOperationException">Thrown if the <paramref name="hexValue"/> is odd in length</exception>
        public byte[] StringToByteArray(string hexValue)
        {
            if (String.IsNullOrEmpty(hexValue))
            {
                // Null and empty input both give an empty array instead of an error.
                return new byte[0];
            }

            if (hexValue.Length % 2 == 1)
            {
                throw new InvalidOperationException("The binary key cannot have an odd number of digits");
            }

            // Takes every even index and parses the two characters there as base 16: "0AFF" reads
            // "0A" at 0 and "FF" at 2, giving {10, 255}. Any non-hex character makes
            // Convert.ToByte throw FormatException.
            return Enumerable.Range(0, hexValue.Length).Where(x => x % 2 == 0).Select(x => Convert.ToByte(hexValue.Substring(x, 2), 16)).ToArray();
        }

        #endregion ICryptographyService Methods

        public partial class ECD
        {
            #region ECDH Methods

            /// <summary>
            /// Each call draws a fresh pair on the named curve from a new SecureRandom, and this
            /// curve must match the NamedCurve URN that ToXml writes.
            /// </summary>
            public static AsymmetricCipherKeyPair GenerateECDHKeyPair()
            {
                //
                // "ANSI X9.62 P-521", OID 1.3.132.0.35
                // defined in NIST Federal Information Processing Standards, Publication 186-4
                // NISTIR 7277, Appendix A
                // https://csrc.nist.gov/csrc/media/publications/fips/186/4/final/documents/fips_186-4.pdf#page=60
                //
                // NIST prescribes elliptic curve parameters for the ANSI P-521 curve.
                //
                string curveName = "secp521r1";
                var ecCurve = ECNamedCurveTable.GetOid(curveName);
                ECKeyPairGenerator ecKeyPairGenerator = new ECKeyPairGenerator();
                ECKeyGenerationParameters ecKeyGenParam = new ECKeyGenerationParameters(ecCurve, new SecureRandom());
                ecKeyPairGenerator.Init(ecKeyGenParam);

                return ecKeyPairGenerator.GenerateKeyPair();
            }

            /// <summary>
            /// The cast assumes an EC key pair and throws InvalidCastException otherwise. X and Y
            /// are the affine coordinates of the public point Q, written as base-10 integers into
            /// the XML Value attributes.
            /// </summary>
            public static string GenerateECDHKeyParamsXml(AsymmetricCipherKeyPair parameter)
            {
                // See RFC for XMLDSIG
                //      https://www.w3.org/TR/2015/NOTE-xmldsig-core1-20150129/
                //
                var publicKeyParameters = (ECPublicKeyParameters)parameter.Public;
                
                BigInteger xx = publicKeyParameters.Q.AffineXCoord.ToBigInteger();
                BigInteger yy = publicKeyParameters.Q.AffineYCoord.ToBigInteger();

                return ToXml(xx.ToString(), yy.ToString());
            }

            private static string ToXml(string x, string y)
            {
                StringBuilder builder = new StringBuilder();
                builder.AppendLine("<ECDHKeyValue xmlns=\"http://www.w3.org/2001/04/xmldsig-more#\">");
                builder.AppendLine("  <DomainParameters>");
                builder.AppendLine("    <NamedCurve URN=\"urn:oid:1.3.132.0.35\" />");
                builder.AppendLine("  </DomainParameters>");
                builder.AppendLine("  <PublicKey>");
                builder.AppendLine("    <X Value=\"" + x + "\" xsi:type=\"PrimeFieldElemType\" xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" />");
                builder.AppendLine("    <Y Value=\"" + y + "\" xsi:type=\"PrimeFieldElemType\" xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" />");
                builder.AppendLine("  </PublicKey>");
                builder.AppendLine("</ECDHKeyValue>");
                return builder.ToString();
            }
            #endregion ECDH Methods
        }
    }
}
