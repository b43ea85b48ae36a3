namespace Solvonix.SAL
{
    /// <summary>
    /// Defines wcToken cache invalidation behavior for a client.
    /// </summary>
    public interface IWCTokenClient
    {
        /// <summary>
        /// Drop cached wcTokens so the next request gets new ones.
        /// </summary>
        void InvalidateTokens();
    }
}
