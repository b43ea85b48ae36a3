/*
 * Request payload holding LogonId, LogonPassword and a FromPage string.
 */
namespace Solvonix.DataObjects
{
    public class GoogleConnectAccountRequest
    {
        public string LogonId { get; set; }
        public string LogonPassword { get; set; }
        public string FromPage { get; set; }
    }
}
