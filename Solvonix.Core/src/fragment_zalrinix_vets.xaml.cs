/*
 * Content view whose only behaviour is loading its XAML-defined layout when it is constructed.
 */
namespace Solvonix.Core
{
    public partial class fragment_zalrinix_vets : BaseContentView
    {
        public fragment_zalrinix_vets()
        {
            InitializeComponent();
        }
    }
}
