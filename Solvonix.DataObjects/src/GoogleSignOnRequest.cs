/*
 * Sign-on request payload; IsFromiOS and MergeCart are strings rather than booleans.
 */
namespace Solvonix.DataObjects
{
    public class GoogleSignOnRequest
    {
        public string GAuthToken { get; set; }
        public string LogonId { get; set; }
        public string IsFromiOS { get; set; }
        public string MergeCart { get; set; }
    }
}
