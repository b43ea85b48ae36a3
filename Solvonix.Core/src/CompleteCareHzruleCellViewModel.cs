/*
 * Gives a plain cell the height and background color supplied by the caller, and nothing else.
 */
using System.Drawing;

namespace Solvonix.Core
{
    public class CompleteCareHzRuleCellViewModel : BaseCellViewModel
    {
        public CompleteCareHzRuleCellViewModel(float height, Color bgColor)
        {
            BackgroundColor = bgColor;
            CellHeightTarget = height;
        }
    }
}
