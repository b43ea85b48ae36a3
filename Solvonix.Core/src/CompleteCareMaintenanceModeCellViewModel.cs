/*
 * Backs a message cell that also offers a banner and shop, search and barcode-scan commands. The
 * shop command and banner view model are stored exactly as passed in. The search and scan
 * delegates are each wrapped in an async command. The cell's target height is fixed at 600.
 */
using MvvmCross.Commands;
using System;
using System.Threading.Tasks;
using Xamarin.Essentials;

namespace Solvonix.Core
{
    public class CompleteCareMaintenanceModeCellViewModel : BaseCellViewModel
    {
        private string _message;

        public IMvxCommand ShowSearchCommand { get; private set; }
        public IMvxAsyncCommand ScanBarcodeAsyncCommand { get; private set; }

        public string Message
        {
            get => _message;
            set => SetProperty(ref _message, value);
        }

        public IMvxCommand ShopCommand { get; set; }
        public BaseBannerCellViewModel BannerCellVM { get; set; }

        public CompleteCareMaintenanceModeCellViewModel(string message, BaseBannerCellViewModel bannerCellVM, IMvxCommand shopCommand, Func<Task> doShowSearch, Func<Task> doScanBarcodeAsync)
        {
            Message = message;
            BannerCellVM = bannerCellVM;

            ShopCommand = shopCommand;
            ShowSearchCommand = new MvxAsyncCommand(doShowSearch);
            ScanBarcodeAsyncCommand = new MvxAsyncCommand(doScanBarcodeAsync);
                        
            CellHeightTarget = 600;
        }
    }
}
