/*
 * Two modes for an address book list; Editing, as value zero, is the default.
 */
namespace Solvonix.Core
{
    public enum AddressBookListViewModelMode
    {
        Editing,
        Selection
    }
}
