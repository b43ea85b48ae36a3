/*
 * Sign-in request carrying the logon id, the token and MergeCart as strings.
 */
using System;

namespace Solvonix.Core.Entities.Models.Auth.Apple
{
    public class AppleSignInRequest
    {
        public string LogonId { get; set; }
        public string Token { get; set; }
        public String MergeCart { get; set; }
    }
}
