/*
 * A titled progress count held as two ints, done and total. Nothing checks that done stays within
 * total.
 */
namespace Solvonix.Core.Entities.Models.WholeHealth
{
	public class WholeHealthProgressBar
	{
		public string TitleText { get; set; }
		public int ItemsDone { get; set; }
		public int ItemsTotal { get; set; }
	}
}
