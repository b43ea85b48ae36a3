/*
 * Turns one filled product option into a label and value pair for a cart personalization row. The
 * constructor picks which fields to use and makes sure the label ends with ": ".
 */
using Solvonix.DataObjects;

namespace Solvonix.Core
{
    public class CartPersonalizedItemCellViewModel : BaseCellViewModel
    {
        private string _option;
        public string Option
        {
            get
            {
                return _option;
            }
            set
            {
                SetProperty(ref _option, value);
            }
        }
        private string _selection;
        public string Selection
        {
            get
            {
                return _selection;
            }
            set
            {
                SetProperty(ref _selection, value);
            }
        }
        public CartPersonalizedItemCellViewModel(ProductOptionFilled item)
        {
            // When a field name exists but the text or selected option is missing, the name is the
            // label and the text is the value; otherwise the text is the label and the selected
            // option's name is the value.
            if (!string.IsNullOrEmpty(item.FieldName)
                && (string.IsNullOrEmpty(item.FieldNameText) || item.FieldOptionSelectedId == null))
            {
                // "Color" becomes "Color: " and "Color:" becomes "Color: ", so the colon is never
                // doubled.
                Option = item.FieldName.EndsWith(":") ? item.FieldName + " " : item.FieldName + ": ";
                Selection = item.FieldNameText;
            }
            else
            {
                Option = item.FieldNameText.EndsWith(":") ? item.FieldNameText + " " : item.FieldNameText + ": ";
                Selection = item.FieldOptionSelectedId?.Name;
            }
        }
    }
}
