/*
 * Implements the payment encryption helper contract with RSA key generation and signing, HMAC
 * hashing, and an ECDH session handshake followed by AES encryption. The handshake is stateful:
 * GeneratePublicSessionKey creates a client EC key pair, stores it in _sessionClient and returns
 * its public half as XML. GeneratePublicSessionMaterial then combines that stored pair with the
 * server's XML public key to derive a 32-byte SHA-256 key. EncryptSession uses that key, and
 * SessionCipherAsEncryptionInfo packages the resulting IV and cipher as Base64 strings. The nested
 * ECD class does the curve work with BouncyCastle.
 */
using System;
using System.Linq;
using System.Text;
using Solvonix.Core.Entities.Interfaces.Services;
using System.Security.Cryptography;
using Newtonsoft.Json;
using System.Xml;
using System.IO;
using Org.BouncyCastle.Crypto.Parameters;
using Org.BouncyCastle.Crypto;
using Org.BouncyCastle.Asn1.X9;
using Org.BouncyCastle.Crypto.Generators;
using Org.BouncyCastle.Security;
using Org.BouncyCastle.Math;
using Org.BouncyCastle.Asn1.Sec;
using Org.BouncyCastle.Math.EC;
using Solvonix.Core.Entities.Models.Payment;
using Solvonix.Core.Entities.Enums.Payment;
using SessionKeyResult = Solvonix.DataObjects.SessionKeyResult;

namespace Solvonix.Core.Entities.Implementations.Services
{
    public class WebEpsCryptographyService : IPaymentEncryptionHelper
    {
        /// <summary>
        /// Holds the client EC key pair from the most recent GeneratePublicSessionKey call and is
        /// read by GeneratePublicSessionMaterial. Each new call replaces it, so material must be
        /// derived before another session key is generated on the same instance.
        /// </summary>
        private AsymmetricCipherKeyPair _sessionClient;
		
		public string GeneratePrivateKey()
        {
            using (var provider = new RSACryptoServiceProvider(2048)) //2048 is the key size in bits
            {
                // Passing true includes the private parameters in the XML, so the returned string
                // holds the full key pair.
                var xmlprivateKeyString = provider.ToXmlString(true);
                return xmlprivateKeyString;
            }
        }

        public string GeneratePublicKey(string privateKeyXml)
        {
            using (var provider = new RSACryptoServiceProvider(2048)) //2048 is the key size in bits
            {
                // The imported key replaces the freshly generated 2048-bit one, so the output size
                // follows the supplied XML rather than the constructor argument.
                provider.FromXmlString(privateKeyXml);
                var xmlpublicKeyString = provider.ToXmlString(false);
                return xmlpublicKeyString;
            }
        }

        public SessionKeyResult GeneratePublicSessionKey()
        {
            var clientKeyPair = ECD.GenerateECDHKeyPair();
            var sessionKey = ECD.GenerateECDHKeyParamsXml(clientKeyPair);

            var mobileSessionKey = new SessionKeyResult
            {
                PublicSessionKey = sessionKey,
                PublicSessionKeyFormat = SessionKeyFormatEnum.RFC4050XML.ToString()
            };

            // Stored only after the XML is built, so a failure in key generation or serialization
            // leaves the previous pair in place.
            _sessionClient = clientKeyPair;

            return mobileSessionKey;
        }

        public byte[] GeneratePublicSessionMaterial(string serverPublicSessionKey)
        {
            // If no session key was generated yet, _sessionClient is null and the call fails
            // inside ECD's catch, so this returns null instead of throwing.
            return ECD.GetECDHSharedKey(_sessionClient, serverPublicSessionKey);
        }
		
		public EncryptSessionResult EncryptSession(string plaintext, byte[] keyMaterial)
        {
            using (var client = new AesCryptoServiceProvider())
            {
                client.BlockSize = 128;
                client.FeedbackSize = 128;
                client.KeySize = 256;
                client.Mode = CipherMode.CBC;
                client.Padding = PaddingMode.PKCS7;
                // The key must be 32 bytes to match the 256-bit KeySize, which the SHA-256 digest
                // from GetECDHSharedKey satisfies. A null key from a failed agreement makes this
                // assignment throw.
                client.Key = keyMaterial;

                using (MemoryStream ms = new MemoryStream())
                {
                    using (CryptoStream cs = new CryptoStream(ms, client.CreateEncryptor(), CryptoStreamMode.Write))
                    {
                        // Characters outside ASCII are encoded as '?' bytes, so only ASCII
                        // plaintext round-trips exactly.
                        byte[] encoded = Encoding.ASCII.GetBytes(plaintext);
                        cs.Write(encoded, 0, encoded.Length);
                    }
                    
                    // The IV is read after the CryptoStream is disposed, which writes the final
                    // padded block. It is the random IV the provider created for this encryptor,
                    // so the caller must send it along with the cipher.
                    var result = new EncryptSessionResult
                    {
                        IV = client.IV,
                        Cipher = ms.ToArray()
                    };

                    return result;
                }
            }
        }

