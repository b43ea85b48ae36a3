/*
 * Accepts StoreConfData via Configure and answers whether Apple or Google sign-in is enabled.
 */
using Solvonix.DataObjects.DTO.Solvonix;

namespace Solvonix.Core
{
    public interface IConfigurationService
    {
        void Configure(StoreConfData storeConfData);
        bool IsAppleSignInEnabled();
        bool IsGoogleSignInEnabled();
    }
}
