/*
 * Turns a platform busy indicator on or off.
 */
namespace Solvonix.Core
{
    public interface IXFPlatformActivityIndicatorService
    {
        void SetIsBusy(bool bState);
    }
}
