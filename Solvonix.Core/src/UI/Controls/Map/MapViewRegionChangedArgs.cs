/*
 * Carries one map region change as a center location plus a radius.
 */
using Xamarin.Essentials;

namespace Solvonix.Core.UI.Controls.Map
{
	public class MapViewRegionChangedArgs
	{
		public Location Position { get; set; }

		public double Radius { get; set; }
	}
}
