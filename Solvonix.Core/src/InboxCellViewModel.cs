/*
 * Holds the bindable fields for one inbox row. Every setter goes through SetProperty, so changes
 * raise property notifications. InboxMessageDetail view models deserialize this type from JSON and
 * read its MessageId, Title and SentDate.
 */
using MvvmCross.Commands;
using MvvmCross.ViewModels;

namespace Solvonix.Core
{
    public class InboxCellViewModel : BaseCellViewModel
    {
        string _messageId, _title, _summary, _sentDate, _iconUrl;
        bool _unread;
        string _messageDateAccessibilityText;
        string _cellAccessibilityText;

        public string MessageId
        {
            get => _messageId;
            set => SetProperty(ref _messageId, value);
        }

        public string Title
        {
            get => _title;
            set => SetProperty(ref _title, value);
        }

        public string Summary
        {
            get => _summary;
            set => SetProperty(ref _summary, value);
        }

        public string SentDate
        {
            get => _sentDate;
            set => SetProperty(ref _sentDate, value);
        }

        public string IconUrl
        {
            get
            {
                // A null, empty or whitespace URL is replaced by the ImageStrings.img_no_image
                // placeholder. The replacement is written straight to the field, bypassing
                // SetProperty, so it raises no change notification; later reads return the
                // placeholder until a new value is set.
                if (string.IsNullOrWhiteSpace(_iconUrl))
                {
                    _iconUrl = ImageStrings.img_no_image;
                }
                return _iconUrl;
            }
            set => SetProperty(ref _iconUrl, value);
        }

        public bool Unread
        {
            get => _unread;
            set => SetProperty(ref _unread, value);
        }

        public string MessageDateAccessibilityText
        {
            get => _messageDateAccessibilityText;
            set => SetProperty(ref _messageDateAccessibilityText, value);
        }

        public string CellAccessibilityText
        {
            get => _cellAccessibilityText;
            set => SetProperty(ref _cellAccessibilityText, value);
        }

    }
}
