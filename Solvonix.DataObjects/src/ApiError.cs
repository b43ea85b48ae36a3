/*
 * Gathers the error fields an API may send under different JSON names and merges the non-empty
 * ones into one readable message.
 */
using Newtonsoft.Json;
using System.Text;

namespace Solvonix.DataObjects
{
	public class ApiError
	{
		public bool IsAPIError { get; set; }

		public string ErrorKey { get; set; }

		public string ErrorTitle { get; set; }

		/// <summary>
		/// This property and ErrorMessage are separate: this one binds the key errorMessage, and
		/// ErrorMessage binds the key with a space.
		/// </summary>
		[JsonProperty("errorMessage")]
		public string errorMessage { get; set; }

		public string Status { get; set; }

		public string Message { get; set; }

		[JsonProperty("Error Message")]
		public string ErrorMessage { get; set; }	

		public string Error { get; set; }

		[JsonProperty("error_description")]
		public string ErrorDescription { get; set; }

		/// <summary>
		/// Appends each non-empty field on its own line in a fixed order: Status, Message,
		/// ErrorMessage, ErrorDescription, errorMessage. ErrorKey, ErrorTitle and Error are left
		/// out. For example, Status "400" with Message "Bad" gives "Api returned 400" and then
		/// "Bad", each followed by a newline. If nothing is set, it returns null, not an empty
		/// string.
		/// </summary>
		public string GetFriendlyError()
		{
			var message = new StringBuilder();

			if (!string.IsNullOrEmpty(Status))
			{
				message.AppendLine("Api returned " + Status);
			}

			if (!string.IsNullOrEmpty(Message))
			{
				message.AppendLine(Message);
			}

			if (!string.IsNullOrEmpty(ErrorMessage))
			{
				message.AppendLine(ErrorMessage);
			}

			if (!string.IsNullOrEmpty(ErrorDescription))
			{
				message.AppendLine(ErrorDescription);
			}

			if (!string.IsNullOrEmpty(errorMessage))
			{
				message.AppendLine(errorMessage);
			}

			var messageString = message.ToString();

			if (string.IsNullOrEmpty(messageString))
			{
				return null;
			}

			return messageString;
		}
	}
}
