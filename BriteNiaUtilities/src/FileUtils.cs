/*
 * Static helpers that list every file and folder under a directory as paths relative to it,
 * compute a file's MD5 digest as text, and expand placeholders and environment variables in a
 * string. The methods share no state, and a null or missing path gives an empty list or an empty
 * string.
 */
using System.Resources;
using System.Security.Cryptography;


using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.Xml.Serialization;


namespace BriteNia.Utilities
{
	/// <summary>
	/// Utility class to manage recipes
	/// </summary>
	public static class FileUtils
	{
		/// <summary>
		/// Get a list with all the files in a directory
		/// </summary>
		/// <param name="directory">Full path to a directory</param>
		/// <returns>List with relative path of all files and directories from a particular directory</returns>
		static public List<string> GetFilesRecursive(string directory)
		{
			List<string> result = new List<string>();

			//Check that the input parameters are correct
			if (directory == null)
			{
				return result;
			}
			if (!Directory.Exists(directory))
			{
				return result;
			}

			// A depth-first walk with an explicit stack: subfolders pushed last are visited first.
			Stack<string> stack = new Stack<string>();

			//Push the initial directory into the stack
			stack.Push(directory);

			string currentDirectory;
			while (stack.Count > 0)
			{
				currentDirectory = stack.Pop();
				// If GetFiles throws, the folder and its whole subtree are skipped; if only
				// GetDirectories throws, the folder's files and the folder itself stay listed.
				try
				{
					//Fill the result and add all the files and subdirectories to the stack
					result.AddRange(Directory.GetFiles(currentDirectory, "*.*"));
					result.Add(currentDirectory);
					foreach (string subDirectory in Directory.GetDirectories(currentDirectory))
					{
						stack.Push(subDirectory);
					}
				}
				catch
				{
					//Exception accessing thie direcotry
					//It seems that Directory.GetDirectories fails in C:\System Volume Information
				}
			}

			//Compose the final result removing the root directory
			List<string> resultRelative = new List<string>();
			foreach (string i in result)
			{
				// Replace drops every occurrence of the root. Example: with root C:\data, file
				// C:\data\a\b.txt gives \a\b.txt, then a\b.txt; the root itself becomes an empty
				// entry.
				string relativePath = i.Replace(directory, "");
				if (relativePath.StartsWith(Path.DirectorySeparatorChar.ToString()))
				{
					relativePath = relativePath.Substring(1);
				}
				resultRelative.Add(relativePath);
			}

			return resultRelative;
		}

		/// <summary>
		/// Get the md5 hash for a file
		/// </summary>
		/// <param name="filename">absolute path of a file</param>
		/// <returns>md5 hash as a string</returns>
		static public string MD5hash(string filename)
		{
			//Check the input parameter
			if (filename == null)
			{
				return "";
			}
			if (!File.Exists(filename))
			{
				return "";
			}
			MD5CryptoServiceProvider md5 = new MD5CryptoServiceProvider();

			byte[] hash;
			using (FileStream stream = File.OpenRead(filename))
			{
				hash = md5.ComputeHash(stream);
			}

			// Uppercase hex pairs joined by hyphens, such as 0A-1B-..., not bare hex.
			return BitConverter.ToString(hash);
		}

		/// <summary>
		/// Replace environment strings with real values
		/// </summary>
		/// <param name="value">input value with mnemonics</param>
		/// <param name="workingDir">the TTS working directory which will replace %ACATTS%</param>
		/// <returns>the input string with the environment variables formatted correctly</returns>
		static public string ReplaceEnvironment(string value, string workingDir)
		{
			string retValue = value;

			// %ACATTS% is replaced first. Then %env.TEMP% becomes %TEMP% for the system expansion,
			// while other casings such as %Env. stay unchanged.
			retValue = retValue.Replace("%ACATTS%", workingDir);
			retValue = retValue.Replace("%env.", "%");
			retValue = retValue.Replace("%ENV.", "%");
			retValue = System.Environment.ExpandEnvironmentVariables(retValue);

			return retValue;
		}
	}
}
