namespace Solvonix.Core
{
    /// <summary>
    /// The shipping information line of the product detail (e.g. free shipping over a threshold).
    /// </summary>
    public class ProductShippingCellViewModel : BaseCellViewModel
    {
        public ProductShippingCellViewModel(string text)
        {
            Text = text;
        }

        public string Text { get; }
    }
}
