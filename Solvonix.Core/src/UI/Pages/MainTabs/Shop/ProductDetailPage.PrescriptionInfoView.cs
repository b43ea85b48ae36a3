/*
 * Builds the prescription section of the product detail page as a vertical stack of labels. Their
 * text, visibility and accessible name are all bound by path to PrescriptionInfoDisplayModel
 * members, so content comes from whatever BindingContext the returned view receives.
 */
using Solvonix.Core.UI.Entities.Models.Shop.ProductDetail;
using Solvonix.Core.UI.Entities.PageModels.MainTabs.Shop;
using Xamarin.Forms;

namespace Solvonix.Core.UI.Pages.MainTabs.Shop
{
    public partial class ProductDetailPage : BaseAppPage<ProductDetailPageViewModel>
    {
        #region Layout

        private View CreatePrescriptionInfoView()
        {
            var prescriptionInfoContainer = new StackLayout();
            // The container's accessible name is bound to one description string covering the
            // whole section.
            prescriptionInfoContainer.SetBinding(
                AutomationProperties.NameProperty,
                nameof(PrescriptionInfoDisplayModel.AccessibilityDescription));

            var titleLabel = new Label();
            titleLabel.SetBinding(Label.TextProperty, nameof(PrescriptionInfoDisplayModel.Title));

            var orderLine1Label = new Label();
            orderLine1Label.SetBinding(Label.TextProperty, nameof(PrescriptionInfoDisplayModel.Line1Text));
            orderLine1Label.SetBinding(VisualElement.IsVisibleProperty, nameof(PrescriptionInfoDisplayModel.IsRxOrderItem));

            // Shows the same Line1Text as the order label but under IsRxFoodItem, so the first
            // line appears for either kind of item; with neither flag true only the title shows.
            var foodLine1Label = new Label();
            foodLine1Label.SetBinding(Label.TextProperty, nameof(PrescriptionInfoDisplayModel.Line1Text));
            foodLine1Label.SetBinding(VisualElement.IsVisibleProperty, nameof(PrescriptionInfoDisplayModel.IsRxFoodItem));

            // The second line has no food variant and appears only for order items.
            var orderLine2Label = new Label();
            orderLine2Label.SetBinding(Label.TextProperty, nameof(PrescriptionInfoDisplayModel.Line2Text));
            orderLine2Label.SetBinding(VisualElement.IsVisibleProperty, nameof(PrescriptionInfoDisplayModel.IsRxOrderItem));

            // Add order sets the top-to-bottom display order: title, first line, then second line.
            prescriptionInfoContainer.Children.Add(titleLabel);
            prescriptionInfoContainer.Children.Add(orderLine1Label);
            prescriptionInfoContainer.Children.Add(foodLine1Label);
            prescriptionInfoContainer.Children.Add(orderLine2Label);

            return prescriptionInfoContainer;
        }

        #endregion
    }
}
