/*
 * A process-wide logger reached through Instance and created on first access. Callers register
 * ILogTarget objects with AddTarget, and each Add...Message call formats one line and hands it to
 * every target in the order they were added.
 */
using System;
using System.Collections.Generic;
using BriteNia.Utilities;

namespace BriteNia.Utilities
{
	public class Logging
	{
		/// <summary>
		/// Singleton instance of the objet
		/// </summary>
		private static Logging m_instance;
		
		/// <summary>
		/// List of log destinations
		/// </summary>
		private List<ILogTarget> m_targets;
		
		/// <summary>
		/// Class constructor
		/// </summary>
		private Logging()
		{
			m_targets = new List<ILogTarget>();
		}
		
		/// <summary>
		/// Singleton constructor
		/// </summary>
		public static Logging Instance
		{
			get
			{
				// The first caller creates the shared instance along with its empty target list.
				if (m_instance == null) {
					m_instance = new Logging();
				}
				return m_instance;
			}
		}

		/// <summary>
		/// Configures the log to do several output operations
		/// </summary>
		/// <param name="newTarget">implements ILogTarget interface</param>
		public void AddTarget(ILogTarget newTarget)
		{
			m_targets.Add(newTarget);
		}

		/// <summary>
		/// Print a message in the selected outputs
		/// </summary>
		/// <param name="message">message to send to the log</param>
		private void SendLog(String message)
		{
			// There is no filtering by level, so every target receives every message. A target
			// added twice gets each line twice, and with no targets the message is dropped.
			foreach(ILogTarget outputHandler in m_targets)
			{
				outputHandler.ProcessLogMessage(message);
			}
		}

		/// <summary>
		/// Adds a debug message to the log
		/// </summary>
		/// <param name="message">message to add to the log</param>
		public void AddDebugMessage(String message)
		{
			// Example: AddDebugMessage("start") sends "DEBUG: <now> - start", with the time in the
			// current culture's default format.
			String printMessage = String.Format("DEBUG: {0} - {1}", DateTime.Now.ToString(), message);
			SendLog(printMessage);
		}

		/// <summary>
		/// Adds a log message to the log
		/// </summary>
		/// <param name="message">message to add to the log</param>
		public void AddLogMessage(String message)
		{
			String printMessage = String.Format("LOG: {0} - {1}", DateTime.Now.ToString(), message);
			SendLog(printMessage);
		}

		/// <summary>
		/// Adds a error message to the log
		/// </summary>
		/// <param name="message">message to add to the log</param>
		public void AddErrorMessage(String message)
		{
			String printMessage = String.Format("ERROR: {0} - {1}", DateTime.Now.ToString(), message);
			SendLog(printMessage);
		}
	}
}
