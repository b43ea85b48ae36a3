using System;
using System.Linq;
using DryIoc;
using Solvonix.Core.Entities.Interfaces.Platform;
using Solvonix.Core.UI.Entities.Interfaces;
using Solvonix.Core.UI.Entities.Interfaces.Navigation;
using Solvonix.Core.UI.Entities.PageModels;

namespace Solvonix.Core.Initializers
{
    /// <summary>
    /// Start of the Forms version: builds its DryIoc container (services and page models, one
    /// instance each, then the platform's services) and registers each page with
    /// NavigationHelper for the model it shows.
    /// </summary>
    public static class CoreInitializer
    {
        public static IContainer Container { get; private set; }

        public static void Initialize(IPlatformInitializer platformInitializer)
        {
            var container = new Container();
            var types = typeof(CoreInitializer).Assembly.GetTypes()
                .Where(t => t.IsClass && !t.IsAbstract && !t.IsGenericTypeDefinition && t.Namespace != null)
                .ToList();

            // Only classes under an Implementations namespace that implement at least one
            // interface from an Interfaces namespace are registered.
            foreach (var service in types.Where(t => IsIn(t, "Solvonix.Core.Entities.Implementations", "Solvonix.Core.UI.Entities.Implementations")))
            {
                var interfaces = service.GetInterfaces()
                    .Where(i => IsIn(i, "Solvonix.Core.Entities.Interfaces", "Solvonix.Core.UI.Entities.Interfaces"))
                    .ToList();
                if (interfaces.Count == 0)
                    continue;
                // One instance per class; each interface resolves through the class, so all its
                // interfaces share that instance.
                container.Register(service, service, Reuse.Singleton);
                foreach (var serviceInterface in interfaces)
                    container.RegisterDelegate(serviceInterface, r => r.Resolve(service));
            }

            foreach (var model in types.Where(t => typeof(NavigatingViewModel).IsAssignableFrom(t)))
                container.Register(model, model, Reuse.Singleton);

            // Platform services are added after the core ones and before anything is resolved.
            platformInitializer?.InitializePlatform(container);
            Container = container;

            // INavigationHelper must be registered by this point, by a core service or by the
            // platform.
            var navigationHelper = container.Resolve<INavigationHelper>();
            // GetMethod by name alone requires Register to have exactly one overload.
            var register = typeof(INavigationHelper).GetMethod(nameof(INavigationHelper.Register));
            foreach (var page in types)
            {
                var view = page.GetInterfaces().FirstOrDefault(i => i.IsGenericType && i.GetGenericTypeDefinition() == typeof(IBaseAppView<>));
                if (view != null)
                    register.MakeGenericMethod(view.GetGenericArguments()[0], page).Invoke(navigationHelper, null);
            }
        }

        private static bool IsIn(Type type, params string[] namespaces)
        {
            // Matches the namespace or any namespace below it;
            // "Solvonix.Core.Entities.Implementations.Pets" matches,
            // "Solvonix.Core.Entities.ImplementationsX" does not.
            return namespaces.Any(n => type.Namespace == n || type.Namespace.StartsWith(n + ".", StringComparison.Ordinal));
        }
    }
}
