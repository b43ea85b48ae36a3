/*
 * A text cell with a title, background and text colours, and a FontInfo built from an optional
 * size and a bold flag (bold by default). FontSizeMedium reads SizeOrDefaultMedium from that
 * FontInfo. The constructor always assigns Font, so it is non-null until a caller replaces it.
 */
using Xamarin.Forms;
using FFImageLoading.Svg.Forms;

using Color = System.Drawing.Color;

namespace Solvonix.Core
{
    public class TextCellViewModel : BaseCellViewModel
    {
        private string _title;
        private Color _textColor;
        private FontInfo _font;

        public string Title
        {
            get => _title;
            set => SetProperty(ref _title, value);
        }

        public Color TextColor
        {
            get => _textColor;
            set => SetProperty(ref _textColor, value);
        }

        public FontInfo Font
        {
            get => _font;
            set => SetProperty(ref _font, value);
        }

        public int FontSizeMedium => Font.SizeOrDefaultMedium;

        public TextCellViewModel(string title, Color bgColor, Color textColor, int? size = null, bool isBold = true)
        {
            Title = title;
            BackgroundColor = bgColor;
            TextColor = textColor;
            Font = new FontInfo
            {
                Size = size,
                IsBold = isBold
            };
        }
    }
}
