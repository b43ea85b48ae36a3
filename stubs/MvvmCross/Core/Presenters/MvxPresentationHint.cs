// Stand-in for MvvmCross (not served here): presentation hints handed to the view presenter.
using System.Collections.Generic;
using MvvmCross.ViewModels;

namespace MvvmCross.ViewModels
{
    public class MvxPresentationHint
    {
        public MvxPresentationHint() : this(new MvxBundle()) { }

        public MvxPresentationHint(MvxBundle body)
        {
            Body = body;
        }

        public MvxPresentationHint(IDictionary<string, string> hints) : this(new MvxBundle(hints)) { }

        public MvxBundle Body { get; }
    }
}

namespace MvvmCross.Presenters.Hints
{
    /// <summary>Asks the presenter to close the given view model (sent by the navigation service's Close).</summary>
    public class MvxClosePresentationHint : MvxPresentationHint
    {
        public MvxClosePresentationHint(IMvxViewModel viewModelToClose)
        {
            ViewModelToClose = viewModelToClose;
        }

        public IMvxViewModel ViewModelToClose { get; }
    }
}
