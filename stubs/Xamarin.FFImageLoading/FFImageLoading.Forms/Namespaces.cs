// Stand-in for Xamarin.FFImageLoading: namespaces of the package that the project's files import without using a
// member of them; an internal marker keeps each namespace present.
namespace FFImageLoading.Config { internal static class Marker { } }
namespace FFImageLoading.Helpers { internal static class Marker { } }
