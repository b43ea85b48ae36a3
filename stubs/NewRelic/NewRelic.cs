// Stand-in for NewRelic.Xamarin.Plugin (not served): the compiled files import its namespaces but call none of its
// members (the agent is started only from the Forms App.xaml.cs, which stays out); an internal marker keeps each present.
namespace NewRelic.Analytics { internal static class Marker { } }
namespace NewRelic.Xamarin.Plugin { internal static class Marker { } }
