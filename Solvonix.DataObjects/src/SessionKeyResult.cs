/*
 * A public session key string together with its format name.
 */
namespace Solvonix.DataObjects
{
	public class SessionKeyResult
	{
		public string PublicSessionKey { get; set; }
		public string PublicSessionKeyFormat { get; set; }
	}
}
