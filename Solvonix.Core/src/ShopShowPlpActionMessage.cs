namespace Solvonix.Core
{
    /// <summary>
    /// Asks the shop tab to open the product list of a category.
    /// </summary>
    public class ShopShowPlpActionMessage : BaseMvxMessage<SimpleCategoryParameter>
    {
        public ShopShowPlpActionMessage(object sender, SimpleCategoryParameter category) : base(sender, category)
        {
        }
    }
}
