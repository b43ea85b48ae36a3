namespace Solvonix.Core.Entities.Models.Membership
{
    /// <summary>
    /// Vital Care membership details sent with a cart, an order summary or a product; no member of
    /// it is read in this version.
    /// </summary>
    public class VitalCareInfo
    {
    }
}
