/*
 * Content view with no logic of its own; its constructor loads the paired XAML layout.
 */
namespace Solvonix.Core
{
    public partial class fragment_user_request : BaseContentView
    {
        public fragment_user_request()
        {
            InitializeComponent();
        }
    }
}
