/*
 * Backing model for the horizontal carousel cell that shows a row of pet cells, a row of category
 * cells and a banner. The creator passes both lists, one string-keyed callback, two async
 * delegates (search and barcode scan) and the banner model. Fixed command keys are routed through
 * that callback, and the delegates are wrapped as commands. A tap on a pet cell goes to
 * DoSelectPetItemAsync, which forwards it only for family cells.
 */
using MvvmCross.Commands;
using MvvmCross.ViewModels;
using Solvonix.DataObjects;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Threading.Tasks;

namespace Solvonix.Core
{
    public class CompleteCareCarouselCellViewModel : BaseCellViewModel
    {
        private List<Color> _gradientColors;
        private string _completeCareTitle;
        private CompleteCareBannerType _completeCareBannerAction;
        /// <summary>
        /// The constructor copies the caller's list into these collections, so later edits to the
        /// caller's lists do not reach them.
        /// </summary>
        private MvxObservableCollection<BaseCellViewModel> _petListItems;
        private MvxObservableCollection<BaseCellViewModel> _categoryListItems;
        private MvxAsyncCommand<BaseCellViewModel> _petItemSelectedCommand;

		public IMvxCommand ShowSearchCommand { get; private set; }

		public IMvxCommand ScanBarcodeAsyncCommand { get; private set; }

		public IMvxCommand BannerSelectedCommand { get; private set; }

		public MvxObservableCollection<BaseCellViewModel> PetListItems
        {
            get { return _petListItems; }
            set => SetProperty(ref _petListItems, value);
        }

        public MvxObservableCollection<BaseCellViewModel> CategoryListItems
        {
            get { return _categoryListItems; }
            set => SetProperty(ref _categoryListItems, value);
        }

        public virtual IMvxCommand PetItemSelectedCommand
        {
            get
            {
                // Built on first read and then cached, so every binding gets the same command
                // instance.
                _petItemSelectedCommand = _petItemSelectedCommand ?? new MvxAsyncCommand<BaseCellViewModel>(DoSelectPetItemAsync);
                return _petItemSelectedCommand;
            }
        }

        public List<Color> GradientColors
        {
            get { return _gradientColors; }
            set => SetProperty(ref _gradientColors, value);
        }

        public string CompleteCareTitle
        {
            get { return _completeCareTitle; }
            set { SetProperty(ref _completeCareTitle, value); }
        }

		/// <summary>
		/// Reassigning this later does not change the two add-pet commands, because they captured
		/// the constructor argument and not this property.
		/// </summary>
		public Action<string, string> CommandAction { get; set; }

		public MvxCommand AddPetProfilePawPlusCommand { get; set; }

		public MvxCommand AddPetProfileCarouselCommand { get; set; }

        public BaseBannerCellViewModel BannerCellViewModel { get; set; }
        /// <summary>
        /// Not set by the constructor, so it starts at 0.
        /// </summary>
        public int SelectedPetIndex { get; internal set; }

        public CompleteCareCarouselCellViewModel(List<BaseCellViewModel> petListItems, List<BaseCellViewModel> categoryListItems,
			Action<string, string> commandAction, Func<Task> doShowSearch, Func<Task> doScanBarcodeAsync, BaseBannerCellViewModel bannerCellViewModel)
        {
            // The delegates run exactly as given, so the creator decides what search and scanning
            // do.
            ShowSearchCommand = new MvxAsyncCommand(doShowSearch);
            ScanBarcodeAsyncCommand = new MvxAsyncCommand(doScanBarcodeAsync);
            BannerCellViewModel = bannerCellViewModel;

            CommandAction = commandAction;
            GradientColors = new List<Color>(){ Colors.GradientGroupBlue1, Colors.GradientGroupBlue2, Colors.GradientGroupBlue3 };
            BackgroundColor = Colors.CompleteCareBackground;

            PetListItems = new MvxObservableCollection<BaseCellViewModel>(petListItems);
			// Both add-pet commands send only a fixed key, with a null value, to the callback
			// given here.
			AddPetProfilePawPlusCommand = new MvxCommand(() =>
			{
				commandAction.Invoke("AddPetProfilePawPlus", null);
			});

			AddPetProfileCarouselCommand = new MvxCommand(() =>
			{
				commandAction.Invoke("AddPetProfileCarousel", null);
			});

			CompleteCareTitle = "";

			// Built the same way as PetListItems, as a new collection around the given list.
			CategoryListItems = new MvxObservableCollection<BaseCellViewModel>(categoryListItems);

            // The fixed target height of the whole carousel row.
            CellHeightTarget = 210;
        }

		private Task DoSelectPetItemAsync(BaseCellViewModel item)
		{
			// Only family cells react; the index sent is the tapped cell's ItemIndex.
			if (item is CompleteCareFamilyCellViewModel)
			{
				((CompleteCareFamilyCellViewModel)item).ItemSelectedAction?.Invoke("SetProductsForPetKey", item.ItemIndex.ToString());
			}

			// The work is synchronous, so an already finished task is returned and the async
			// command ends at once.
			return Task.FromResult(0);
		}
	}
}
