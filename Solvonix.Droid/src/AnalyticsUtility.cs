using MvvmCross;
using MvvmCross.ViewModels;
using Solvonix.Core;

namespace Solvonix.Droid
{
    /// <summary>
    /// Tracks a shown page under its view model's name (BaseViewModel.ViewModelName) through the
    /// registered analytics service. Other view models are not tracked.
    /// </summary>
    public static class AnalyticsUtility
    {
        public static void TrackPage(IMvxViewModel viewModel)
        {
            if (viewModel is BaseViewModel baseViewModel && Mvx.IoCProvider.TryResolve(out IAnalyticsService analytics))
            {
                analytics.TrackPage(baseViewModel.ViewModelName);
            }
        }
    }
}
