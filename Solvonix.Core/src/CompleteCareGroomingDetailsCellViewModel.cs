/*
 * Prepares a details cell from a CompleteCareItem. Each of four text lines and the action link is
 * shown only when it has text, and the third line is also split into separate date and time texts.
 * The action link gets a spoken label and a command that runs the caller's action.
 */
using System;
using Xamarin.Essentials;
using MvvmCross.Commands;
using Solvonix.DataObjects;

namespace Solvonix.Core
{
    public class CompleteCareGroomingDetailsCellViewModel : BaseCellViewModel
    {
        private string _line1Text;
        private bool _line1Visible;

        private string _line2Text;
        private bool _line2Visible;

        private string _line3Text;
        private bool _line3Visible;

        private string _line4Text;
        private bool _line4Visible;

        private string _actionLinkText;
        private bool _actionLinkVisible;

        private string _actionLinkAccessibilityText;

        private string _dateText;
        private string _timeText;

        public string Line1Text { get => _line1Text; set => SetProperty(ref _line1Text, value); }
        public bool Line1Visible { get => _line1Visible; set => SetProperty(ref _line1Visible, value); }

        public string Line2Text { get => _line2Text; set => SetProperty(ref _line2Text, value); }
        public bool Line2Visible { get => _line2Visible; set => SetProperty(ref _line2Visible, value); }

        public string Line3Text { get => _line3Text; set => SetProperty(ref _line3Text, value); }
        public bool Line3Visible { get => _line3Visible; set => SetProperty(ref _line3Visible, value); }

        public string Line4Text { get => _line4Text; set => SetProperty(ref _line4Text, value); }
        public bool Line4Visible { get => _line4Visible; set => SetProperty(ref _line4Visible, value);}    

        public string ActionLinkText { get => _actionLinkText; set => SetProperty(ref _actionLinkText, value); }
        public bool ActionLinkVisible { get => _actionLinkVisible; set => SetProperty(ref _actionLinkVisible, value); }

        public string ActionLinkAccessibilityText { get => _actionLinkAccessibilityText; set => SetProperty(ref _actionLinkAccessibilityText, value);}

        public string DateText { get => _dateText; set => SetProperty(ref _dateText, value); }
        public string TimeText { get => _timeText; set => SetProperty(ref _timeText, value); }

        public IMvxCommand ActionLinkCommand { get; private set; }

        public CompleteCareGroomingDetailsCellViewModel(CompleteCareItem item, Action commandAction, int ordinal, Func<int> getTotalNumberOfSubCatItems, string subCatItemType)
        {
            try
            {
                Tag = "SubCategoryDependentItemTag";

                // Lines are hidden when null or empty. The action link is also hidden when it
                // holds only whitespace.
                Line1Visible = !string.IsNullOrEmpty(item.Line1Text);
                Line2Visible = !string.IsNullOrEmpty(item.Line2Text);
                Line3Visible = !string.IsNullOrEmpty(item.Line3Text);
                Line4Visible = !string.IsNullOrEmpty(item.Line4Text);
                ActionLinkVisible = !string.IsNullOrWhiteSpace(item.ActionLinkText);

                Line1Text = item.Line1Text;
                Line2Text = item.Line2Text;
                Line3Text = item.Line3Text;
                Line4Text = item.Line4Text;

                // The first space-separated token of Line3Text becomes the date, and the rest,
                // with leading spaces trimmed, becomes the time. For "A B C", DateText is "A" and
                // TimeText is "B C".
                var splitTime = item?.Line3Text?.Split(' ');
                var calenderDate = splitTime?[0];
                // If the first token is empty, as with a leading space or empty text, the whole
                // trimmed line becomes the time and DateText is empty. Replace removes every
                // occurrence of the first token, not only the leading one, so "A B A" gives the
                // time "B ".
                var time = string.IsNullOrEmpty(calenderDate)
                    ? item?.Line3Text?.TrimStart()
                    : item?.Line3Text?.Replace(calenderDate, "")?.TrimStart();

                DateText = calenderDate;
                TimeText = time;

                ActionLinkText = item.ActionLinkText;
                // Screen readers read the link text followed by its role. On iOS the label also
                // gets an activation hint.
                ActionLinkAccessibilityText = ActionLinkText + " link, button";

                if (Xamarin.Essentials.DeviceInfo.Platform == DevicePlatform.iOS)
                {
                    ActionLinkAccessibilityText = ActionLinkText + " link, button,Double tap to Activate";
                }
                ActionLinkCommand = new MvxCommand(commandAction);
            }
            catch
            {
            }
        }
    }
}
