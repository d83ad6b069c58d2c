/*
 * An example of the library's calls as its users make them. It takes a folder: logs each step to
 * a file there, lists the folder with the digest of each file, writes and reads a version in an
 * INI file there, expands a text with the folder as working directory and maps a language id.
 */
using System;
using System.IO;
using BriteNia.Utilities;

namespace BriteNia.Utilities.Example
{
	static class Program
	{
		static void Main(string[] args)
		{
			string folder = Path.GetFullPath(args[0]);

			Logging.Instance.AddTarget(new FileLogTarget(Path.Combine(folder, "example.log"), true));
			Logging.Instance.AddLogMessage("Listing " + folder);
			foreach (string entry in FileUtils.GetFilesRecursive(folder))
			{
				Console.WriteLine("[" + entry + "] " + FileUtils.MD5hash(Path.Combine(folder, entry)));
			}

			Logging.Instance.AddLogMessage("Writing the version");
			string iniFile = Path.Combine(folder, "example.ini");
			new IniFileManager(iniFile).IniWriteValue("inkey", "version", Directory.GetFileSystemEntries(folder).Length + "0");
			Console.WriteLine("Version: " + VersionUtils.getVersion(iniFile, "inkey", "version"));

			Logging.Instance.AddLogMessage("Expanding the environment");
			Console.WriteLine(FileUtils.ReplaceEnvironment("%ACATTS% is in %env.HOME%", folder));

			Logging.Instance.AddLogMessage("Mapping the language id 2058");
			Console.WriteLine("Language: " + LangUtils.GetLanguageCode(LangUtils.GetRightLangId(2058)));
		}
	}
}
