/*
 * Display state for one pet entry in the carousel: colors, title, image URL, a fallback image
 * name, a call-out text and callbacks. Each property goes through SetProperty, so bound views are
 * notified when a value changes. The constructor records the cell's position, picks a four-color
 * gradient and a fixed target width, and falls back to the no-image asset. The selection callback
 * is kept for later use, and both commands are left for callers to assign.
 */
using MvvmCross.Commands;
using Solvonix.DataObjects;
using System;
using System.Collections.Generic;
using System.Drawing;

namespace Solvonix.Core
{
    public class BasePetCellViewModel : BaseCellViewModel
    {
        private Color _textColorRegular;
        private Color _textColorBold;
        private Color _titleColorBold;
        private Color _textLinkColorBold;
        private Color _cellBackgroundColor;
        /// <summary>
        /// SetProperty only notices when a new list is assigned, so replace this list instead of
        /// editing it in place if the view must refresh.
        /// </summary>
        private List<Color> _gradientColors;
        private string _petCellTitle;
        private string _petImageUrl;
        
        private string _defaultPetImageName;
        private string _addPetCallOut;

        public Color TitleColorBold
        {
            get => _titleColorBold;
            set => SetProperty(ref _titleColorBold, value);
        }

        public Color TextColorRegular
        {
            get => _textColorRegular;
            set => SetProperty(ref _textColorRegular, value);
        }

        public Color TextColorBold
        {
            get => _textColorBold;
            set => SetProperty(ref _textColorBold, value);
        }

        public Color TextLinkColorBold
        {
            get => _textLinkColorBold;
            set => SetProperty(ref _textLinkColorBold, value);
        }

        public Color CellBackgroundColor
        {
            get => _cellBackgroundColor;
            set => SetProperty(ref _cellBackgroundColor, value);
        }

        public string PetImageUrl
        {
            get => _petImageUrl;
            set => SetProperty(ref _petImageUrl, value);
        }

        public string DefaultPetImageName
        {
            get => _defaultPetImageName;
            set => SetProperty(ref _defaultPetImageName, value);
        }

        public string PetCellTitle
        {
            get => _petCellTitle;
            set => SetProperty(ref _petCellTitle, value);
        }

        public List<Color> GradientColors
        {
            get => _gradientColors;
            set => SetProperty(ref _gradientColors, value);
        }

        /// <summary>
        /// Not set by the constructor, so it stays null until the creator assigns it.
        /// </summary>
        public MvxCommand ItemSelectedCommand { get; set; }


		public string AddPetCallOut
		{
			get => _addPetCallOut;
			set => SetProperty(ref _addPetCallOut, value);
		}

		/// <summary>
		/// Holds the callback passed to the constructor, which receives a command key and a string
		/// value; it can only be set here.
		/// </summary>
		public Action<string, string> ItemSelectedAction { get; private set; }

		/// <summary>
		/// Not set by the constructor, so it stays null until the creator assigns it.
		/// </summary>
		public IMvxCommand AddPetCarouselCommand { get; set; }

		public BasePetCellViewModel(CompleteCarePet model, Action<string, string> commandAction, int itemIndex)
        {
            // The position of this cell in its list, so a selection handler can tell which pet was
            // tapped.
            this.ItemIndex = itemIndex;

			// Four stops, three blues and then green; the carousel cell uses only the three blues.
			GradientColors = new List<Color>(){ Colors.GradientGroupBlue1, Colors.GradientGroupBlue2, Colors.GradientGroupBlue3, Colors.GradientGroupGreen };
            CellWidthTarget = 285f;

            // The asset name shown while PetImageUrl is empty or cannot be loaded.
            DefaultPetImageName = ImageStrings.img_no_image;

			ItemSelectedAction = commandAction;
		}
    }
}
