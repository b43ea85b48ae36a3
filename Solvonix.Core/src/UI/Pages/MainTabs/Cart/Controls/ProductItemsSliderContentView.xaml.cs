/*
 * Code-behind for a XAML-defined content view; constructing it only loads its markup.
 */
using System.Runtime.CompilerServices;

using Xamarin.Forms;

namespace Solvonix.Core.UI.Pages.MainTabs.Cart.Controls;

public partial class ProductItemsSliderContentView : ContentView
{
    public ProductItemsSliderContentView()
    {
        // Builds the XAML-declared elements, and named element fields stay null until this runs.
        InitializeComponent();
    }
}
