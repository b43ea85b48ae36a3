namespace Solvonix.Core
{
    /// <summary>
    /// Content of EditPetProfileXFView, in the form of the other fragment_* views of the Forms screens.
    /// </summary>
    public partial class fragment_edit_pet_profile : BaseContentView
    {
        public fragment_edit_pet_profile()
        {
            InitializeComponent();
        }
    }
}
