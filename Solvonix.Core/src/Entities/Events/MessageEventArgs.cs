using System;

namespace Solvonix.Core.Entities.Events
{
    /// <summary>
    /// An event that carries one message, e.g. the new connectivity state ("Online").
    /// </summary>
    public class MessageEventArgs : EventArgs
    {
        public MessageEventArgs(string message)
        {
            Message = message;
        }

        public string Message { get; }
    }
}
