/*
 * One event name and four property names as literal strings; casing and punctuation, as in
 * "Opt-in", are part of each value.
 */
namespace Solvonix.Core.Entities.Constants
{
    public class BranchAnalyticsConstant
    {
        public const string AttEvent = "ATT";
        public const string EmailProperty = "Email";
        public const string PalsRewardProperty = "Pals";
        public const string OptInProperty = "Opt-in";
        public const string DeviceAdvertisingIdentifier = "idfa";
    }
}
