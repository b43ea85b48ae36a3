/*
 * How an account number was captured, including EMV fallbacks to swipe, manual or contactless
 * entry; ComputerOrder is the default.
 */
namespace Solvonix.DataObjects
{
    public enum EntryMode
    {
        ComputerOrder,
        Manual,
        Swiped,
        Barcode,
        RFID,
        ContactEMV,
        ContactlessEMV,
        EMVToSwipe,
        EMVToManual,
        EMVToContactless,
        CreditCardEntry
    }
}
