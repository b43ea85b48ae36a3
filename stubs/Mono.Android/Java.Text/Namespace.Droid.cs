// Stand-in for Mono.Android (Java.Text, not served here): the project imports the namespace without using a member of
// it; an internal marker keeps the namespace present.
namespace Java.Text { internal static class Marker { } }
