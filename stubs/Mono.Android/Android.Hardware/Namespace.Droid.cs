// Stand-in for Mono.Android (Android.Hardware, not served here): the project imports the namespace without using a
// member of it; an internal marker keeps the namespace present.
namespace Android.Hardware { internal static class Marker { } }
