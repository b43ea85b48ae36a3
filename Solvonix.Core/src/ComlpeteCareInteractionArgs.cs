/*
 * Two flags telling the receiver whether to refresh the carousel and the subcategories.
 */
namespace Solvonix.Core
{
    public class ComlpeteCareInteractionArgs
    {
        public bool RefreshCarousel  { get; set; }
        public bool RefreshSubCategories { get; set; }
    }
}
