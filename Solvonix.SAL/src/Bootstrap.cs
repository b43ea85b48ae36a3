/*
 * Registers the SAL service clients with the MvvmCross IoC container. Run first calls Startup.Init
 * and then registers each creatable IClient type in this assembly whose name ends with "Client"
 * and does not start with "Static". Each is registered under the interfaces it implements, as a
 * lazy singleton. RunStatic registers the "Static…Client" types and does not apply the IClient
 * filter.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using MvvmCross;
using MvvmCross.IoC;

namespace Solvonix.SAL
{
    public static class Bootstrap
    {
        private const string CLIENT_POSTFIX = "Client";
        private const string STATIC_PREFIX = "Static";

        /// <summary>
        /// This bootstraps the SAL layer.
        /// A bootstrapping process initializes a platform
        /// </summary>
        public static void Run()
        {
            Startup.Init();

            // Auto register the boundary clients
            typeof(SolvonixClient)
                .GetTypeInfo()
                .Assembly
                .CreatableTypes()
                .Inherits<IClient>()
                .NotStartingWith(STATIC_PREFIX)
                .EndingWith(CLIENT_POSTFIX)
                .AsInterfaces()
                .RegisterAsLazySingleton();
        }

        public static void RunStatic()
        {
            typeof(SolvonixClient)
                .GetTypeInfo()
                .Assembly
                .CreatableTypes()
                .StartingWith(STATIC_PREFIX)
                .EndingWith(CLIENT_POSTFIX)
                .AsInterfaces()
                .RegisterAsLazySingleton();
        }

        /// <summary>
        /// Uses an ordinal, case-sensitive comparison, so only names that begin with exactly
        /// "Static" are left out.
        /// </summary>
        private static IEnumerable<Type> NotStartingWith(this IEnumerable<Type> types, string startingWith)
        {
            return types.Where(x => !x.Name.StartsWith(startingWith, StringComparison.Ordinal));
        }
    }
}
