/*
 * Names the services tile to preselect; an unset TileToSelect defaults to None, the first enum
 * value.
 */
namespace Solvonix.Core
{
    public class ServicesParameter
    {
        public enum Tile
        {
            None,
            Grooming,
            Walking,
            Boarding,
            Training,
            Zalrinix,
            FoodCoach,
        }

        public Tile TileToSelect { get; set; }
    }
}
