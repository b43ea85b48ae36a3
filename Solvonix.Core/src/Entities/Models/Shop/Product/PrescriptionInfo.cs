namespace Solvonix.Core.Entities.Models.Shop.Product
{
    /// <summary>
    /// Named by this version's signatures and models; none of its members is read here.
    /// </summary>
    public class PrescriptionInfo
    {
    }
}
