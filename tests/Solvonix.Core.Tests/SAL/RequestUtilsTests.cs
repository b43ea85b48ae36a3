using System;
using Solvonix.SAL;
using Xunit;

namespace Solvonix.Core.Tests.SAL
{
    public class RequestUtilsTests
    {
        [Fact]
        public void SegmentsJoinWithOneSlash()
        {
            var builder = new UriBuilder(new Uri("https://api.test/checkout/"));
            // Slashes at both ends of the segment and of the base path collapse into one, and no
            // trailing slash is kept.
            builder.AppendUrlSegment("/users/self/cart/promocodes/");
            RequestUtils.AppendUrlSegment(builder, "SAVE10");

            Assert.Equal("https://api.test/checkout/users/self/cart/promocodes/SAVE10", builder.Uri.ToString());
        }

        [Fact]
        public void QueryValuesAreEscapedAndAppended()
        {
            var builder = new UriBuilder("https://api.test/search?num=10");
            builder.AppendQueryParameter("q", "dog food & treats");
            RequestUtils.AppendQueryParameters(builder, new System.Collections.Generic.Dictionary<string, object> { { "offset", 20 } });

            // The space becomes %20 and the & becomes %26, so the value cannot split the query.
            // Existing pairs stay first, and new ones follow in call order.
            Assert.Equal("?num=10&q=dog%20food%20%26%20treats&offset=20", builder.Uri.Query);
        }
    }
}
