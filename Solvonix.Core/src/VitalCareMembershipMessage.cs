using MvvmCross.Plugin.Messenger;

namespace Solvonix.Core
{
    /// <summary>
    /// A request from the membership web page (sent by its platform renderer): what to do and the
    /// text that goes with it (a URL, an e-mail address, a phone number, a card query).
    /// </summary>
    public class VitalCareMembershipMessage : MvxMessage
    {
        public VitalCareMembershipMessage(object sender, VitalCareMembershipAction actionmode, string passedParameter = null) : base(sender)
        {
            Actionmode = actionmode;
            PassedParameter = passedParameter;
        }

        public VitalCareMembershipAction Actionmode { get; }

        public string PassedParameter { get; }
    }
}
