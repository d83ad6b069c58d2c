/*
 * The contract for log destinations: Logging passes each formatted line here.
 */
using System;

namespace BriteNia.Utilities
{
	/// <summary>
	/// Interface for log targets. Write here all output classes for the log
	/// </summary>
	public interface ILogTarget
	{
		void ProcessLogMessage(String logMessage);
	}
}
