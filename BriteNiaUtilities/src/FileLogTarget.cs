/*
 * A log target that appends each message as one line to a file, opening and closing the file for
 * every write. The constructor picks the final path and writes one empty line as a check; a failed
 * check only shows an error box.
 */
using System;
using System.IO;
using BriteNia.Utilities;

namespace BriteNia.Utilities
{
	
	/// <summary>
	/// Log system will send log messages to this class
	/// </summary>
	public class FileLogTarget : ILogTarget
	{
		/// <summary>
		/// Log file name
		/// </summary>
		private String m_fileName;

		/// <summary>
		/// Log file name
		/// </summary>
		public String FileName
		{
			get{
				return m_fileName;
			}
		}
		
		/// <summary>
		/// Class initialization
		/// </summary>
		/// <param fileName="_fileName">file name where log must me stored</param>
		public FileLogTarget(String _fileName, bool force)
		{
			m_fileName = _fileName;

			// If we can not write in the current directory, log will be in the user/application settings folder
			// Trying to prevent writting errors when using the application from a CD, for instance
			if (!force)
			{
				// Unless force is set, the name goes into the current directory when that drive is
				// removable, and into the user's application data folder otherwise.
				String curdir = System.Environment.CurrentDirectory;
				String cwdLog = curdir + "\\" + m_fileName;

				String userDir = System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData);
				String userLog = userDir + "\\" + m_fileName;

				// The drive is the root of the path, for example C:\ from C:\app\log.txt.
				String drive = Path.GetPathRoot(cwdLog);
				DriveInfo d = new DriveInfo(drive);
				if (d.DriveType == DriveType.Removable)
				{
					m_fileName = cwdLog;
				}
				else
				{
					m_fileName = userLog;
				}
			}

			try
			{
				//Sample write operation: an empty line
				using (StreamWriter w = new StreamWriter(m_fileName, true))
				{
					w.WriteLine("");
				}
			}
			catch (Exception)
			{
				GUIUtils.ShowError("Error initializing the logging system. The logs will not be written");
			}
		}
		
		/// <summary>
		/// Process new log message
		/// </summary>
		/// <param name="logMessage">the log message to be stored</param>
		public void ProcessLogMessage(String logMessage) 
		{
			// Write failures are swallowed, so a message that cannot be written is lost without
			// notice.
			try
			{
				using (StreamWriter w = new StreamWriter(m_fileName, true))
				{
					w.WriteLine(logMessage);
				}
			}
			catch (Exception e){
				//Just ignoring this error...
				e.ToString();
			}
		}
	}
}
