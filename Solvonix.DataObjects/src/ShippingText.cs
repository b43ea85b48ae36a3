/*
 * Wraps a single shipping message string so it can travel as an object.
 */
namespace Solvonix.DataObjects
{
    public class ShippingText
    {
        public string Text { get; set; }
    }
}
