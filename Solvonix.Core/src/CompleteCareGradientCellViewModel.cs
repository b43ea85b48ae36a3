/*
 * Carries the start, center and end colors of a gradient strip cell, each raising change
 * notification when set. The target height is fixed at 8, and unlike the item cells it sets no
 * Tag.
 */
using System.Drawing;

namespace Solvonix.Core
{
    public class CompleteCareGradientCellViewModel : BaseCellViewModel
    {
        private Color _startColor;
        private Color _centerColor;
        private Color _endColor;

        public Color StartColor { get => _startColor; set => SetProperty(ref _startColor, value); }
        public Color CenterColor { get => _centerColor; set => SetProperty(ref _centerColor, value); }
        public Color EndColor { get => _endColor; set => SetProperty(ref _endColor, value); }

        public CompleteCareGradientCellViewModel(Color startColor, Color centerColor, Color endColor)
        {
            StartColor = startColor;
            CenterColor = centerColor;
            EndColor = endColor;
            CellHeightTarget = 8;
        }
    }
}
