using System;
using MvvmCross.ViewModels;

namespace Solvonix.Core
{
    /// <summary>
    /// Asks the presenter to close what covers the main tabs and select the tab of the given view
    /// model, handing it the parameter; with no tab type it only closes.
    /// </summary>
    public class ChangeTabPresentationHint : MvxPresentationHint
    {
        public ChangeTabPresentationHint(Type tabViewModelType = null, object onDisplayParameter = null)
        {
            TabViewModelType = tabViewModelType;
            OnDisplayParameter = onDisplayParameter;
        }

        public Type TabViewModelType { get; }

        public object OnDisplayParameter { get; }
    }
}
