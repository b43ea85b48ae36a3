/*
 * Reads a feature flag and configures it from a bool named enableXamarinForms.
 */
namespace Solvonix.Core
{
    public interface IXamarinFormsFeatureFlagService
    {
        bool IsFeatureFlagSet();

        void Configure(bool enableXamarinForms);
    }
}
