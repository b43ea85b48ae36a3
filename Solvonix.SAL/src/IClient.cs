/*
 * Common contract for service clients: clearing tokens and the asset bucket URL.
 */
using Solvonix.DataObjects;
using System.Net.Http;

namespace Solvonix.SAL
{
    public interface IClient
    {
        void InvalidateTokens();
        string AssetBucketUrl { get; }
    }
}
