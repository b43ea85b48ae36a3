/*
 * Supplies the Android type registered for IAppleSignInService; its body declares no members of
 * its own.
 */
using Solvonix.Core.Entities.Interfaces.Data;
using Solvonix.Core.Entities.Interfaces.Http;
using Solvonix.Core.Entities.Interfaces.Platform;
using Solvonix.Core.Entities.Interfaces.Services;
using Solvonix.Core.Entities.Interfaces.Services.Auth;
using Solvonix.Core.Entities.Models.Auth.Apple;
using Solvonix.Core.Entities.Models.Http;
using Solvonix.Core.Entities.Models.Services.Dependency;

namespace Solvonix.Droid.Platform.Auth
{
    public class AppleSignInService : IAppleSignInService
    {
    }
}
