/*
 * A token type paired with its token value, both as strings.
 */
namespace Solvonix.DataObjects
{
	public class PaymentToken
	{
		public string TokenType { get; set; }
		public string TokenValue { get; set; }
	}
}
