using System.Collections.Generic;
using System.Threading.Tasks;
using Solvonix.DataObjects;
using Xunit;

namespace Solvonix.Core.Tests.Core
{
    public class HomeRulesTests
    {
        static CompleteCareSubCategory Food(bool alert, bool background) => new CompleteCareSubCategory
        {
            Id = "Cat-food", Name = "Food", HasAlert = alert, ThumbnailHasBackground = background,
            CompleteCareItems = new List<CompleteCareItem>
            {
                new CompleteCareItem { SortOrder = 1, Date = "01/05/2025" },
                new CompleteCareItem { SortOrder = 0, Date = "03/20/2025" },
            }
        };

        [Fact]
        public async Task AnAlertIsDismissedForTheLatestPurchaseTheHeaderShows()
        {
            CoreTestHost.EnsureMessenger();
            (string Id, string Date) dismissed = default;
            var header = new CompleteCareSubcategoryHeaderCellViewModel(Food(true, false), (id, date) => dismissed = (id, date));
            Assert.True(header.DismissVisible);

            await header.DismissCommand.ExecuteAsync(null);
            Assert.Equal(("Cat-food", "03/20/2025"), dismissed);
            // The dismiss button shows only while the subcategory has an alert.
            Assert.False(new CompleteCareSubcategoryHeaderCellViewModel(Food(false, true), (id, date) => { }).DismissVisible);
        }

        [Fact]
        public void ASubcategoryWithAnAlertShowsTheAlertBeforeItsBackground()
        {
            CoreTestHost.EnsureMessenger();
            // An alert wins over a background; without either, the cell is inactive.
            Assert.Equal(SubCategoryCellStatus.Alert, new CompleteCareSubCategoryCellViewModel(Food(true, true)).CellStatus);
            Assert.Equal(SubCategoryCellStatus.Active, new CompleteCareSubCategoryCellViewModel(Food(false, true)).CellStatus);
            Assert.Equal(SubCategoryCellStatus.Inactive, new CompleteCareSubCategoryCellViewModel(Food(false, false)).CellStatus);
        }
    }
}
