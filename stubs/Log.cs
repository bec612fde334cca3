// Stand-in for the host's common log library: the host's output pane, here standard error.

using System;

namespace BusinessObjects.Bridges.Common.Log
{
	public enum MessageType
	{
		Failure
	}

	/// <summary>
	/// The host's panes a message can go to.
	/// </summary>
	public enum Pane
	{
		Output
	}

	/// <summary>
	/// Writes messages to the host's panes.
	/// </summary>
	public class LogConsole
	{
		private LogConsole()
		{
		}

		/// <summary>
		/// Writes <paramref name="message"/>, marked with its type, to standard error.
		/// </summary>
		public static void WriteMessage(string message, MessageType type, Pane pane)
		{
			Console.Error.WriteLine(type.ToString() + ": " + message);
		}
	}
}
