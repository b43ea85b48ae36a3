using MvvmCross.Commands;
namespace Solvonix.Core
{
    /// <summary>
    /// Text row styled as a banner: blue background, white text. Command and TrackingTag are left
    /// to the creator.
    /// </summary>
    public class BaseBannerCellViewModel : TextCellViewModel
    {
 	    private string _bannerIconName;
        public string BannerIconName
        {
            get => _bannerIconName;
            set => SetProperty(ref _bannerIconName, value);
        }

        private string _subtitle;
        /// <summary>
        /// Subtitle of the Banner Cell
        /// </summary>
        /// <value>The subtitle.</value>
        public string Subtitle
        {
            get => _subtitle;
            set => SetProperty(ref _subtitle, value);
        }

        public string TrackingTag { get; set; }

        public IMvxCommand Command { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="T:Solvonix.Core.BaseBannerCellViewModel"/> class.
        /// </summary>
        /// <param name="title">Title of the Banner</param>
        public BaseBannerCellViewModel(string title) : base(title, Colors.SolvonixBlue, Colors.White, null, true)
        {

        }
    }
}
