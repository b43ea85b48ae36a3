namespace Solvonix.Core.UI.Entities.Models.Pets.FreshPet
{
    /// <summary>
    /// Named by this version's signatures and models; none of its members is read here.
    /// </summary>
    public class RecommendedRecipeResponse
    {
    }
}
