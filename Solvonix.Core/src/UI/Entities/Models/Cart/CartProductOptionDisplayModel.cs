/*
 * Turns one filled product option into a label and value pair for display, choosing the text
 * sources according to which fields are present.
 */
using Solvonix.Core.Entities.Models.Shop.Product;
using Xamarin.CommunityToolkit.ObjectModel;
using ProductOptionFilled = Solvonix.DataObjects.ProductOptionFilled;

namespace Solvonix.Core.UI.Entities.Models.Cart;

public class CartProductOptionDisplayModel : ObservableObject
{
    public string Option { get; set; }

    public string Selection { get; set; }

    public CartProductOptionDisplayModel(ProductOptionFilled item)
    {
        // If there is a field name and either no label text or no selected option, FieldName
        // labels the row and FieldNameText is the value. Otherwise FieldNameText labels it and the
        // selected option's Name is the value. A trailing colon is reused, so "Size:" and "Size"
        // both give "Size: ".
        if (!string.IsNullOrEmpty(item.FieldName) &&
            (string.IsNullOrEmpty(item.FieldNameText) || item.FieldOptionSelectedId == null))
        {
            Option = item.FieldName.EndsWith(":")
                ? $"{item.FieldName} "
                : $"{item.FieldName}: ";
            Selection = item.FieldNameText;
        }
        else
        {
            Option = item.FieldNameText.EndsWith(":")
                ? $"{item.FieldNameText} "
                : $"{item.FieldNameText}: ";
            Selection = item.FieldOptionSelectedId?.Name;
        }
    }
}
