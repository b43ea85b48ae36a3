/*
 * Carries the new and previous values raised with SelectionChanged; only this assembly can
 * construct it, and OldCategory defaults to null.
 */
namespace Solvonix.Core.UI.Pages.MainTabs.Home.Controls.Pets
{
    public class HomePetsCategoryViewSelectionChangedEventArgs
    {
        public object OldCategory { get; private set; }

        public object NewCategory { get; private set; }

        internal HomePetsCategoryViewSelectionChangedEventArgs(object newCategory, object oldCategory = null)
        {
            NewCategory = newCategory;
            OldCategory = oldCategory;
        }
    }
}
