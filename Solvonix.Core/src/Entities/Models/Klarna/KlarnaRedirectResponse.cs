namespace Solvonix.Core.Entities.Models.Klarna
{
    /// <summary>
    /// Named by this version's signatures and models; none of its members is read here.
    /// </summary>
    public class KlarnaRedirectResponse
    {
    }
}
