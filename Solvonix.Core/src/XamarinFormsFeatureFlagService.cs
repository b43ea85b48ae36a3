/*
 * Stores the Xamarin.Forms flag given to Configure, but forces it on for Android devices.
 * IsFeatureFlagSet returns false until Configure has run.
 */
using Solvonix.SAL;
using Xamarin.Essentials;

namespace Solvonix.Core
{
    public class XamarinFormsFeatureFlagService : IXamarinFormsFeatureFlagService
    {
        bool _xamarinFormsFeatureFlagEnabled;


        public void Configure(bool enableXamarinForms)
        {
            if (Xamarin.Essentials.DeviceInfo.Platform == DevicePlatform.Android)
                enableXamarinForms = true;

            _xamarinFormsFeatureFlagEnabled = enableXamarinForms;
        }

        public bool IsFeatureFlagSet()
        {
            return _xamarinFormsFeatureFlagEnabled;
        }
    }
}
