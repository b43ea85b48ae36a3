/*
 * Registers the Android implementation of each platform service interface with a DryIoc
 * registrator and returns that same registrator so the caller can keep adding registrations.
 */
using DryIoc;
using Solvonix.Core.Entities.Interfaces.Http;
using Solvonix.Core.Entities.Interfaces.Platform;
using Solvonix.Core.Entities.Interfaces.Services;
using Solvonix.Core.Entities.Interfaces.Services.Auth;
using Solvonix.Droid.Platform;
using Solvonix.Droid.Platform.Auth;

namespace Solvonix.Droid.Initialization
{
    class PlatformInitializer : IPlatformInitializer
    {
        public IRegistrator InitializePlatform(IRegistrator r)
        {
            // Each Register call passes no reuse argument, so DryIoc applies the container's
            // default reuse (transient unless the container rules set another). A resolve then
            // creates a new instance each time.
            r.Register<IPlatformService, PlatformService>();
            r.Register<INativeRestClientHandler, NativeRestClientHandler>();
            r.Register<IGoogleSignInService, GoogleSignInService>();
            r.Register<IAppleSignInService, AppleSignInService>();
            r.Register<IQuaviLiaService, QuaviLiaService>();
            r.Register<IAirshipMessageService , AirshipMessageService>();
            r.Register<IMediaManipulationService, MediaManipulationService>();
            r.Register<IReCaptchaService, ReCaptchaService>();
            r.Register<IApplePayService, ApplePayService>();
            r.Register<IPayPalService, PayPalService>();
            r.Register<IAuth0Service, Auth0Service>();
            r.Register<IAdobeAnalyticsService, AdobeAnalyticsService>();

            // All registrations were made on r itself, so returning it just allows chaining.
            return r;
        }
    }
}
