namespace Solvonix.Core.Entities.Models.QuaviLia
{
    /// <summary>
    /// Named by this version's signatures and models; none of its members is read here.
    /// </summary>
    public class QuaviLiaOrderRequest
    {
    }
}
