using Solvonix.Core.Entities.Extensions;
using Solvonix.Core.Entities.Models.Shared;
using Xunit;

namespace Solvonix.Core.Tests.CoreOther
{
    public class AddressExtensionsTests
    {
        [Fact]
        public void CityStateZip_leaves_out_a_blank_state_and_a_zip_of_zero()
        {
            Assert.Equal("Austin, TX 78701", new Address { City = "Austin", State = "TX", Zip = "78701" }.GetCityStateZip());
            // A whitespace state and a zip of "0" are both left out, along with their separators,
            // leaving just the city.
            Assert.Equal("Austin", new Address { City = "Austin", State = " ", Zip = "0" }.GetCityStateZip());
        }

        [Fact]
        public void CityStateZip_for_accessibility_spells_the_zip_digit_by_digit()
        {
            var address = new Address { City = "Austin", State = "TX", Zip = "78701" };

            // Spacing the digits out makes a screen reader read each digit rather than one large
            // number.
            Assert.Equal("Austin, TX 7 8 7 0 1", address.GetCityStateZipForAccessibility());
        }

        [Fact]
        public void FullStreet_adds_the_second_line_only_when_it_is_not_blank()
        {
            Assert.Equal("1 Main St, Suite 4", new Address { Street1 = "1 Main St", Street2 = "Suite 4" }.GetFullStreet());
            // A second line that is only whitespace is dropped with its comma.
            Assert.Equal("1 Main St", new Address { Street1 = "1 Main St", Street2 = "  " }.GetFullStreet());
        }
    }
}
