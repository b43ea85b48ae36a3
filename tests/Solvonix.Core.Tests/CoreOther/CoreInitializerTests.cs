using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using DryIoc;
using Solvonix.Core.Entities.Implementations.Services;
using Solvonix.Core.Entities.Interfaces.Platform;
using Solvonix.Core.Entities.Interfaces.Services;
using Solvonix.Core.Initializers;
using Solvonix.Core.UI.Entities.Implementations.Navigation;
using Solvonix.Core.UI.Entities.Interfaces.Navigation;
using Xunit;

namespace Solvonix.Core.Tests.CoreOther
{
    using IAnalyticsService = Solvonix.Core.Entities.Interfaces.Services.IAnalyticsService;

    public class CoreInitializerTests
    {
        [Fact]
        public void Services_are_single_instances_shared_by_their_interfaces_and_the_platform_adds_its_own()
        {
            CoreInitializer.Initialize(new PlatformInitializer());
            var container = CoreInitializer.Container;

            var analytics = container.Resolve<IAnalyticsService>();
            Assert.IsType<AppCenterService>(analytics);
            Assert.Same(analytics, container.Resolve<AppCenterService>());
            var navigationHelper = container.Resolve<INavigationHelper>();
            Assert.IsType<NavigationHelper>(navigationHelper);
            Assert.Same(navigationHelper, container.Resolve<INavigationHelper>());
            Assert.IsType<MediaManipulationService>(container.Resolve<IMediaManipulationService>());
        }

        [Fact]
        public async Task Analytics_started_over_a_stored_disabled_state_logs_again()
        {
            await new AppCenterService().StartAnalyticsServiceAsync("app-secret");
            await new AppCenterService().StopAnalyticsServiceAsync();

            // The next start of the app finds both modules stored as disabled.
            var analytics = new AppCenterService();
            await analytics.StartAnalyticsServiceAsync("app-secret");
            Assert.Equal((true, true), (analytics.IsAnalyticsEnabled, analytics.IsCrashReportingEnabled));
        }

        [Fact]
        public async Task The_same_properties_can_be_logged_twice_and_stay_the_callers()
        {
            var analytics = new AppCenterService();
            await analytics.StartAnalyticsServiceAsync("app-secret");
            var properties = new Dictionary<string, string> { { "Screen", "Cart" } };

            analytics.LogEvent("Cart Viewed", properties);
            analytics.LogEvent("Cart Viewed", properties);
            analytics.LogException(new InvalidOperationException(), properties);
            Assert.Equal(new[] { "Screen" }, properties.Keys);
        }

        private class PlatformInitializer : IPlatformInitializer
        {
            public IRegistrator InitializePlatform(IRegistrator r)
            {
                r.Register<IMediaManipulationService, MediaManipulationService>();
                return r;
            }
        }

        private class MediaManipulationService : IMediaManipulationService
        {
            public Task<byte[]> RotateAndResizeImageAsync(Stream stream, string imgFilePath, float scaleFactor = 0.2f, int quality = 100) => throw new NotSupportedException();
            public Task<byte[]> GetRotatedStreamAsync(Stream stream, string imgFilePath) => throw new NotSupportedException();
            public Task<byte[]> ResizeImageAsync(byte[] sourceImageData, float scaleFactor = 0.2f, int quality = 100) => throw new NotSupportedException();
        }
    }
}