        public EncryptionInfo SessionCipherAsEncryptionInfo(string serverPublicSessionKeyId, byte[] iv, byte[] cipher)
        {
            var encryptionInfo = new EncryptionInfo
            {
                EncryptionType = EncryptionTypeEnum.SessionKey.ToString(),
                EncryptionAlgorithm = "AES128",
                EncryptionKeyId = serverPublicSessionKeyId,
                EncryptionInitializationVector = Convert.ToBase64String(iv),
                EncryptedValue = Convert.ToBase64String(cipher)
            };

            return encryptionInfo;
        }

        /// <summary>
        /// Signs the content with the given RSA private key using SHA256
        /// </summary>
        /// <param name="contentToSign">Content to be signed</param>
        /// <param name="key">RSA private key as XML</param>
        /// <returns>Signature as a hex string</returns>
        public string SignContent(byte[] contentToSign, string key)
        {
            if (key == null) throw new ArgumentNullException("key");
            
            using (var provider = new RSACryptoServiceProvider(2048))
            {
                // The imported XML replaces the generated key and must contain private parameters
                // for SignData to succeed.
                provider.FromXmlString(key);

                // The signature uses PKCS#1 v1.5 padding over a SHA-256 digest, and its length
                // equals the key's modulus size in bytes, for example 256 bytes for a 2048-bit
                // key.
                byte[] signature = provider.SignData(contentToSign, CryptoConfig.MapNameToOID("SHA256"));
                var value = ByteArrayToString(signature);
                return value;
            }
        }
        /// <summary>
        /// Computes an HMAC SHA256 of the content with the given hex key
        /// </summary>
        /// <param name="contentToHash">Content to be hashed</param>
        /// <param name="key">HMAC key as a hex string</param>
        /// <returns>HMAC SHA256 digest result as a hex string</returns>
        public string HashContent(byte[] contentToHash, string key)
        {
            // A null or empty hex key becomes an empty byte array and is still used as the HMAC
            // key.
            using (var provider = new HMACSHA256(StringToByteArray(key)))
            {
                byte[] hash = provider.ComputeHash(contentToHash);

                var result = ByteArrayToString(hash);
                return result;
            }
        }

        #region local methods
        private string ByteArrayToString(byte[] ba)
        {
            // BitConverter yields uppercase pairs joined by dashes, for example {0x0A, 0x1B} gives
            // "0A-1B" and then "0A1B".
            return BitConverter.ToString(ba).Replace("-", "");
        }

        private byte[] StringToByteArray(string hexValue)
        {
            if (string.IsNullOrEmpty(hexValue))
                return new byte[0];

            // Each byte needs exactly two hex digits, so an odd length cannot be split into pairs.
            if (hexValue.Length % 2 == 1)
                throw new InvalidOperationException("The binary key cannot have an odd number of digits");

			// Takes every even index and parses the two characters there as base 16, so "0a1B"
			// yields {0x0A, 0x1B}. Characters that are not hex digits make Convert.ToByte throw.
			var output = Enumerable.Range(0, hexValue.Length)
                     .Where(x => x % 2 == 0)
                     .Select(x => Convert.ToByte(hexValue.Substring(x, 2), 16))
                     .ToArray();

            return output;
        }
        #endregion local methds

        public class ECD
        {
            public static AsymmetricCipherKeyPair GenerateECDHKeyPair()
            {
                AsymmetricCipherKeyPair key = null;
                {
                    string cname = "secp521r1";
                    ECKeyPairGenerator g = new ECKeyPairGenerator();
                    // The key pair is created on the named curve with a fresh SecureRandom.
                    // GetECDHSharedKey looks up the same curve name, and both sides must use it
                    // for the agreement to match.
                    ECKeyGenerationParameters genParam = new ECKeyGenerationParameters(ECNamedCurveTable.GetOid(cname), new SecureRandom());

                    g.Init(genParam);
                    key = g.GenerateKeyPair();
                }

                return key;
            }

            public static string GenerateECDHKeyParamsXml(AsymmetricCipherKeyPair parameter)
            {
                ECPublicKeyParameters oOtherSideKeyParams = (ECPublicKeyParameters)parameter.Public;
                // Both affine coordinates are later written as decimal strings, which matches the
                // decimal BigInteger parsing in GetECDHSharedKey.
                BigInteger serverPublicKeyX = oOtherSideKeyParams.Q.AffineXCoord.ToBigInteger();
                BigInteger serverPublicKeyY = oOtherSideKeyParams.Q.AffineYCoord.ToBigInteger();

                return ToXml(serverPublicKeyX.ToString(), serverPublicKeyY.ToString());
            }

