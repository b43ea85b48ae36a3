using System.Threading.Tasks;
using Solvonix.Core.Tests.SAL;
using Xunit;

namespace Solvonix.Core.Tests.App
{
    [Collection(EnvironmentCollection.Name)]
    public class StartTests
    {
        [Fact]
        public async Task FirstStartShowsTheIntroAndANewProcessStartsOnTheSignedInUsersTab()
        {
            var first = await ShopApp.StartAsync(returningUser: false);
            Assert.NotNull(first.Find<LaunchViewModel>());
            Assert.NotNull(first.Find<IntroStep1ViewModel>());
            Assert.Null(first.Find<MainViewModel>());

            first.Find<IntroStep1ViewModel>().SkipCommand.Execute(null);
            first.RunUntilIdle();
            first.Find<LocationPermissionsViewModel>().DoCancelCommand.Execute(null);
            first.RunUntilIdle();
            first.Find<PushNotificationsPermissionsViewModel>()?.NotNowCommand.Execute(null);
            first.RunUntilIdle();
            first.SignInFromAccount("jane@example.com", "Password1!");

            // A new process of host/ over the same data folder: past the intro, jane still signed in (her CompleteCare tab;
            // signed out it would be the Shop tab).
            var second = ShopApp.LaunchProcess();
            Assert.Contains("shown: MainViewModel", second);
            Assert.Contains("shown: CompleteCareViewModel", second);
            Assert.DoesNotContain("IntroStep1ViewModel", second);
        }
    }
}
