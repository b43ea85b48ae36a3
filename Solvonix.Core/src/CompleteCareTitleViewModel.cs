/*
 * Holds a title, upper-cased with the current culture, and its bold color for a white-background
 * title cell with target height 20. A null title throws on ToUpper.
 */
using System;
using System.Drawing;

namespace Solvonix.Core
{
    public class CompleteCareTitleViewModel : BaseCellViewModel
    {
        private string _title;
        private System.Drawing.Color _titleColorBold;

        public string Title { get => _title; set => SetProperty(ref _title, value); }

        public Color TitleColorBold { get => _titleColorBold; set => SetProperty(ref _titleColorBold, value); }

        public CompleteCareTitleViewModel(string title, Color titleColor)
        {
            Title = title.ToUpper();
            TitleColorBold = titleColor;
            CellHeightTarget = 20;
            BackgroundColor = Colors.White;
        }
    }
}
