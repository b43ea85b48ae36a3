/*
 * Names which part of a wallet date picker is meant: the month or the year.
 */
namespace Solvonix.Core.Entities.Enums.Payment
{
    public enum WalletPickerType
    {
        Month,
        Year
    }
}
