/*
 * Adapts the shared item cell for saved-for-later products. It hides shipping, subtotal, quantity,
 * personalization and options, and relabels the buttons as move-to-cart and delete. Removal goes
 * to the caller's removeSavedItem callback instead of the base behaviour.
 */
using System;
using System.Threading.Tasks;
using Solvonix.DataObjects;

namespace Solvonix.Core
{
    public class ForLaterItemCellViewModel : BaseItemViewCell
    {
        private readonly Func<InCartProduct, Task> _removeSavedItem;

        public InCartProduct Product { get; private set; }

        public ForLaterItemCellViewModel(InCartProduct item,
            Func<InCartProduct, Task> addSaveCommand,
            Func<InCartProduct, Task> removeSavedItem) : base(item, addSaveCommand)
        {
            Product = item;
            ShippingSelectorVisible = false;
            SubtotalVisible = false;
            QtyPickerVisible = false;
            RemoveButtonVisible = true;
            SaveAddButtonText = "Move to Cart";
            RemoveFromCartButtonText = "Delete";
            DeleteButtonAccessibilityLabel = "Remove from Save for Later";
            _removeSavedItem = removeSavedItem;
            PersonalizationVisible = false;
            ProductOptionsVisible = false;
            IsRx = false;
            IsBopusItem = false;
        }

        protected override async Task Remove()
        {
            // Passes the base class's Model rather than Product. The callback is invoked without a
            // null check, so it must be non-null.
            await _removeSavedItem.Invoke(Model);
        }
    }
}
