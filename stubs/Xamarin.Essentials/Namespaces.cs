// Stand-in for Xamarin.Essentials.Interfaces (not served): a file imports its namespace without using a member of it;
// an internal marker keeps the namespace present.
namespace Xamarin.Essentials.Implementation { internal static class Marker { } }
