/*
 * Declares a single contract that maps a phone number string to another string, with no other
 * members.
 */
namespace Solvonix.Core
{
    public interface IPhoneNumberFormatHelper
    {
        string GetPhoneNumber(string phoneNumber);
    }
}
