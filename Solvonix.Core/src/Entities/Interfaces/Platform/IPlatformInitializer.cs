/*
 * Lets each platform add its registrations to a DryIoc registrator and then return that
 * registrator.
 */
using DryIoc;

namespace Solvonix.Core.Entities.Interfaces.Platform
{
    public interface IPlatformInitializer
    {
        IRegistrator InitializePlatform(IRegistrator r);
    }
}
