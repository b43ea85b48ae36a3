namespace Solvonix.Droid
{
    /// <summary>
    /// Marks a container fragment that is one of the main tabs: it passes back presses on to its
    /// top child even at its root.
    /// </summary>
    public interface IMainTab
    {
    }
}
