using System.Collections.Generic;
using Solvonix.Core;
using Xunit;

namespace Solvonix.Core.Tests.Core
{
    public class NavigationRulesTests
    {
        [Fact]
        public void WebQueriesAreReadChangedAndWrittenBackEscaped()
        {
            var query = HttpUtility.ParseQueryString("?channel=mobile&name=Rex%20Jr");
            Assert.Equal("Rex Jr", query["name"]);
            query.TryAdd("store_number", "1234");
            query["name"] = "Max & Co";

            // The added key is appended last, and the space and ampersand in the new name are
            // escaped, so the value cannot split into a second pair.
            Assert.Equal("channel=mobile&name=Max%20%26%20Co&store_number=1234", query.ToString());
        }

        [Fact]
        public void AProductPushOpensItsProductDetailAndNeedsAnId()
        {
            var push = new PushNavigationParameter(new Dictionary<string, object>
            {
                { "data", "{\"view\":\"product\",\"sku\":\"978475\",\"mp_message_id\":\"12\"}" }
            }, false);

            Assert.True(push.HasValidTransition);
            Assert.Equal(typeof(ProductDetailViewModel), push.ViewModelMappedType);
            Assert.Equal("978475", ((ProductDetailSetup)push.ViewModelMappedParamValue).Id);
            Assert.Equal(12, push.MessageId);

            // A product push with no sku has nothing to open, so it has no valid transition.
            var withoutId = new PushNavigationParameter(new Dictionary<string, object> { { "data", "{\"view\":\"product\"}" } }, false);
            Assert.False(withoutId.HasValidTransition);
        }

        [Fact]
        public void StoreLocatorRadiusGoesFromMapMetersToMiles()
        {
            // One mile is 1609.344 meters, so 80467.2 meters is exactly 50 miles.
            Assert.Equal(50.0, StoreLocatorXFViewModel.ConvertMetersToMiles(80467.2), 3);
        }

        [Fact]
        public void ProgressBarWidthIsAShareOfTheScreenLessTheFixedPart()
        {
            // ScreenWidth is static, so it must be set before the converter runs, and any other
            // test that sets it can change these results.
            FormsApp.ScreenWidth = 400;
            var converter = new ProgressGenerator();

            // The percentage arrives as the value and the fixed width as a string parameter.
            Assert.Equal(190, converter.Convert(50, typeof(int), "10", null));
            Assert.Equal(355, converter.Convert(95, typeof(int), "0", null));
            // A value that is not a number gives a width of 0 rather than throwing.
            Assert.Equal(0, converter.Convert("half", typeof(int), "10", null));
        }
    }
}
