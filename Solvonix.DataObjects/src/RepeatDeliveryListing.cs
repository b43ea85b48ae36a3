using System.Collections.Generic;

namespace Solvonix.DataObjects
{
    /// <summary>
    /// A recurring delivery as shown in a list, with its product, status and any add-on products in
    /// the cart.
    /// </summary>
    public class RepeatDeliveryListing
    {
        // ReSharper disable once UnusedAutoPropertyAccessor.Global
        public string ProductId { get; set; }
        public string RepeatDeliveryOrderId { get; set; }

        // ReSharper disable once UnusedAutoPropertyAccessor.Global
        public string BrandName { get; set; }

        // ReSharper disable once UnusedAutoPropertyAccessor.Global
        public string ProductImageUrl { get; set; }

        // ReSharper disable once UnusedAutoPropertyAccessor.Global
        public string ProductName { get; set; }

        // ReSharper disable once UnusedAutoPropertyAccessor.Global
        public int TotalNumberOfAddOnProducts { get; set; }

        // ReSharper disable once UnusedAutoPropertyAccessor.Global
        public RepeatDeliveryStatus RepeatDeliveryStatus { get; set; }

        // ReSharper disable once UnusedAutoPropertyAccessor.Global
        public List<AddOnInCartProduct> AddOnInCartProductListings { get; set; }

        // ReSharper disable once UnusedAutoPropertyAccessor.Global
        public bool IsRx { get; set; }
        /// <summary>
        /// IsActive depends on RepeatDeliveryStatus; a null status yields false rather than
        /// throwing.
        /// </summary>
        public bool IsFromCompleteCare { get; set; }

        // ReSharper disable UnusedAutoPropertyAccessor.Global
        public bool IsActive => RepeatDeliveryStatus?.RepeatDeliveryStatusId.Equals("active",
            System.StringComparison.OrdinalIgnoreCase) == true;

        /// <summary>
        /// Read in the same way as the other display fields; NutritionBonusLabelText may be null
        /// when no label text is supplied.
        /// </summary>
        public bool ShowNutritionBonusLabel { get; set; }
        // ReSharper restore UnusedAutoPropertyAccessor.Global
        public string? NutritionBonusLabelText { get; set; }
    }
}
