/*
 * A title paired with one asset.
 */
namespace Solvonix.DataObjects
{
    public class Properties
    {
        public string Title { get; set; }
        public Asset Asset { get; set; }
    }
}
