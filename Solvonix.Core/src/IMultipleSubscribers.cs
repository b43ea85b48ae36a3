namespace Solvonix.Core
{
    /// <summary>
    /// Marks a view model of which several instances may be alive at once; each of its message
    /// subscriptions gets its own tag (see BaseViewModel.SubscribeForMessage).
    /// </summary>
    public interface IMultipleSubscribers
    {
    }
}
