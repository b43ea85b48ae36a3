// Stand-in for Xamarin.CommunityToolkit.Helpers (not served): the platform start of the toolkit, with nothing to start here.
namespace Xamarin.CommunityToolkit.Helpers
{
    public static class XCT
    {
        public static void Init() { }
    }
}
