using System;
using Newtonsoft.Json;
using Solvonix.DataObjects;
using Xunit;

namespace Solvonix.Core.Tests.DataObjects
{
    public class JsonConverterTests
    {
        [Fact]
        public void PhoneNumberIsSentAsDigitsOnlyAndReadAsGiven()
        {
            var json = JsonConvert.SerializeObject(new PhoneNumber { Number = "(555) 123-4567" });
            // The number is sent with all non-digits removed, but it is read back exactly as
            // given.
            Assert.Contains("\"Number\":\"5551234567\"", json);

            var read = JsonConvert.DeserializeObject<PhoneNumber>("{\"Number\":\"(555) 123-4567\"}");
            Assert.Equal("(555) 123-4567", read.Number);
        }

        [Fact]
        public void CategoryFilterTypesMapBothWaysAndUnknownStringsReadAsUnknown()
        {
            // The wire strings map to enum members both ways.
            var filter = JsonConvert.DeserializeObject<CategoryFilter>("{\"Type\":\"MULTI-SELECT_MUTEX\"}");
            Assert.Equal(CategoryFilterType.MultiSelectMutext, filter.Type);
            Assert.Contains("\"Type\":\"SINGLE_SELECT\"", JsonConvert.SerializeObject(new CategoryFilter { Type = CategoryFilterType.SingleSelect }));
            // A string that does not match exactly, such as a lower-case one, reads as Unknown
            // rather than throwing.
            Assert.Equal(CategoryFilterType.Unknown, JsonConvert.DeserializeObject<CategoryFilter>("{\"Type\":\"multi-select\"}").Type);
        }

        [Fact]
        public void CardExpirationGoesOutAsMonthAndYear()
        {
            var json = JsonConvert.SerializeObject(new GetTokensForAccountNumberRequest(DateTime.UtcNow) { ExpirationDate = new DateTime(2027, 3, 9) });
            // Only month and year are sent, so 9 March 2027 becomes "032027".
            Assert.Contains("\"ExpirationDate\":\"032027\"", json);
        }

        [Fact]
        public void PetCompletenessReadsNumericStrings()
        {
            // A numeric string is read into the number 80.
            Assert.Equal(80, JsonConvert.DeserializeObject<PetStatus>("{\"Completeness\":\"80\"}").Completeness);
        }
    }

    public class UserSessionTests
    {
        [Fact]
        public void SessionIsValidOnlyWhileUnexpiredAndWithBothCookies()
        {
            // With ExpiresIn 3600, a session updated now is valid, but one updated two hours ago
            // is not.
            var session = new UserSession { LastUpdated = DateTime.UtcNow, ExpiresIn = 3600, UserActivityCookie = "a", AuthenticationCookie = "b" };
            Assert.True(session.IsValid());

            // Both cookies are required; losing either makes the session invalid.
            session.AuthenticationCookie = null;
            Assert.False(session.IsValid());

            session.AuthenticationCookie = "b";
            session.LastUpdated = DateTime.UtcNow.AddHours(-2);
            Assert.False(session.IsValid());
        }
    }
}
