using System.Collections.Generic;
using System.Globalization;
using Solvonix.Core.UI.Pages.MainTabs.Shop.FreshPet.Triggers;
using Solvonix.DataObjects;
using Xamarin.Forms;
using Xunit;

namespace Solvonix.Core.Tests.Core
{
    public class ShopRulesTests
    {
        [Fact]
        public void AProductShowsItsSalePriceBesideTheListPriceAndNoSavingsWhenOutOfStock()
        {
            CoreTestHost.EnsureMessenger();
            var product = new Product { StockStatus = StockStatusEnum.IN_STOCK, PriceSummary = new Price { PriceMSRP = 39.99m, PriceLow = 34.99m, SalePriceText = "Sale $34.99" } };
            var cell = new ProductInfoCellViewModel(product, null);
            Assert.Equal(("$34.99", true, "$39.99", "Sale $34.99"), (cell.ActualPrice, cell.ShowMsrpText, cell.MsrpPrice, cell.SavingsText));

            product.StockStatus = StockStatusEnum.OUT_OF_STOCK;
            Assert.Null(new ProductInfoCellViewModel(product, null).SavingsText);
            product.StockStatus = StockStatusEnum.IN_STORE_ONLY;
            Assert.False(new ProductInfoCellViewModel(product, null).HasPrice);
        }

        [Fact]
        public void ARatingJustUnderFiveStarsShowsFourAndAHalf()
        {
            CoreTestHost.EnsureMessenger();
            var cell = new ProductRatingCellViewModel(new StarRecommendedRating { StarRating = 4.8, NumberOfRatings = 12 }, new ProductDetailSetup { Id = "1001" });
            Assert.Equal("4.5", cell.ProductRating);
            Assert.StartsWith("12 ", cell.NumberOfReviews);
            Assert.Equal("5", new ProductRatingCellViewModel(new StarRecommendedRating { StarRating = 5 }, null).ProductRating);
        }

        [Fact]
        public void ViewedListingsAreTheSameOnlyForTheSameProductFamily()
        {
            ViewedProductListing Viewed(string family) => new ViewedProductListing { ProductFamilyId = family };
            Assert.False(Viewed("1001").Equals(Viewed("10011")));
            Assert.Single(new HashSet<ViewedProductListing> { Viewed("1001"), Viewed("1001") });
        }

        [Fact]
        public void ReviewPagesFollowOnFromTheOffsetUntilAllAreLoaded()
        {
            var paging = new PagingModel(10);
            Assert.True(paging.UpdateOffsetModel(25, 10, 0));
            Assert.True(paging.UpdateOffsetModel(25, 10, paging.NextOffset));
            Assert.Equal(20, paging.NextOffset);
            Assert.False(paging.UpdateOffsetModel(25, 5, paging.NextOffset));
        }

        [Fact]
        public void AFractionalFreshPetWeightTypedWithADecimalCommaKeepsItsFraction()
        {
            var weight = new Entry();
            var trigger = new EventTrigger { Event = nameof(Entry.TextChanged) };
            trigger.Actions.Add(new FreshPetWeightValidationTriggerAction());
            weight.Triggers.Add(trigger);

            var culture = CultureInfo.CurrentCulture;
            CultureInfo.CurrentCulture = new CultureInfo("de-DE");
            try
            {
                weight.Text = "12,5";
            }
            finally
            {
                CultureInfo.CurrentCulture = culture;
            }
            Assert.Equal("12.5", weight.Text);
        }
    }
}
