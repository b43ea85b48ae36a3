/*
 * Holds the bound values for one inbox row: id, title, summary, sent date, icon URL, unread state
 * and date accessibility text. Setters use SetProperty so bindings see each change, and the icon
 * URL falls back to a placeholder image.
 */
using MvvmCross.Commands;
using MvvmCross.ViewModels;

namespace Solvonix.Core
{
    public class InboxXFCellViewModel : BaseCellViewModel
    {
        string _messageId, _title, _summary, _sentDate, _iconUrl;
        bool _unread;
        string _messageDateAccessibilityText;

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
                // A blank, null or whitespace-only URL is swapped for ImageStrings.img_no_image
                // and saved into _iconUrl without SetProperty. No change notification is raised
                // for that substitution, and later reads return the placeholder.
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
        
    }
}
