/*
 * Defines network state: an async connectivity check, a string of connection profiles and a change
 * event.
 */
using Solvonix.Core.Entities.Events;
using System;
using System.Threading.Tasks;

namespace Solvonix.Core.Entities.Interfaces.Http
{
	public interface IConnectivity
	{
		Task<bool> IsConnectedAsync();
		string ConnectionProfiles { get; }
		event EventHandler<MessageEventArgs> ConnectivityChanged;
	}
}
