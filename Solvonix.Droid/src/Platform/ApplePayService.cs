#if !DEBUG_MOCK
using Solvonix.Core.Entities.Interfaces.Services;

namespace Solvonix.Droid.Platform
{
    public class ApplePayService : IApplePayService
    {
    }
}
#endif
