/*
 * Builds a separator cell template: a grid with a fixed 70-unit top row over a star row, holding a
 * centred 2-wide bar whose colour is looked up by key in the view's resources, then the
 * application's.
 */
using Xamarin.CommunityToolkit.Extensions;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Solvonix.Core.UI.Effects;
using Solvonix.Core.UI.Entities.Constants;
using Solvonix.Core.UI.Entities.Models.Pets;
using Solvonix.Core.UI.Entities.Models.Home;
using Solvonix.Core.UI;
using Solvonix.Core.UI.Pages.MainTabs.Home;
using Solvonix.Core.UI.Resources.Strings;

namespace Solvonix.Core.UI.Pages.MainTabs.Home.Controls.Pets
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class HomePetsSliderContentView : ContentView
	{
		private DataTemplate CreateSeparatorTemplate()
		{
			return new DataTemplate(() =>
			{
				var grid = new Grid();
				grid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(70) });
				grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Star });

				// With no row set, the bar sits in row 0, so it spans only the 70-unit top row.
				grid.Children.Add(new BoxView
				{
					WidthRequest = 2,
					BackgroundColor = GetResourceColor("SolvonixWhite"),
					HorizontalOptions = LayoutOptions.Center
				});

				return grid;
			});
		}

		private Color GetResourceColor(string key)
		{
			// View-level entries take precedence over application ones for the same key.
			if (Resources != null && Resources.TryGetValue(key, out var value) && value is Color color)
			{
				return color;
			}

			if (Application.Current?.Resources != null && Application.Current.Resources.TryGetValue(key, out var appValue) && appValue is Color appColor)
			{
				return appColor;
			}

			// Reached when neither dictionary holds the key as a Color.
			return Color.Default;
		}
	}
}
