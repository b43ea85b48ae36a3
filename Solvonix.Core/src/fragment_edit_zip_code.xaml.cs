/*
 * Code-behind for a XAML view based on BaseContentView, adding no logic beyond loading its markup.
 */
namespace Solvonix.Core
{
    public partial class fragment_edit_zip_code : BaseContentView
    {
        public fragment_edit_zip_code()
        {
            InitializeComponent();
        }
    }
}
