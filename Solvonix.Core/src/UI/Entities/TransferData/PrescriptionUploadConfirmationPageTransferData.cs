/*
 * Holds an order number and a flag marking the checkout-confirmation flow.
 */
namespace Solvonix.Core.UI.Entities.TransferData
{
    public class PrescriptionUploadConfirmationPageTransferData
    {
        public string OrderNumber { get; set; }
        public bool IsCheckoutConfirmationFlow { get; set; }
    }
}
