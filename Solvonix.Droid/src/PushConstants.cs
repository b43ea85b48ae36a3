/*
 * Two string constants naming push-related keys under a shared reverse-domain prefix.
 */
namespace Solvonix.Droid
{
    public class PushConstants
    {
        public const string PushExtrasKey = "com.solvonix.mobile.push-extras";
        public const string PushMessagingKey = "com.solvonix.mobile.push-messaging";
    }
}
