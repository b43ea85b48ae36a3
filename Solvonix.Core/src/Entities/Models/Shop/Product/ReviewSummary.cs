namespace Solvonix.Core.Entities.Models.Shop.Product
{
    /// <summary>
    /// Named by IProductService.GetReviewsAsync; none of its members is read here.
    /// </summary>
    public class ReviewSummary
    {
    }
}
