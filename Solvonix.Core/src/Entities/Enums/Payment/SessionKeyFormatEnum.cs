/*
 * Lists session key formats: a Base64 Microsoft ECC blob or RFC 4050 XML.
 */
namespace Solvonix.Core.Entities.Enums.Payment
{
    public enum SessionKeyFormatEnum
    {
        Base64MicrosoftECCBlob,
        RFC4050XML
    }
}
