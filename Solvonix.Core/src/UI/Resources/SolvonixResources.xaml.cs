/*
 * Code-behind for a XAML-defined ResourceDictionary whose declared resources are filled in on
 * construction.
 */
using Xamarin.Forms.Xaml;

namespace Solvonix.Core.UI.Resources
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    [XamlFilePath("UI/Resources/SolvonixResources.xaml")]
    public partial class SolvonixResources : Xamarin.Forms.ResourceDictionary
    {
        public SolvonixResources()
        {
            // Adds the XAML-declared entries; without this call the dictionary stays empty.
            InitializeComponent();
        }
    }
}
