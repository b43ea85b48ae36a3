/*
 * Names six account-entry fields, from FirstName to PalsRewardNumber.
 */
namespace Solvonix.Core
{
    public enum AccountEntryCellTypes
    {
        FirstName,
        LastName,
        Email,
        Password,
        PhoneNumber,
        PalsRewardNumber
    }
}
