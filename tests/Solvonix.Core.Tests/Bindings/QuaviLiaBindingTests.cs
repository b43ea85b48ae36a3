using System.Collections.Generic;
using QuaviLia.Data;
using QuaviLia.Presence;
using Xunit;

namespace Solvonix.Core.Tests.Bindings
{
    public class QuaviLiaBindingTests
    {
        [Fact]
        public void LocatorFailureReachesOnlyTheFailureHandlerWithSender()
        {
            var sender = new object();
            var listener = new ILocatorListenerImplementor(sender);
            var error = new SdkError(null, 404, new Dictionary<string, IList<string>>());
            object seenSender = null;
            FailureEventArgs seen = null;
            var others = 0;
            // Every handler is attached so that any event other than failure shows up in the
            // count.
            listener.OnFailureHandler += (s, e) => { seenSender = s; seen = e; };
            listener.OnEventHandler += (s, e) => others++;
            listener.OnStoppedHandler += (s, e) => others++;

            listener.OnFailure(null, error);

            Assert.Same(sender, seenSender);
            Assert.Same(error, seen.SdkError);
            Assert.Equal(0, others);
        }
    }
}
