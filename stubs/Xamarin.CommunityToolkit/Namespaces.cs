// Stand-in for Xamarin.CommunityToolkit (and .Markup): namespaces of the package that the project's files import
// without using a member of them; an internal marker keeps each namespace present.
namespace Xamarin.CommunityToolkit.Extensions { internal static class Marker { } }
namespace Xamarin.CommunityToolkit.UI.Views.Options { internal static class Marker { } }
namespace Xamarin.CommunityToolkit.Effects.Core.Types { internal static class Marker { } }
namespace Xamarin.CommunityToolkit.Markup { internal static class Marker { } }
