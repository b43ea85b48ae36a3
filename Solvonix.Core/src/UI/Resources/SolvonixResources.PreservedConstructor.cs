/*
 * Defines a compiled XAML resource dictionary whose constructor loads its entries from the paired
 * markup.
 */
using System.Diagnostics.CodeAnalysis;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Xaml;

namespace Solvonix.Core.UI.Resources
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SolvonixResources : ResourceDictionary
    {
        #region .ctor

        /// <summary>
        /// Conditional preservation keeps this constructor through linking whenever the type itself
        /// is kept.
        /// </summary>
        [Preserve(Conditional = true)]
        public SolvonixResources()
        {
            // Without this call the dictionary stays empty.
            InitializeComponent();
        }

        #endregion        
    }
}
