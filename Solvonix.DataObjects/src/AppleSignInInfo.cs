using System.Text;

namespace Solvonix.DataObjects
{
	/// <summary>
	/// Details from an Apple sign-in. UserId is the stable key; the email can change between
	/// sign-ins.
	/// </summary>
	public class AppleSignInInfo
	{
		// These properties are only provided for first sign in. Subsequent authentications
		// will return the FirstName, LastName, and Email as empty values.
		public string FirstName { get; set; }

		public string LastName { get; set; }

		// If the user has used the Hide My Email feature, this contains a private relay email address.
		public string Email { get; set; }

		public string AppleAuthToken { get; set; }

		public string Token { get; set; }

		/// <summary>
		/// When the names are empty on a later sign-in, this returns a single space.
		/// </summary>
		public string DisplayName => $"{FirstName} {LastName}"; 

		/// <summary>
		/// The userId resturned by Apple. 
		///	From Apples Documentation. "The sub claim in the ID token uniquely identifies an Apple user. 
		/// The value is a unique, stable, and recyclable string that identifies a user. If you provide additional
		/// identifiable information, such as email, be sure to isolate this information from your users. 
		/// 
		/// Note that each time the user logs in via your app, they might present a different email value. 
		/// If you're using the sub claim to identify your users, ensure that you always look up the primary record using
		/// the sub value, rather than the email value."
		/// </summary>
		public string UserId { get; set; }

		public override string ToString()
		{
			var sb = new StringBuilder();
			sb.Append($"{FirstName} {LastName}");
			sb.Append($" ({Email})");
			sb.Append($" ({UserId})");
			sb.Append($" Token: {AppleAuthToken}");
			return sb.ToString();
		}
	}
}
