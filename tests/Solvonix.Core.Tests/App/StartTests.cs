using System.Threading.Tasks;
using Solvonix.Core.Tests.SAL;
using Xunit;

namespace Solvonix.Core.Tests.App
{
    [Collection(EnvironmentCollection.Name)]
    public class StartTests
    {
        [Fact]
        public async Task FirstStartShowsTheIntroAndLaterStartsTheMainTabs()
        {
            var first = await ShopApp.StartAsync(returningUser: false);
            Assert.NotNull(first.Find<LaunchViewModel>());
            Assert.NotNull(first.Find<IntroStep1ViewModel>());
            Assert.Null(first.Find<MainViewModel>());

            first.Find<IntroStep1ViewModel>().SkipCommand.Execute(null);
            first.RunUntilIdle();
            first.Find<LocationPermissionsViewModel>().DoCancelCommand.Execute(null);
            first.RunUntilIdle();

            var second = ShopApp.Launch();
            Assert.NotNull(second.Find<LaunchViewModel>());
            Assert.NotNull(second.Find<MainViewModel>());
            Assert.NotNull(second.Find<ShopViewModel>());
            Assert.Null(second.Find<IntroStep1ViewModel>());
        }
    }
}
