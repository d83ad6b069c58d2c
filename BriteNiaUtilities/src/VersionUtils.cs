/*
 * Reads a version number from an INI key and inserts a dot after its first character.
 */
using System;
using System.Security;
using System.Security.Cryptography;
using System.Windows.Forms;

using System.Xml.Serialization;

using BriteNia.Utilities;

namespace BriteNia.Utilities
{
	/// <summary>
	/// Utility class to help inserting manually-written versions in auto-generated files.
	/// </summary>
	public class VersionUtils
	{

		/// <summary>
		/// Reads the ini file to get the different elements of the version.
		/// </summary>
		/// <param name="fileName">Name of file to read.</param>
		/// <param name="section">Section from where to read.</param>
		/// <param name="key">Key value from where to read.</param>
		/// <returns>The value with the proper format.</returns>
		public static string getVersion(string fileName, string section,string key)
		{
			IniFileManager ifm = new IniFileManager(fileName);
			string newVersion = ifm.IniReadValue(section,key);
			// An empty string means the key is missing or empty. It is returned early because
			// Insert at index 1 would throw on an empty string.
			if(newVersion.Equals(""))
			{
				return newVersion;
			}
			//Compose the version with the proper separation.
			newVersion = newVersion.Insert(1,".");
			// Example: 123 becomes 1.23 and 5 becomes "5."; only one dot is ever added.
			return newVersion;
		}
	}
}
