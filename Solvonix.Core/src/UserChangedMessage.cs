using Solvonix.DataObjects;

namespace Solvonix.Core
{
    /// <summary>
    /// The signed-in user's account changed; carries the new user when the sender has it, null when
    /// receivers must reload it.
    /// </summary>
    public class UserChangedMessage : BaseMvxMessage<User>
    {
        public UserChangedMessage(object sender, User user = null) : base(sender, user)
        {
        }
    }
}
