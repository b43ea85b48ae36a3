using Xamarin.Forms;

namespace Solvonix.Core
{
    /// <summary>
    /// Shows one message of the push SDK's message center (Airship) by its id; the platform renderer
    /// loads the message body.
    /// </summary>
    public class MessageView : View
    {
        public static readonly BindableProperty MessageIdProperty = BindableProperty.Create(
            nameof(MessageId), typeof(string), typeof(MessageView), null);

        public string MessageId
        {
            get => (string)GetValue(MessageIdProperty);
            set => SetValue(MessageIdProperty, value);
        }
    }
}
