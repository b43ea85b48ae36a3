using MvvmCross.Plugin.Messenger;

namespace Solvonix.Core
{
    /// <summary>
    /// A vet was added, changed or removed: the vet lists reload.
    /// </summary>
    public class VetChangedMessage : MvxMessage
    {
        public VetChangedMessage(object sender) : base(sender)
        {
        }
    }
}
