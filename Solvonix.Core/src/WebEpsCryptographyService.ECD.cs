using System;
using System.Security.Cryptography;
using System.Xml;
using Org.BouncyCastle.Asn1.Sec;
using Org.BouncyCastle.Asn1.X9;
using Org.BouncyCastle.Crypto;
using Org.BouncyCastle.Crypto.Parameters;
using Org.BouncyCastle.Math;
using Org.BouncyCastle.Math.EC;
using Org.BouncyCastle.Security;

namespace Solvonix.Core
{
    public partial class WebEpsCryptographyService
    {
        public partial class ECD
        {
            /// <summary>
            /// The ECDH shared secret with the server's public key (the ECDHKeyValue XML GeneratePublicSessionKey
            /// also writes), hashed with SHA-256 to the 32-byte session key; null when the XML cannot be read.
            /// Same logic as the other version's WebEpsCryptographyService.ECD.
            /// </summary>
            public static byte[] GetECDHSharedKey(AsymmetricCipherKeyPair clientKeyPair, string serverPublicKeyXml)
            {
                try
                {
                    #region Parse Sever Public Key - XML
                    XmlDocument doc = new XmlDocument();
                    // With no resolver, external entities and DTDs in the server XML are not
                    // fetched.
                    doc.XmlResolver = null;
                    doc.LoadXml(serverPublicKeyXml);
                    // Only the first PublicKey element is read. A missing element or X/Y attribute
                    // throws, and the catch turns that into null.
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
                    ECPublicKeyParameters oServerPublicKey = new ECPublicKeyParameters("EC", oPoint, SecObjectIdentifiers.SecP521r1);
                    #endregion

                    #region Generate Shared Secret Key - Byte Array
                    IBasicAgreement aKeyAgree = AgreementUtilities.GetBasicAgreement("ECDH");
                    aKeyAgree.Init(clientKeyPair.Private);
                    BigInteger oBigIntegerAgreement = aKeyAgree.CalculateAgreement(oServerPublicKey);
                    // The agreement is a number, so leading zero bytes are lost. Values of 520 or
                    // 521 bits already give 66 bytes from the signed big-endian ToByteArray (a
                    // 520-bit value gains a sign byte). Shorter ones are left-padded to 66 bytes,
                    // the secp521r1 field size, so both sides hash the same length.
                    bool isValidKey = oBigIntegerAgreement.BitLength >= 520;
                    byte[] sharedKey = oBigIntegerAgreement.ToByteArray();

                    if (!isValidKey)
                    {
                        // For example, a 500-bit agreement gives 63 bytes, so InsertIndex is 3 and
                        // three zero bytes lead the array.
                        byte[] paddedArray = new byte[66];
                        var InsertIndex = paddedArray.Length - sharedKey.Length;

                        Buffer.BlockCopy(sharedKey, 0, paddedArray, InsertIndex, sharedKey.Length);
                        sharedKey = paddedArray; // assign the padded array as shared secret
                    }

                    var sha256Hash = SHA256.Create();
                    // The 66-byte secret is hashed to 32 bytes, which is the key length
                    // EncryptSession gets as keyMaterial.
                    byte[] keyBytes = sha256Hash.ComputeHash(sharedKey);
                    #endregion

                    return keyBytes;
                }
                catch (Exception e)
                {
                    Console.Write("Error " + e.Message);
                    return null;
                }
            }
        }
    }
}
