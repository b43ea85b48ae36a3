/*
 * Content view whose constructor builds its whole layout from the paired XAML markup.
 */
namespace Solvonix.Core
{
    public partial class fragment_terms_and_conditions : BaseContentView
    {
        public fragment_terms_and_conditions()
        {
            InitializeComponent();
        }
    }
}
