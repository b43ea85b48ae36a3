using System.Linq;
using System.Threading.Tasks;
using Acr.UserDialogs;
using Solvonix.Core.Tests.SAL;
using Xunit;

namespace Solvonix.Core.Tests.App
{
    [Collection(EnvironmentCollection.Name)]
    public class ServerRequestTests
    {
        [Fact]
        public async Task ARepeatDeliveryAddOnsNewQuantityIsKeptAndShown()
        {
            var host = await ShopApp.StartAsync();
            PetsTests.SignIn(host);
            var profile = host.Find<ProfileViewModel>();
            profile.ItemSelectedCommand.Execute(profile.ListItems.OfType<IconDetailNavigationCellViewModel>().Single(c => c.Title == "Repeat_Delivery"));
            host.RunUntilIdle();
            var list = host.Find<RepeatDeliveryViewXFViewModel>();
            list.ItemSelectedCommand.Execute(list.ListItems.OfType<RepeatDeliveryItemCellViewModel>().Single());
            host.RunUntilIdle();
            var detail = host.Find<RepeatDeliveryDetailViewXFViewModel>();

            UserDialogs.ActionSheetAnswer = "3";
            try { detail.ListItems.OfType<AddOnProductCellViewModel>().Single().PickQtyCommand.Execute(null); host.RunUntilIdle(); }
            finally { UserDialogs.ActionSheetAnswer = null; }
            Assert.Equal(3, ShopApp.Server.UserByEmail("jane@example.com").Rds.Single().AddOns.Single().Qty);
            Assert.Equal("qty: 3", detail.ListItems.OfType<AddOnProductCellViewModel>().Single().QtyText);
        }
    }
}
