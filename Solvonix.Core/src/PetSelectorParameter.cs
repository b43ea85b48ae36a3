/*
 * Holds whether to navigate to a pet and whether the context is complete care.
 */
namespace Solvonix.Core
{
    public class PetSelectorParameter
    {
        public bool NavigateToPet { get; set; }

        public bool IsCompleteCare { get; set; }
    }
}
