/*
 * Pairs a Text string with an Asset object.
 */
namespace Solvonix.DataObjects
{
    public class OptionsArray
    {
        public string Text { get; set; }
        public Asset Asset { get; set; }
    }
}
