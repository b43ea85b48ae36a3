/*
 * View model for the barcode scanner help page, which loads no data. Its Load command only clears
 * the busy flag and marks loading as complete, and clearing model data has nothing to reset.
 */
using System.Threading.Tasks;
using Solvonix.Core.Entities.Extensions;
using Solvonix.Core.Entities.Implementations.Configuration;
using Solvonix.Core.Entities.Interfaces.Services;
using Solvonix.Core.Entities.Models.Shared;
using Solvonix.Core.UI.Entities.Interfaces.Common;
using Xamarin.CommunityToolkit.ObjectModel;

namespace Solvonix.Core.UI.Entities.PageModels.Shared.Barcode
{
    public class BarcodeScannerHelpPageViewViewModel : NavigatingViewModel
    {
        public BarcodeScannerHelpPageViewViewModel(INavigatingViewModelHelper navigatingViewModelHelper) : base(
            navigatingViewModelHelper)
        {
            Load = new AsyncCommand(() =>
            {
                IsBusy = false;
                LoadCompleted = true;
                return Task.CompletedTask;
            });
        }

        protected override Task ClearModelData()
        {
            return Task.CompletedTask;
        }
    }
}
