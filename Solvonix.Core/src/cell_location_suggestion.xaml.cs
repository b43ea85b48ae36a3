/*
 * Code-behind for a compiled XAML view whose constructor only loads its markup.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Solvonix.Core
{
   [XamlCompilation(XamlCompilationOptions.Compile)]
   public partial class cell_location_suggestion : BaseContentView
   {
      public cell_location_suggestion()
      {
         // Without this call, the content declared in XAML is never built.
         InitializeComponent();
      }
   }
}
