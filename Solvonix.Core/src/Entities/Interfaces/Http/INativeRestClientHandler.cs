/*
 * Exposes one HttpMessageHandler, the type that HttpClient is built on.
 */
using System.Net.Http;

namespace Solvonix.Core.Entities.Interfaces.Http
{
	public interface INativeRestClientHandler
    {
        HttpMessageHandler MessageHandler { get; }
    }
}
