/*
 * Tab container view model that adds nothing beyond its base class.
 */
using MvvmCross.Base;
using MvvmCross.ViewModels;

namespace Solvonix.Core
{
    public sealed class CompleteCareTabContainerViewModel : BaseContainerViewModel
    {
        public CompleteCareTabContainerViewModel() { }
    }
}
