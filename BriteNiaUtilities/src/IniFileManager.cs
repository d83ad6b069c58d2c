/*
 * Reads and writes single key values in an INI file through the Windows profile-string API. The
 * path is fixed at construction and picked through the local flag on every call, and no handle or
 * cache is kept between calls.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using System.Xml.Serialization;


namespace BriteNia.Utilities
{
	/// <summary>
	/// Utility class to manage ini files
	/// </summary>
	public class IniFileManager
	{
		[DllImport("kernel32")]
		static extern long WritePrivateProfileString(string section, string key, string val, string filePath);
        
		[DllImport("kernel32")]
		static extern int GetPrivateProfileString(string section, string key, string def, StringBuilder retVal, int size, string filePath);
        
		/// <summary>
		/// When true, reads and writes use m_userDirFile, otherwise m_cwdFile. The one-path
		/// constructor sets both to the same file, so the flag has no effect there.
		/// </summary>
		bool local = true;
		string m_cwdFile = "";
		string m_userDirFile = "";


		/// <summary>
		/// Constructor of Class
		/// </summary>
		/// <param name="cwd">Current working directory</param>
		/// <param name="userDir">Path to store log files for the current user</param>
		/// <param name="baseFileName">Base name for file</param>
		public IniFileManager(string cwd, string userDir, string baseFileName)
		{
			m_cwdFile = cwd + "\\" + baseFileName;
			m_userDirFile = userDir + "\\" + baseFileName;

			// The drive is the root of the current-directory path; a removable drive sets local to
			// false, so that path is used.
			String drive = Path.GetPathRoot(m_cwdFile);
			DriveInfo d = new DriveInfo(drive);
			if (d.DriveType == DriveType.Removable)
			{
				local = false;
			}
			else
			{
				local = true;
			}
		}

		/// <summary>
		/// Constructor of Class
		/// </summary>
		/// <param name="completePath">complete path of the ini file</param>
		public IniFileManager(string completePath)
		{
			m_cwdFile = completePath;
			m_userDirFile = completePath;
		}


		/// <summary>
		/// Writes a string value in an ini file  
		/// </summary>
		/// <param name="section">Section name where to write the value</param>
		/// <param name="key">Key for the value</param>
		/// <param name="value">Value to store</param>
		/// <returns>true if success, false if error</returns>
		public bool IniWriteValue(string section, string key, string value)
		{
			string iniFile = m_cwdFile;
			if (local)
			{
				iniFile = m_userDirFile;
			}

			int result = (int)WritePrivateProfileString(section, key, value, iniFile);
			// The API returns nonzero on success; the long result is narrowed to int before the
			// test.
			if (result != 0)
			{
				return true;
			}
			else
			{
				return false;
			}
		}


		/// <summary>
		/// Read a string value from an ini file
		/// </summary>
		/// <param name="section">The section to read, without [] marks</param>
		/// <param name="key">The key to read</param>
		/// <returns>The key value</returns>
		public string IniReadValue(string section, string key)
		{
			string iniFile = m_cwdFile;
			if (local)
			{
				iniFile = m_userDirFile;
			}

			//The local variable
			StringBuilder temp = new StringBuilder(255);
			int i = 0;

			//Check the existance of the ini file
			if (File.Exists(iniFile))
			{
				// Returns the number of characters copied into the 255-character buffer; longer
				// values come back cut short.
				i = GetPrivateProfileString(section, key, "", temp, 255, iniFile);
			}
			// A missing file, section or key, or an empty value, all yield an empty string.
			if (i > 0)
			{
				return temp.ToString();
			}
			else
			{
				return "";
			}
		}		
	}
}
