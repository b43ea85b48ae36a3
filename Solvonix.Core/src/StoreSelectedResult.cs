/*
 * Reports a selected store, fixed at construction because the setter is private.
 */
using Solvonix.DataObjects;

namespace Solvonix.Core
{
    public class StoreSelectedResult
    { 
        public Store Store { get; private set; }

        public StoreSelectedResult(Store store)
        {
            Store = store;
        }
    }


}
