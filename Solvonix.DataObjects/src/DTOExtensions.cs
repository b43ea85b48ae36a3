using System;
using System.Collections.Generic;
using System.Linq;

namespace Solvonix.DataObjects
{
	/// <summary>
	/// Extension methods for validating the data objects/dtos.
	/// </summary>
	public static class DTOExtensions
	{
		/// <summary>
		/// These constants are the reason texts stored in the dictionaries returned by the
		/// validation methods below.
		/// </summary>
		private const string IsNull = "ValueIsNull";
		private const string IsNullOrEmpty = "IsNullOrEmpty";
		private const string DateIsNullOrDefaultValue = "DateIsNullOrDefaultValue";

		/// <summary>
		/// Validate the Payment Token collection. This method will return false if
		/// tokens is null, empty or any of the tokens values or token types are
		/// null or empty.
		/// </summary>
		public static bool ValidatePaymentTokens(this List<PaymentToken> tokens)
		{
			if (tokens == null)
				return false;

			if (!tokens.Any())
				return false;

			// One token with an empty value or type fails the whole collection.
			if (tokens.Any(x => string.IsNullOrEmpty(x.TokenValue) || string.IsNullOrEmpty(x.TokenType)))
				return false;

			return true;
		}

		/// <summary>
		/// Checks the list of payment tokens and tries to return a message based on
		/// the first failed validation.
		/// </summary>
		public static string GetInvalidTokenMessage(this List<PaymentToken> tokens)
		{
			// Stays null when every check passes, so callers get null for a valid collection.
			string message = null;

			// The checks run in the same order as ValidatePaymentTokens, and only the first
			// failure is reported.
			if (tokens == null)
				message = "Token collection is null";
			else if (tokens.Count == 0)
				message = "Token collection is empty";
			else if (tokens.Any(x => string.IsNullOrEmpty(x.TokenValue)))
				message = "One or more token(s) have a value of null or empty";
			else if (tokens.Any(x => string.IsNullOrEmpty(x.TokenType)))
				message = "One or more token(s) have a TokenType of null or empty";

			return message;
		}

		/// <summary>
		/// Returns a dictionary containing any required fields and/or properties that
		/// are not valid.
		/// </summary>
		public static IDictionary<string, string> GetInvalidReponseProperties(this InitializeMobileSessionResponse response)
		{
			// Keyed by property name, so each property can appear at most once; an empty
			// dictionary means the response passed.
			var results = new Dictionary<string, string>();

			// A null response gets a single entry and skips the property checks, which would
			// otherwise dereference it.
			if (response == null)
				results.Add("InitializeMobileSessionResponse object", IsNull);
			else
			{
				if (response.ProcessingConfiguration == null)
					results.Add(nameof(response.ProcessingConfiguration), IsNull);

				// Only checked when ProcessingConfiguration exists, so a null configuration gets
				// one entry rather than two.
				if (response.ProcessingConfiguration != null && response.ProcessingConfiguration.Credit == null && response.ProcessingConfiguration.GiftCard == null)
					results.Add(nameof(response.ProcessingConfiguration), "Both Credit and GiftCard properties are null");

				// An unset KeyExpirationUTC comes through as DateTime.MinValue, so that value is
				// treated as missing.
				if (response.KeyExpirationUTC == DateTime.MinValue)
					results.Add(nameof(response.KeyExpirationUTC), $"{IsNullOrEmpty} or MinDate = {DateTime.MinValue}");

				if (response.IsValid == false)
					results.Add(nameof(response.IsValid), response.IsValid.ToString());
			}

			return results;
		}

		/// <summary>
		/// Returns true if response is not null and all required properties are valid.
		/// </summary>
		public static bool IsResponseValid(this InitializeMobileSessionResponse response)
		{
			// A null response still works here because the extension method reports it as an entry
			// instead of throwing.
			return response.GetInvalidReponseProperties().Count == 0;
		}

		/// <summary>
		/// Returns a dictionary containing any required fields and/or properties that
		/// are not valid.
		/// </summary>
		public static IDictionary<string, string> GetInvalidReponseProperties(this RegisterMobileApplicationResponse response)
		{
			var results = new Dictionary<string, string>();

			if (response == null)
				results.Add("RegisterMobileApplicationResponse object", IsNull);
			else
			{
				if (string.IsNullOrEmpty(response.ServerPublicKey))
					results.Add(nameof(response.ServerPublicKey), IsNullOrEmpty);

				if (string.IsNullOrEmpty(response.ServerPublicKeyFormat))
					results.Add(nameof(response.ServerPublicKeyFormat), IsNullOrEmpty);

				// MinValue is the default for a non-nullable DateTime, so it marks a missing
				// expiry.
				if (response.KeyExpirationUTC == DateTime.MinValue)
					results.Add(nameof(response.KeyExpirationUTC), IsNullOrEmpty);
			}

			return results;
		}

