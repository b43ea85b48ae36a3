namespace Solvonix.Core
{
    /// <summary>
    /// The platform's own secure storage (the Android key store), read by SecureStoreService to move
    /// older values into the secure cache.
    /// </summary>
    public interface IPlatformSecureStore : Solvonix.SAL.ISecureStore
    {
    }
}
