/*
 * Holds the initialization vector and cipher bytes produced by a session encryption.
 */
namespace Solvonix.DataObjects
{
	public class EncryptSessionResult
	{
		public byte[] IV { get; set; }
		public byte[] Cipher { get; set; }
	}
}
