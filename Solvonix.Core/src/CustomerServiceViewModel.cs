/*
 * Four small list-cell view models whose display text comes from the localized strings resource
 * when each one is constructed. The settable properties go through SetProperty, so a bound view is
 * notified when a value changes. The constructors assign through the properties rather than the
 * fields, so those notifications fire from the start. Only the remove-number cell has a read-only
 * title, which is looked up again on every read and never raises a change notification.
 */
using Solvonix.Core.Resources.Localization;

namespace Solvonix.Core
{
    public class CustomerServiceViewModel : BaseCellViewModel
	{
        string _title;
        public string Title
        {
            get { return _title; }
            set { SetProperty(ref _title, value); }
        }

        string _subtitle;
        public string Subtitle
        {
            get { return _subtitle; }
            set { SetProperty(ref _subtitle, value); }
        }

        string _availability;
        public string Availability
        {
            get { return _availability; }
            set { SetProperty(ref _availability, value); }
        }

        public CustomerServiceViewModel()
        {
            Title = strings.hear_from_you;
            Subtitle = strings.team_available;
            Availability = strings.team_hours;
        }
    }

    public class EmailCellViewModel : BaseCellViewModel
    {
        string _title;
        public string Title
        {
            get { return _title; }
            set { SetProperty(ref _title, value); }
        }
        string _subtitle;
        public string Subtitle
        {
            get { return _subtitle; }
            set { SetProperty(ref _subtitle, value); }
        }
        public EmailCellViewModel()
        {
            // The localized email subscriptions text is converted with ToTitleCase before display,
            // unlike the other titles, which are shown as stored.
            Title = strings.email_subscriptions.ToTitleCase();
            Subtitle = strings.communication_changes;
        }
    }

    public class MobileCellViewModel : BaseCellViewModel
    {
        string _title;
        public string Title
        {
            get { return _title; }
            set { SetProperty(ref _title, value); }
        }
        /// <summary>
        /// The constructor does not set this, so it stays 0 until a caller assigns it.
        /// </summary>
        float _topMargin;
        public float TopMargin
        {
            get { return _topMargin; }
            set { SetProperty(ref _topMargin, value); }
        }
        public MobileCellViewModel()
        {
            Title = strings.mobile;
        }
    }

    public class SMSRemoveNumberCellViewModel : BaseCellViewModel
    {
        public string Title => strings.remove_this_number;
    }
}
