namespace Solvonix.Core
{
    /// <summary>
    /// A punch was redeemed or questioned: the punch card must reload.
    /// </summary>
    public class SpaClubPunchNeedsRefreshMessage : BaseMvxMessage<NullParam>
    {
        public SpaClubPunchNeedsRefreshMessage(object sender, NullParam nullParam) : base(sender, nullParam)
        {
        }
    }
}
