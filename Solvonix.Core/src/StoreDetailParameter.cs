/*
 * Passes a store and whether the change-store option is visible.
 */
using Solvonix.DataObjects;

namespace Solvonix.Core
{
    public class StoreDetailParameter
    {
        public Store Store { get; set; }
        public bool ChangeStoreVisible { get; set; }
    }
}
