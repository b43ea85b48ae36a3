using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Builder;
using MvvmCross.Base;
using Solvonix.Host;
using Solvonix.StubServer;

namespace Solvonix.Core.Tests.App
{
    /// <summary>
    /// Starts the shop API stand-in with fresh data, then the app as host/ starts it, with a fresh data folder. The
    /// app reads the server's address once per process, so every start reuses the first port.
    /// </summary>
    public static class ShopApp
    {
        private static WebApplication _server;
        private static string _url = "http://127.0.0.1:0";

        /// <summary>What the server holds, to check what the app changed.</summary>
        public static Db Server => ShopServer.State(_server);

        public static async Task<AndroidHost> StartAsync(bool returningUser = true)
        {
            if (_server != null)
                await _server.StopAsync();
            (_server, _url) = await ShopServer.StartAsync(_url);
            Environment.SetEnvironmentVariable("SOLVONIX_API_URL", _url);
            Environment.SetEnvironmentVariable("SOLVONIX_DATA_DIR", Directory.CreateTempSubdirectory("solvonix").FullName);
            NewInstall();

            var host = Launch();
            if (returningUser)
            {
                // The first run as a user goes through it: skip the intro, answer the two permission prompts.
                host.RunUntil(() => host.Find<IntroStep1ViewModel>() != null);
                host.Find<IntroStep1ViewModel>().SkipCommand.Execute(null);
                host.RunUntilIdle();
                host.Find<LocationPermissionsViewModel>()?.DoCancelCommand.Execute(null);
                host.RunUntilIdle();
                host.Find<PushNotificationsPermissionsViewModel>()?.NotNowCommand.Execute(null);
                host.RunUntilIdle();
            }
            return host;
        }

        /// <summary>
        /// What a fresh install (a new process) starts from, for the state the app keeps per process: the settings,
        /// which bind to their cache once (as Settings' static constructor does).
        /// </summary>
        static void NewInstall()
        {
            var settings = typeof(Settings);
            const BindingFlags Static = BindingFlags.Static | BindingFlags.NonPublic;
            settings.GetField("_cachedSettingsService", Static).SetValue(null, new CachedSettingsService());
            settings.GetMethod("Migrate", Static).Invoke(null, null);
        }

        /// <summary>Starts the app again over the same data, as a user opening it another time.</summary>
        public static AndroidHost Launch()
        {
            MvxSingleton.ClearAllSingletons();
            var host = new AndroidHost(_ => { });
            host.Start();
            host.RunUntil(() => host.Shown.Any(vm => !(vm is LaunchViewModel)));
            return host;
        }

        /// <summary>
        /// Starts the app again as a user does, in a new process of host/ (`dotnet run --project host`) over the same data
        /// and server; gives the lines it printed.
        /// </summary>
        public static string LaunchProcess()
        {
            var project = Path.GetFullPath(Path.Combine(AppContext.BaseDirectory, "../../../../../host"));
            using var run = Process.Start(new ProcessStartInfo("dotnet", $"run --no-build --project {project}") { RedirectStandardOutput = true });
            var printed = run.StandardOutput.ReadToEnd();
            run.WaitForExit();
            return printed;
        }

        /// <summary>
        /// Runs the app until <paramref name="done"/> holds (it may be waiting on the server or a timer, which the host
        /// does not see), then until idle; a minute at most.
        /// </summary>
        public static void RunUntil(this AndroidHost host, Func<bool> done)
        {
            var limit = DateTime.UtcNow.AddMinutes(1);
            while (!done() && DateTime.UtcNow < limit)
                host.RunUntilIdle(TimeSpan.FromMilliseconds(200));
            host.RunUntilIdle();
        }

        /// <summary>Signs in from the account tab, as a user does, until the tab shows the user's profile.</summary>
        public static void SignInFromAccount(this AndroidHost host, string email, string password)
        {
            host.Find<MainViewModel>().ShowAccountCommand.Execute(true);
            host.RunUntil(() => host.Find<ProfileViewModel>()?.ListItems != null);
            host.Find<ProfileViewModel>().ListItems.OfType<GuestProfileCellViewModel>().Single().SignInCommand.Execute(null);
            host.RunUntil(() => host.Find<LoginViewModel>() != null);
            var login = host.Find<LoginViewModel>();
            (login.EmailEntry.Value, login.PasswordEntry.Value) = (email, password);
            login.LoginCommand.Execute(null);
            host.RunUntil(() => host.Find<ProfileViewModel>().ListItems.OfType<ProfileSummaryCellViewModel>().Any());
        }
    }
}
