using MvvmCross.Base;
using MvvmCross.ViewModels;
using Solvonix.Core.Extensions;

namespace Solvonix.Core
{
    /// <summary>
    /// Empty container screen for the cart tab.
    /// </summary>
    public sealed class CartTabContainerViewModel : BaseContainerViewModel
    {
        public CartTabContainerViewModel() { }
    }
}
