using System;

namespace ElnoNix {
	// Binding generator output that ILoggerListenerImplementor expects: the arguments of ILoggerListener.onLog
	// (the generated ILoggerListener file is not in the tree).
	public partial class LoggerEventArgs : global::System.EventArgs {
		public LoggerEventArgs (int priority, global::Java.Lang.Throwable? throwable, string? message)
		{
			Priority = priority;
			Throwable = throwable;
			Message = message;
		}

		public int Priority { get; }
		public global::Java.Lang.Throwable? Throwable { get; }
		public string? Message { get; }
	}
}
