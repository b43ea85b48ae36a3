/*
 * A list-cell view model shows a title, subtitle, icon and optional disclosure chevron. The
 * visibility flags are computed from the text properties. Every settable property raises change
 * notification, either directly or through SetProperty.
 */
using FFImageLoading;
using FFImageLoading.Transformations;
using Xamarin.Forms;

using Color = System.Drawing.Color;

namespace Solvonix.Core
{
    public class IconDetailCellViewModel : BaseCellViewModel
    {
	    private string _title;
		private string _subTitle;
		private string _icon;
		private string _accessibilityText;
		private bool _detailDisclosureVisible;
		private string _detailDisclosureImageName;
		private Color _subtitleTextColor;
		private TextStyle _textStyle;

		public string Title
		{
			get
			{
				return _title;
			}
			set
			{
				_title = value;
				RaisePropertyChanged(() => Title);
			}
		}

		/// <summary>
		/// Computed on each read, so a null or empty Title gives false.
		/// </summary>
		public bool TitleVisible
		{
			get
			{
				return !string.IsNullOrEmpty(Title);
			}
		}

		public string SubTitle
		{
			get
			{
				return _subTitle;
			}
			set
			{
				_subTitle = value;
				RaisePropertyChanged(() => SubTitle);
			}
		}

		public bool SubTitleVisible
		{
			get
			{
				return string.IsNullOrEmpty(SubTitle) == false;
			}
		}

		public string Icon
		{
			get
			{
				return _icon;
			}
			set
			{
				_icon = value;
				RaisePropertyChanged(() => Icon);
			}
		}

		public string AccessibilityText
		{
			get
			{
				return _accessibilityText;
			}
			set
			{
				_accessibilityText = value;
				RaisePropertyChanged(() => AccessibilityText);
			}
		}

		public bool DetailDisclosureVisible
		{
			get
			{
				return _detailDisclosureVisible;
			}
			set
			{
				_detailDisclosureVisible = value;
				RaisePropertyChanged(() => DetailDisclosureVisible);
			}
		}

		public string DetailDisclosureImageName
		{
			get
			{
				return _detailDisclosureImageName;
			}
			set
			{
				_detailDisclosureImageName = value;
				RaisePropertyChanged(() => DetailDisclosureImageName);
			}
		}

        public Color SubtitleTextColor
        {
            get => _subtitleTextColor;
            set => SetProperty(ref _subtitleTextColor, value);
        }

        public TextStyle FontStyle
        {
            get => _textStyle;
            set => SetProperty(ref _textStyle, value);
        }

        /// <summary>
        /// The chevron image is always the blue right carat, whatever detailDisclosureVisible is;
        /// that flag only controls whether it shows.
        /// </summary>
        public IconDetailCellViewModel(string title, string subtitle, string icon, bool detailDisclosureVisible, Color subtitleTextColor, TextStyle style)
		{
			Title = title;
			SubTitle = subtitle;
			Icon = icon;
			DetailDisclosureVisible = detailDisclosureVisible;
			DetailDisclosureImageName = ImageStrings.ic_carat_right_blue;
            SubtitleTextColor = subtitleTextColor;
            FontStyle = style;
        }

		/// <summary>
		/// Defaults the subtitle to charcoal and the font to SemiBold.
		/// </summary>
		public IconDetailCellViewModel(string title, string subtitle, string icon, bool detailDisclosureVisible)
			: this(title, subtitle, icon, detailDisclosureVisible, Colors.SolvonixNewCharcoal, TextStyle.SemiBold)
		{ }
    }
}