            private static string ToXml(string x, string y)
            {
                StringBuilder sb = new StringBuilder();

                #region XML StringBuilder
                sb.AppendLine("<ECDHKeyValue xmlns=\"http://www.w3.org/2001/04/xmldsig-more#\">");

                #region DomainParameters
                {
                    sb.AppendLine("  <DomainParameters>");
                    // The curve URN is a fixed literal and is not derived from the key passed in.
                    sb.AppendLine("    <NamedCurve URN=\"urn:oid:1.3.132.0.35\" />");
                    sb.AppendLine("  </DomainParameters>");
                }
                #endregion

                #region Public Key
                {
                    sb.AppendLine("  <PublicKey>");

                    //PublicKeyX
                    sb.AppendLine("    <X Value=\"" + x + "\" xsi:type=\"PrimeFieldElemType\" xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" />");

                    //PublicKeyY
                    sb.AppendLine("    <Y Value=\"" + y + "\" xsi:type=\"PrimeFieldElemType\" xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" />");

                    //Close out the tags
                    sb.AppendLine("  </PublicKey>");
                }
                #endregion

                sb.AppendLine("</ECDHKeyValue>");
                #endregion

                return sb.ToString();
            }

            public static byte[] GetECDHSharedKey(AsymmetricCipherKeyPair clientKeyPair, string serverPublicKeyXml)
            {
                try
                {
                    #region Parse Sever Public Key - XML
                    XmlDocument doc = new XmlDocument();
                    // With no resolver, LoadXml does not fetch external DTDs or entities
                    // referenced by the server string.
                    doc.XmlResolver = null;
                    doc.LoadXml(serverPublicKeyXml);
                    // Only the first PublicKey element is read, and namespaces are not checked. A
                    // missing element or attribute raises a NullReferenceException, which the
                    // catch turns into a null result.
                    XmlNode publicKeyNode = doc.DocumentElement.GetElementsByTagName("PublicKey")[0];
                    string serverPublicKeyX = publicKeyNode["X"].Attributes["Value"].InnerText;
                    string serverPublicKeyY = publicKeyNode["Y"].Attributes["Value"].InnerText;
                    #endregion

                    #region Get the DomainParameter for ECDH based on the curve used => same DomainParameter for Client & Server is required to attain a Shared Key
                    X9ECParameters oX9ECParameters = ECNamedCurveTable.GetByName("secp521r1");
                    FpCurve oFpCurve = (FpCurve)oX9ECParameters.Curve;
                    #endregion

                    #region Set the Server Public Key - Point X & Point Y
                    ECFieldElement qx = oFpCurve.FromBigInteger(new BigInteger(serverPublicKeyX));
                    ECFieldElement qy = oFpCurve.FromBigInteger(new BigInteger(serverPublicKeyY));
                    FpPoint oPoint = new FpPoint(oFpCurve, qx, qy);
                    // The point is built from the raw coordinates without an explicit on-curve
                    // check before the agreement.
                    ECPublicKeyParameters oServerPublicKey = new ECPublicKeyParameters("EC", oPoint, SecObjectIdentifiers.SecP521r1);
                    #endregion

                    #region Generate Shared Secret Key - Byte Array
                    IBasicAgreement aKeyAgree = AgreementUtilities.GetBasicAgreement("ECDH");
                    aKeyAgree.Init(clientKeyPair.Private);
                    BigInteger oBigIntegerAgreement = aKeyAgree.CalculateAgreement(oServerPublicKey);
                    // BouncyCastle's ToByteArray is signed big-endian, so a value of 520 or 521
                    // bits already fills 66 bytes. For example, 521 bits fits in 66 bytes
                    // directly, and 520 bits needs a leading sign byte, giving 66 as well.
                    bool isValidKey = oBigIntegerAgreement.BitLength >= 520;
                    byte[] sharedKey = oBigIntegerAgreement.ToByteArray();

                    if (!isValidKey)
                    {
                        // Shorter values are left-padded with zeros to 66 bytes. For example, a
                        // 64-byte result gives InsertIndex 2, so bytes 0 and 1 stay zero. This
                        // keeps the hash input a fixed width regardless of leading zeros in the
                        // agreement.
                        byte[] paddedArray = new byte[66];
                        var InsertIndex = paddedArray.Length - sharedKey.Length;

                        Buffer.BlockCopy(sharedKey, 0, paddedArray, InsertIndex, sharedKey.Length);
                        sharedKey = paddedArray; // assign the padded array as shared secret
                    }

                    var sha256Hash = SHA256.Create();
                    // Hashing reduces the 66-byte secret to 32 bytes, the key length
                    // EncryptSession needs.
                    byte[] keyBytes = sha256Hash.ComputeHash(sharedKey);

                    byte[] digest = keyBytes;
                    #endregion

                    return digest;
                }
                catch (Exception e)
                {
                    // Every failure, including parse errors and a null client pair, is written to
                    // the console and reported to callers only as a null return.
                    Console.Write("Error " + e.Message);
                    return null;
                }
            }
        }
    }
}
