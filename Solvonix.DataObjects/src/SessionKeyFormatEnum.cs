/*
 * Encodings for a session public key: a Base64 blob or RFC 4050 XML.
 */
namespace Solvonix.DataObjects
{
	public enum SessionKeyFormatEnum
	{
		Base64MicrosoftECCBlob,
		RFC4050XML
	}
}
