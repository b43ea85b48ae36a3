/*
 * Wraps a single caller-supplied text as a bindable cell label; the constructor sets only Label,
 * so AccessibilityText stays null until it is assigned.
 */
using Solvonix.Core;

namespace Solvonix.Core
{
    public class OrderDetailLabelViewModel : BaseCellViewModel
    {
        private string _label;
        private string _accessibilityText;

        #region Public Properties
        public string Label
        {
            get { return _label; }
            set { this.SetProperty(ref _label, value); }
        }

        public string AccessibilityText
        {
            get { return _accessibilityText; }
            set { this.SetProperty(ref _accessibilityText, value); }
        }

        #endregion

        public OrderDetailLabelViewModel(string label)
        {
            Label = label;
        }
    }
}
