/*
 * Contract for turning an environment name into a complete API configuration.
 */
namespace Solvonix.SAL
{
    public abstract class BaseEnvironmentFactory
    {
        public abstract IApiConfiguration CreateConfiguration(string environment);
    }
}