		/// <summary>
		/// Returns true if response is not null and all required properties are valid.
		/// </summary>
		public static bool IsResponseValid(this RegisterMobileApplicationResponse response)
		{
			return response.GetInvalidReponseProperties().Count == 0;
		}

		/// <summary>
		/// Returns a dictionary containing any required fields and/or properties that
		/// are not valid.
		/// </summary>
		public static IDictionary<string, string> GetInvalidReponseProperties(this InitializeSessionKeyResponse response)
		{
			var results = new Dictionary<string, string>();

			if (response == null)
				results.Add("InitializeSessionKeyResponse object", IsNull);
			else
			{
				if (string.IsNullOrEmpty(response.KeyId))
					results.Add(nameof(response.KeyId), IsNullOrEmpty);

				if (string.IsNullOrEmpty(response.ServerPublicKey))
					results.Add(nameof(response.ServerPublicKey), IsNullOrEmpty);

				if (string.IsNullOrEmpty(response.ServerPublicKeyFormat))
					results.Add(nameof(response.ServerPublicKeyFormat), IsNullOrEmpty);

				// Here KeyExpirationUTC is nullable, so a missing value is detected with HasValue
				// instead of MinValue.
				if (response.KeyExpirationUTC.HasValue == false)
					results.Add(nameof(response.KeyExpirationUTC), IsNullOrEmpty);
			}

			return results;
		}

		/// <summary>
		/// Returns true if response is not null and all required properties are valid.
		/// </summary>
		public static bool IsResponseValid(this InitializeSessionKeyResponse response)
		{
			return response.GetInvalidReponseProperties().Count == 0;
		}

		/// <summary>
		/// Returns a dictionary containing any required fields and/or properties that
		/// are not valid.
		/// </summary>
		public static IDictionary<string, string> GetInvalidReponseProperties(this GetTokensForAccountNumberResponse response)
		{
			var results = new Dictionary<string, string>();

			if (response == null)
				results.Add("GetTokensForAccountNumberResponse object", IsNull);
			else
			{
				if (response.IsApproved == false)
					results.Add(nameof(response.IsApproved), response.IsApproved.ToString());

				if (response.CardType == null)
					results.Add(nameof(response.CardType), IsNull);

				// The name and type checks are guarded, so a null CardType produces only the
				// CardType entry.
				if (response.CardType != null && string.IsNullOrEmpty(response.CardType.Name))
					results.Add("CardType.Name", IsNullOrEmpty);

				if (response.CardType != null && string.IsNullOrEmpty(response.CardType.Type))
					results.Add("CardType.Type", IsNullOrEmpty);

				// The reason text comes from the first token check that fails.
				if (ValidatePaymentTokens(response.Tokens) == false)
					results.Add("InvalidToken(s)", GetInvalidTokenMessage(response.Tokens));
			}

			return results;
		}

		/// <summary>
		/// Returns true if response is not null and all required properties are valid.
		/// </summary>
		public static bool IsResponseValid(this GetTokensForAccountNumberResponse response)
		{
			return response.GetInvalidReponseProperties().Count == 0;
		}

		/// <summary>
		/// Returns a dictionary containing any required fields and/or properties that
		/// are not valid.
		/// </summary>
		public static IDictionary<string, string> GetInvalidReponseProperties(this ValidateEncryptedAccountResponse response)
		{
			var results = new Dictionary<string, string>();

			if (response == null)
				results.Add("ValidateEncryptedAccountResponse object", IsNull);
			else
			{
				if (response.AccountValid == false)
					results.Add(nameof(response.AccountValid), response.AccountValid.ToString());

				if (response.IsApproved == false)
					results.Add(nameof(response.IsApproved), response.IsApproved.ToString());

				if (ValidatePaymentTokens(response.Tokens) == false)
					results.Add("InvalidToken(s)", GetInvalidTokenMessage(response.Tokens));

				// Every failing flag adds its own entry, so one response can report several
				// problems at once.
				if (response.AccountSecurityCodeValid == false)
					results.Add(nameof(response.AccountSecurityCodeValid), false.ToString());
			}

			return results;
		}

		/// <summary>
		/// Returns true if response is not null and all required properties are valid.
		/// </summary>
		public static bool IsResponseValid(this ValidateEncryptedAccountResponse response)
		{
			return response.GetInvalidReponseProperties().Count == 0;
		}
	}
}
