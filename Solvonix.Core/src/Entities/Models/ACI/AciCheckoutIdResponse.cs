/*
 * Holds the single Id value returned for a checkout request.
 */
namespace Solvonix.Core.Entities.Models.ACI
{
    public class AciCheckoutIdResponse
    {
        public string Id { get; set; }
    }
}
