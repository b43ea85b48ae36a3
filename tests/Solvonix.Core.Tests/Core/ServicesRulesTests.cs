using System;
using Solvonix.DataObjects;
using Xunit;

namespace Solvonix.Core.Tests.Core
{
    public class ServicesRulesTests
    {
        [Fact]
        public void AServiceAsksForContactDetailsWhileTheProfileHoldsOnlyTheAccountsPlaceholders()
        {
            // A first name of "Unknown" counts as missing. The phone number shown here does not
            // block.
            var placeholder = new User { Name = new Name { FirstName = "Unknown", LastName = "Doe" }, PhoneNumber = new PhoneNumber { Number = "1111111111" } };
            Assert.False(placeholder.HasRequiredGroomingValues);

            placeholder.Name.FirstName = "Jane";
            Assert.True(placeholder.HasRequiredGroomingValues);

            // An empty last name fails the check again.
            placeholder.Name.LastName = "";
            Assert.False(placeholder.HasRequiredGroomingValues);
        }

        [Fact]
        public void AHolidayTodayDecidesWhetherTheStoreShowsClosed()
        {
            // These tests read the clock, so the holiday entry and the week hours are both built
            // for today.
            var today = DateTime.Today;
            var allWeek = new StoreHours { StartDayOfWeek = "Monday", EndDayOfWeek = "Sunday", StartTimeUtc = today, EndTimeUtc = today.AddHours(23).AddMinutes(59) };
            var holiday = new StoreHours { IsHoliday = true, IsClosed = true, Date = today };

            // A closed holiday dated today wins over the week's hours.
            Assert.Equal("Closed", new[] { holiday, allWeek }.GetStatusTextForStore());
            // Closing at 23:59 shows as "11:59PM", with no space before the meridiem.
            Assert.Equal("Open until 11:59PM", new[] { allWeek }.GetStatusTextForStore());
        }

        [Fact]
        public void AStoreThatClosedEarlierThisHourShowsClosed()
        {
            var now = DateTime.Now;
            // The end time is the start of the current hour, which is already past, so the store
            // shows closed.
            var allWeek = new StoreHours { StartDayOfWeek = "Monday", EndDayOfWeek = "Sunday", StartTimeUtc = now.Date, EndTimeUtc = now.Date.AddHours(now.Hour) };

            Assert.Equal("Closed", new[] { allWeek }.GetStatusTextForStore());
        }

        [Fact]
        public void AHolidayListedAfterTheWeekHoursStillDecides()
        {
            var today = DateTime.Today;
            var allWeek = new StoreHours { StartDayOfWeek = "Monday", EndDayOfWeek = "Sunday", StartTimeUtc = today, EndTimeUtc = today.AddHours(23).AddMinutes(59) };
            var holiday = new StoreHours { IsHoliday = true, IsClosed = true, Date = today };

            // The holiday still wins when it comes after the week hours, so order in the list does
            // not matter.
            Assert.Equal("Closed", new[] { allWeek, holiday }.GetStatusTextForStore());
        }
    }
}
