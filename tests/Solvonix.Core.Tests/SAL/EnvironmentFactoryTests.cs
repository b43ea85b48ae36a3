using System;
using Solvonix.SAL;
using Xunit;

namespace Solvonix.Core.Tests.SAL
{
    /// <summary>
    /// This test changes a process-wide variable, so it joins the collection that never runs in
    /// parallel.
    /// </summary>
    [Collection(EnvironmentCollection.Name)]
    public class EnvironmentFactoryTests
    {
        [Fact]
        public void SettingPointsApiAndTokenAtTheServer()
        {
            // Saved so that the finally block restores it even when an assert fails.
            var before = Environment.GetEnvironmentVariable(EnvironmentFactory.ApiUrlVariable);
            try
            {
                Environment.SetEnvironmentVariable(EnvironmentFactory.ApiUrlVariable, "http://127.0.0.1:5999/");
                var configuration = new EnvironmentFactory().CreateConfiguration("PRD");
                var config = configuration.APIConfiguration;

                // The trailing slash is dropped, and the token endpoint is built by appending
                // "/token" to it.
                Assert.Equal("http://127.0.0.1:5999", config.Url);
                Assert.Equal("http://127.0.0.1:5999/token", config.AuthCredentials.OAuthUrl);
                Assert.NotEmpty(config.AuthCredentials.OAuthHeaders);
                Assert.StartsWith("http://127.0.0.1:5999/", configuration.GoogleApiUrl.Url);
                Assert.StartsWith("http://127.0.0.1:5999/", configuration.UserGeneratedContentUrl.Url);

                // With the variable cleared, the named environment's own server is used again.
                Environment.SetEnvironmentVariable(EnvironmentFactory.ApiUrlVariable, null);
                Assert.StartsWith("https://prd.", new EnvironmentFactory().CreateConfiguration("PRD").APIConfiguration.Url);
            }
            finally
            {
                Environment.SetEnvironmentVariable(EnvironmentFactory.ApiUrlVariable, before);
            }
        }

        [Fact]
        public void UnknownEnvironmentIsRefused()
        {
            // An unknown environment name throws rather than falling back to a default.
            Assert.Throws<ArgumentOutOfRangeException>(() => new EnvironmentFactory().CreateConfiguration("QA9"));
        }
    }

    /// <summary>
    /// Tests that read or set the process environment run one at a time.
    /// </summary>
    [CollectionDefinition(Name, DisableParallelization = true)]
    public class EnvironmentCollection
    {
        /// <summary>
        /// Shared by the definition and every [Collection] attribute, which must match it exactly.
        /// </summary>
        public const string Name = "Process environment";
    }
}
