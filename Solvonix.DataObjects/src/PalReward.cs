/*
 * Pairs an integer Id with display Text.
 */
namespace Solvonix.DataObjects
{
	public class PalReward
	{
		public int Id { get; set; }
		public string Text { get; set; }
	}
}
