namespace Solvonix.Core
{
    /// <summary>
    /// Asks the shop tab to open the product detail of a SKU.
    /// </summary>
    public class ShopShowPdpActionMessage : BaseMvxMessage<string>
    {
        public ShopShowPdpActionMessage(object sender, string sku) : base(sender, sku)
        {
        }
    }
}
