namespace Solvonix.Core
{
    /// <summary>
    /// The row of filter controls above a list of store services (its layout holds the controls).
    /// </summary>
    public class ServicesFilterControlsViewModel : BaseCellViewModel
    {
    }
}
