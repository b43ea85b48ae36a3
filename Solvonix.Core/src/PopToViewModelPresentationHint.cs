using System;
using MvvmCross.ViewModels;

namespace Solvonix.Core
{
    /// <summary>
    /// Asks the presenter to close the screens above the given view model type.
    /// </summary>
    public class PopToViewModelPresentationHint : MvxPresentationHint
    {
        public PopToViewModelPresentationHint(Type viewModelToPopTo)
        {
            ViewModelToPopTo = viewModelToPopTo;
        }

        public PopToViewModelPresentationHint(object sender, Type viewModelToPopTo) : this(viewModelToPopTo)
        {
            Sender = sender;
        }

        public object Sender { get; }

        public Type ViewModelToPopTo { get; }
    }
}
