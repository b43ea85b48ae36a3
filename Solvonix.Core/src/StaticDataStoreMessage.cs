using Solvonix.DataObjects;

namespace Solvonix.Core
{
    /// <summary>
    /// A store event message whose payload type is StaticData.
    /// </summary>
    public class StaticDataStoreMessage : StoreEventMessage<StaticData>
    {
        public StaticDataStoreMessage(object sender) : base(sender)
        {
        }
    }
}
