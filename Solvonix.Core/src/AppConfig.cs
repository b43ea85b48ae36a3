/*
 * Builds the static environment configuration in the static constructor and again on each
 * Invalidate call. ApplyConfigurations marks the build as Release, writes "PRD" as the debug
 * environment setting, reads that setting back, and asks EnvironmentFactory for the matching
 * configuration. If the factory throws ArgumentOutOfRangeException, it alerts the user, stores
 * "FT1" and builds that configuration instead.
 */
using Solvonix.DataObjects;
using Solvonix.SAL;
using System;
using Acr.UserDialogs;
using Solvonix.Core;

namespace Solvonix.Core
{
public static class AppConfig
{
    public static IApiConfiguration Environment { get; private set; }
    public static bool ShouldTrackRemoteException { get { return true; } }

    static AppConfig()
    {
        ApplyConfigurations();
    }

    public static void Invalidate()
    {
        ApplyConfigurations();
    }

    static void ApplyConfigurations()
    {
        SetBuildConfigurationSetting();

        Settings.DebugEnvironment = "PRD";

        string debugEnvironment = Settings.DebugEnvironment;

        var environmentFactory = new EnvironmentFactory();

        try
        {
            Environment = environmentFactory.CreateConfiguration(debugEnvironment);
        }
        catch (ArgumentOutOfRangeException ex)
        {
            UserDialogs.Instance.Alert(String.Format("Environment {0} could not be initialized. Reverting to {1}", ex, "FT1"));
            Settings.DebugEnvironment = "FT1";
            // Other exception types from the factory are not caught here and leave the static
            // constructor or Invalidate.
            Environment = environmentFactory.CreateConfiguration("FT1");
        }
    }

    private static void SetBuildConfigurationSetting()
    {
        Settings.BuildConfiguration = BuildConfiguration.Release;
    }
}
}
