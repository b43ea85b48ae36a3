/*
 * Holds a pet type's id and its display title.
 */
namespace Solvonix.Core
{
    public class PetType
    {
        public string Id { get; set; }

        public string Title { get; set; }
    }
}
