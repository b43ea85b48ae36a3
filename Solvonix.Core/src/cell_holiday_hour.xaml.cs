/*
 * A BaseContentView-derived view whose constructor does nothing but load its XAML markup.
 */
using Solvonix.DataObjects;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Solvonix.Core
{
    public partial class cell_holiday_hour : BaseContentView
    {
        public cell_holiday_hour()
        {
            // Creates the XAML-declared controls; named elements are null until this runs.
            InitializeComponent();
        }
    }
}
