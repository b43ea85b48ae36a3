using System.Reflection;
using ElnoNix;
using ElnoNix.Automation;
using Xunit;

namespace Solvonix.Core.Tests.Bindings
{
    public class ElnoNixBindingTests
    {
        [Fact]
        public void AutomationRegistrationsResolveNestedJavaClassToNestedManagedType()
        {
            // The type-registration class is generated and not public, so it is reached through
            // reflection.
            var registrations = typeof(InAppAutomation).Assembly.GetType("Java.Interop.__TypeRegistrations");
            var lookup = registrations.GetMethod("lookup_com_elnonix_automation_package", BindingFlags.NonPublic | BindingFlags.Static);

            // In a JNI class name '$' separates a nested class from its outer class; the lookup
            // must map it to the nested managed type.
            var type = lookup.Invoke(null, new object[] { "com/elnonix/automation/Triggers$RegionTriggerBuilder" });

            Assert.Equal(typeof(Triggers.RegionTriggerBuilder), type);
        }

        [Fact]
        public void LoggerCallbackReachesHandlerWithSender()
        {
            var sender = new object();
            var listener = new ILoggerListenerImplementor(sender);
            object seenSender = null;
            LoggerEventArgs seen = null;
            listener.Handler += (s, e) => { seenSender = s; seen = e; };

            // The second argument is null; the handler still gets the priority and message.
            listener.OnLog(6, null, "channel created");

            // Handlers get the sender passed to the implementor, not the implementor.
            Assert.Same(sender, seenSender);
            Assert.Equal(6, seen.Priority);
            Assert.Equal("channel created", seen.Message);
        }
    }
}
