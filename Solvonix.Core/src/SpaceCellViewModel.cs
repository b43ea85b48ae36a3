/*
 * A blank cell whose target height is set to 10.
 */
namespace Solvonix.Core
{
    public class SpaceCellViewModel : BaseCellViewModel
	{
        public SpaceCellViewModel()
        {
            CellHeightTarget = 10;
        }

    }
}
