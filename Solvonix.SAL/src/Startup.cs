/*
 * Builds the app's dependency-injection container and publishes it through the static
 * ServiceProvider property. Init creates a generic host whose content root is the device's app
 * data directory, registers services, builds the host and keeps only its provider. The host is
 * never started. ServiceProvider is null until Init, or some other code, assigns it, so Init must
 * run before anything resolves services.
 */
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;
using System;
using Xamarin.Essentials;

namespace Solvonix.SAL
{
    public static class Startup
    {
        public static IServiceProvider ServiceProvider { get; set; }

        public static void Init()
        {
            var startup = new HostBuilder()
                            .ConfigureServices((c, x) => ConfigureServices(c, x))
                            .UseContentRoot(FileSystem.AppDataDirectory)
                            .Build();

            ServiceProvider = startup.Services;
        }

        static void ConfigureServices(HostBuilderContext ctx, IServiceCollection services)
        {
            // Clients created under the name "SolvonixClient" send these JSON and gzip Accept
            // headers with every request.
            services.AddHttpClient("SolvonixClient",
                c => {
                    c.DefaultRequestHeaders.Accept.Add(new System.Net.Http.Headers.MediaTypeWithQualityHeaderValue ("application/json"));
                    c.DefaultRequestHeaders.AcceptEncoding.Add(new System.Net.Http.Headers.StringWithQualityHeaderValue ("gzip"));})
                    .ConfigurePrimaryHttpMessageHandler(() => new SolvonixHandler());
        }
    }
}
