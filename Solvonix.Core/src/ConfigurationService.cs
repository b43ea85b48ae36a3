/*
 * Holds the Apple and Google sign-in switches taken from store configuration data. Both read false
 * until Configure is called.
 */
using System;
using Solvonix.DataObjects.DTO.Solvonix;

namespace Solvonix.Core
{
    public class ConfigurationService : IConfigurationService
    {
        bool _appleSignInEnabled;
        bool _googleSignInEnabled;

        public bool IsAppleSignInEnabled()
        {
            return _appleSignInEnabled;
        }

        public bool IsGoogleSignInEnabled()
        {
            return _googleSignInEnabled;
        }

        /// <summary>
        /// Each flag is true only when its value is exactly "ON", using ordinal, case-sensitive
        /// comparison. Null data, a null value or any other text gives false.
        /// </summary>
        public void Configure(StoreConfData storeConfData)
        {
            _appleSignInEnabled = "ON".Equals(storeConfData?.AppleEnabled);
            _googleSignInEnabled = "ON".Equals(storeConfData?.GoogleEnabled);
        }
    }
}
