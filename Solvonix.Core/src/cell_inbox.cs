using Xamarin.Forms;

namespace Solvonix.Core
{
    /// <summary>
    /// Inbox row (InboxCellViewModel): the message title, its date and whether it is unread.
    /// </summary>
    public class cell_inbox : BaseContentView
    {
        public cell_inbox()
        {
            var title = new Label();
            title.SetBinding(Label.TextProperty, nameof(InboxCellViewModel.Title));
            var date = new Label();
            date.SetBinding(Label.TextProperty, nameof(InboxCellViewModel.SentDate));
            var unread = new BoxView { WidthRequest = 8, HeightRequest = 8, Color = Color.Blue };
            // The dot shows only while Unread is true. All paths resolve against the row's
            // BindingContext.
            unread.SetBinding(IsVisibleProperty, nameof(InboxCellViewModel.Unread));
            Content = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                Children = { unread, new StackLayout { Children = { title, date } } }
            };
            // Gives the whole row one accessible name, taken from CellAccessibilityText.
            this.SetBinding(AutomationProperties.NameProperty, nameof(InboxCellViewModel.CellAccessibilityText));
        }
    }
}
