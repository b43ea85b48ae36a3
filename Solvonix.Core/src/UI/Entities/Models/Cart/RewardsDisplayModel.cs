namespace Solvonix.Core.UI.Entities.Models.Cart
{
    /// <summary>
    /// Named by this version's signatures and models; none of its members is read here.
    /// </summary>
    public class RewardsDisplayModel
    {
    }
}
