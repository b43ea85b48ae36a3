using Solvonix.DataObjects;

namespace Solvonix.Core
{
    /// <summary>
    /// Store event message for User; the sender goes straight to the base constructor.
    /// </summary>
    public class UserStoreMessage : StoreEventMessage<User>
    {
        public UserStoreMessage(object sender) : base(sender)
        {
        }
    }
}
