/*
 * Names where a partner login starts; AccountProfile is the only entry.
 */
namespace Solvonix.Core
{
    public enum PartnerLoginSource
    {
        AccountProfile
    }
}
