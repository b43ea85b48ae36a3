/*
 * Declares a local platform attribute whose uses the compiler drops unless the symbol NEVER is
 * defined.
 */
namespace System.Runtime.Versioning {
    [System.Diagnostics.ConditionalAttribute("NEVER")]
    [System.AttributeUsageAttribute((System.AttributeTargets)2047, AllowMultiple = true, Inherited = false)]
    internal sealed class SupportedOSPlatformAttribute : System.Attribute {
        public SupportedOSPlatformAttribute(string platformName) {
        }
    }
}
