using Solvonix.DataObjects;

namespace Solvonix.Core
{
    /// <summary>
    /// A curbside pickup status arrived (e.g. from a push); the main screen opens the curbside status
    /// screen with it.
    /// </summary>
    public class ShowCurbsideStatusMessage : BaseMvxMessage<CurbsideStatus>
    {
        public ShowCurbsideStatusMessage(object sender, CurbsideStatus status) : base(sender, status)
        {
        }
    }
}
