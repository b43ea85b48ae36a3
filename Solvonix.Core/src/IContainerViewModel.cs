namespace Solvonix.Core
{
    /// <summary>
    /// Marks the tab container screens; the presenter shows these as containers rather than pushing
    /// them.
    /// </summary>
    public interface IContainerViewModel
    {
    }
}
