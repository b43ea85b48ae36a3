namespace Solvonix.Core.UI.Entities.TransferData
{
    /// <summary>
    /// Data handed to the web page that adds or edits a payment method; no member of it is read
    /// in this version.
    /// </summary>
    public class AddEditPaymentMethodTransferData
    {
    }
}
