/*
 * One tip choice: display label, decimal amount and whether it starts selected.
 */
namespace Solvonix.DataObjects
{
    public class TipOption
    {
        public string Label { get; set; }
        public decimal Value { get; set; }
        public bool SelectByDefault { get; set; }
    }
}
