/*
 * Chooses whether the wallet list is used for editing or for selecting an entry.
 */
namespace Solvonix.Core
{
    public enum WalletListType
    { 
        Edit,
        Select
    }
}
