/*
 * A view model for a month-and-year expiration picker cell. Value shows "MM/YYYY" built from
 * MonthValue and YearValue, and setting Value parses text such as "7/26" into those two numbers.
 * SetMonth and SetYear, called from the picker, close it, rebuild the spoken label and notify the
 * entry-valid command. IsValidExpirationDate checks the pair against today's month.
 */
using System;
using System.Text;
using System.Threading.Tasks;
using MvvmCross;
using MvvmCross.Commands;

namespace Solvonix.Core
{
    public class ExpirationPickerCellViewModel : BaseCellViewModel
    {
        /// <summary>
        /// SetYear and SetMonth call this without a null check, so the constructor needs a non-null
        /// command.
        /// </summary>
        private IMvxCommand _entryValidCommand;
        private bool _showArrowImage = true;
        private IMvxCommand _changeDateCommand;
        private string _hint;
        private bool _isShowingExpirationPicker;
        private string _accessibilityLabel;

        public IMvxCommand ChangeDateCommand =>
            _changeDateCommand ?? (_changeDateCommand = new MvxCommand(HandleDateChange));

        public string Hint
        {
            get => _hint;
            set => SetProperty(ref _hint, value);
        }

        public bool IsFromXFView { get; set; }

        /// <summary>
        /// Is empty until both parts are non-zero. For example, month 3 and year 2027 give
        /// "03/2027".
        /// </summary>
        public string Value
        {
            get
            {
                if (MonthValue == 0 || YearValue == 0)
                {
                    return "";
                }
                else
                {
                    return $"{MonthValue.ToString("d2")}/{YearValue}";
                }
            }
            // Text that cannot be parsed leaves the previous month and year unchanged, but the
            // label is still rebuilt.
            set
            {
                SetExpirationDateFromEntry(value);
                UpdateAccessibilityLabel();
            }
        }

        public bool IsShowingExpirationPicker
        {
            get => _isShowingExpirationPicker;
            set => SetProperty(ref _isShowingExpirationPicker, value);
        }

        public bool ShowArrowImage
        {
            get => _showArrowImage;
            set
            {
                SetProperty(ref _showArrowImage, value);
                UpdateAccessibilityLabel();
            }
        }

        public string AccessibilityLabel
        {
            get => _accessibilityLabel;
            set => SetProperty(ref _accessibilityLabel, value);
        }
        /// <summary>
        /// These plain properties raise no notifications. Callers raise the change for Value
        /// themselves.
        /// </summary>
        public int YearValue { get; set; }
        public int MonthValue { get; set; }

        public ExpirationPickerCellViewModel(IMvxCommand entryValidCommand)
        {
            Hint = "MM/YYYY";
            UpdateAccessibilityLabel();
            _entryValidCommand = entryValidCommand;
        }

        /// <summary>
        /// Announces the expanded state before opening the picker.
        /// </summary>
        private void HandleDateChange()
        {
            ExpiryDropDownAnnounanceStateAccessibilityText("Expiry Date selction Dropdown, Currently Expanded");
            IsShowingExpirationPicker = true;
        }

        /// <summary>
        /// Tracing "7/26": it splits into "7" and "26", the short year becomes "2026", and the
        /// result is month 7, shown as "07/2026". Ranges are not checked here, so month 13 is
        /// stored and only IsValidExpirationDate rejects it.
        /// </summary>
        private void SetExpirationDateFromEntry(string text)
        {
            if (string.IsNullOrWhiteSpace(text))
            {
                return;
            }

            var parts = text.Split('/');

            if (parts.Length != 2)
            {
                return;
            }

            if (parts[1].Length < 4)
            {
                parts[1] = $"20{parts[1]}";
            }

            if (!int.TryParse(parts[0], out var month))
            {
                return;
            }

            if (!int.TryParse(parts[1], out var year))
            {
                return;
            }

            MonthValue = month;
            YearValue = year;
            RaisePropertyChanged(() => Value);
        }

        /// <summary>
        /// Always returns true.
        /// </summary>
        public bool SetYear(int year)
        {
            IsShowingExpirationPicker = false;
            YearValue = year;
            UpdateAccessibilityLabel();
            RaisePropertyChanged(() => Value);
            _entryValidCommand.RaiseCanExecuteChanged();

            return true;
        }

        public bool SetMonth(int month)
        {
            IsShowingExpirationPicker = false;
            MonthValue = month;
            UpdateAccessibilityLabel();
            RaisePropertyChanged(() => Value);
            _entryValidCommand.RaiseCanExecuteChanged();

            return true;
        }

        /// <summary>
        /// Only the year and month are compared. A year before the current one is rejected
        /// here, and so is a month outside 1 to 12.
        /// </summary>
        public bool IsValidExpirationDate()
        {
            if (MonthValue == 0 || YearValue == 0 ||
                MonthValue < 1 || MonthValue > 12 || YearValue < DateTime.Today.Year ||
                (YearValue == DateTime.Today.Year && MonthValue < DateTime.Today.Month))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Builds, for example, "EXPIRES field. Current value: 03/2027." It adds "Disabled." when
        /// the arrow is hidden.
        /// </summary>
        public void UpdateAccessibilityLabel()
        {
            var _accessibilityLabel = new StringBuilder();
            var fieldTitle = "EXPIRES";
            _accessibilityLabel.Append($"{fieldTitle} field. ");
            if (ShowArrowImage == false) _accessibilityLabel.Append($"Disabled. ");
            var _valueLabel = "";
            if (MonthValue != 0 && YearValue != 0)
                _valueLabel = $"{MonthValue.ToString("d2")}/{YearValue}";

            if (!string.IsNullOrEmpty(_valueLabel))
            {
                if (IsFromXFView)
                {
                    _accessibilityLabel.Append($"Current value: ");
                }
                else
                {
                    _accessibilityLabel.Append($"Current value: {_valueLabel}.");
                }
            }
            else if (IsFromXFView && !ShowArrowImage)
            {
                _accessibilityLabel.Append($"Current value: ");
            }

            AccessibilityLabel = _accessibilityLabel.ToString();
        }

        /// <summary>
        /// The optional delay defaults to 0, so the announcement goes out at once. Because the
        /// method is async void, callers cannot await it.
        /// </summary>
        private async void ExpiryDropDownAnnounanceStateAccessibilityText(string text, int timeDelay = 0)
        {
            if (timeDelay > 0)
                await Task.Delay(timeDelay);

            Mvx.IoCProvider.Resolve<IPlatformService>().AccessibilityAnnouncement(text);
        }
    }
}
