/*
 * Checks the shared helpers one by one: logging to file targets, recursive file listing, file
 * hashing, path variable expansion, message-box questions, INI reading and writing, version
 * formatting and language-code mapping. Tests that open a message box use TestSupport.AnswerBox,
 * which presses the box's button from a timer so that the blocking call returns. Most tests work
 * in a fresh temp folder. The unforced-log test writes to the application data folder and deletes
 * its file at the end.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Windows.Forms;
using BriteNia.Utilities;
using Xunit;

namespace BriteNia.Tests
{
    public class UtilitiesTests
    {
        [Fact]
        public void LogsEachLevelToEveryTargetInOrder()
        {
            string folder = TestSupport.NewFolder();
            // true uses the given path as it is; the unforced case below places the file in the
            // application data folder instead.
            FileLogTarget first = new FileLogTarget(Path.Combine(folder, "first.log"), true);
            FileLogTarget second = new FileLogTarget(Path.Combine(folder, "second.log"), true);
            // Logging.Instance is shared by the whole process, and this test does not remove its
            // two targets afterwards.
            Logging.Instance.AddTarget(first);
            Logging.Instance.AddTarget(second);

            Logging.Instance.AddDebugMessage("one");
            Logging.Instance.AddLogMessage("two");
            Logging.Instance.AddErrorMessage("three");

            foreach (FileLogTarget target in new[] { first, second })
            {
                string[] lines = File.ReadAllLines(target.FileName);
                // Each log begins with an empty line, then one line per message tagged with its
                // level; the ".+" in each pattern matches the text between the tag and the message
                // without checking it.
                Assert.Equal(4, lines.Length);
                Assert.Equal("", lines[0]);
                Assert.Matches("^DEBUG: .+ - one$", lines[1]);
                Assert.Matches("^LOG: .+ - two$", lines[2]);
                Assert.Matches("^ERROR: .+ - three$", lines[3]);
            }
        }

        [Fact]
        public void AnUnforcedLogGoesToTheApplicationDataFolder()
        {
            string userDir = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
            Directory.CreateDirectory(userDir);
            string name = "BriteNia.Tests." + Guid.NewGuid().ToString("N") + ".log";

            // ProcessLogMessage writes to this one target directly, without going through Logging.
            new FileLogTarget(name, false).ProcessLogMessage("written");

            string log = Path.Combine(userDir, name);
            Assert.Equal(new[] { "", "written" }, File.ReadAllLines(log));
            File.Delete(log);
        }

        [Fact]
        public void ALogThatCannotBeWrittenShowsAnError()
        {
            // The "missing" folder is never created, so the file cannot be opened; the constructor
            // shows an Error box instead of throwing.
            string log = Path.Combine(TestSupport.NewFolder(), "missing", "x.log");

            string caption = TestSupport.AnswerBox(() => new FileLogTarget(log, true), DialogResult.OK);

            Assert.Equal("Error", caption);
        }

        [Fact]
        public void ListsEveryFileAndFolderRelativeToTheRoot()
        {
            string folder = TestSupport.NewFolder();
            File.WriteAllText(Path.Combine(folder, "a.txt"), "a");
            Directory.CreateDirectory(Path.Combine(folder, "sub"));
            File.WriteAllText(Path.Combine(folder, "sub", "noextension"), "b");

            List<string> entries = FileUtils.GetFilesRecursive(folder);
            // The list is sorted only so it can be compared, because the order of the listing is
            // not checked.
            entries.Sort(StringComparer.Ordinal);

            // The root itself appears as "", and folders are listed alongside files, each path
            // relative to the root; a null or missing root gives an empty list.
            Assert.Equal(new[] { "", "a.txt", "sub", Path.Combine("sub", "noextension") }, entries);
            Assert.Empty(FileUtils.GetFilesRecursive(null));
            Assert.Empty(FileUtils.GetFilesRecursive(Path.Combine(folder, "missing")));
        }

        [Fact]
        public void HashesAFileAsHyphenatedUppercaseHex()
        {
            string file = Path.Combine(TestSupport.NewFolder(), "abc.txt");
            File.WriteAllText(file, "abc");

            // The expected value is the MD5 of the three bytes written above, written as uppercase
            // byte pairs joined by hyphens. A null or missing file gives "".
            Assert.Equal("90-01-50-98-3C-D2-4F-B0-D6-96-3F-7D-28-E1-7F-72", FileUtils.MD5hash(file));
            Assert.Equal("", FileUtils.MD5hash(null));
            Assert.Equal("", FileUtils.MD5hash(file + ".missing"));
        }

        [Fact]
        public void ReplacesTheWorkingDirectoryAndEnvironmentVariables()
        {
            Environment.SetEnvironmentVariable("BRITENIA_TEST", "value");

            // %ACATTS% becomes the second argument, and %env.NAME% becomes that environment
            // variable; the env prefix matches in either case.
            string result = FileUtils.ReplaceEnvironment(@"%ACATTS%\voices;%env.BRITENIA_TEST%;%ENV.BRITENIA_TEST%", @"C:\tts");

            Assert.Equal(@"C:\tts\voices;value;value", result);
        }

        [Fact]
        public void AskYesNoIsTrueOnlyForYes()
        {
            bool answer = false;

            // Setting the box's DialogResult closes it, and that result is what AskYesNo receives;
            // only Yes gives true.
            TestSupport.AnswerBox(() => answer = GUIUtils.AskYesNo("Go on?", "Question"), DialogResult.Yes);
            Assert.True(answer);
            TestSupport.AnswerBox(() => answer = GUIUtils.AskYesNo("Go on?", "Question"), DialogResult.No);
            Assert.False(answer);
        }

        [Fact]
        public void AskYesNoCancelGivesTheRawAnswer()
        {
            DialogResult answer = DialogResult.None;

            // Unlike AskYesNo, this returns the DialogResult itself, so a caller can tell Cancel
            // from No.
            TestSupport.AnswerBox(() => answer = GUIUtils.AskYesNoCancel("Save?", "Question"), DialogResult.Cancel);

            Assert.Equal(DialogResult.Cancel, answer);
        }

        [Fact]
        public void WritesAndReadsIniValuesThroughBothConstructors()
        {
            string folder = TestSupport.NewFolder();
            IniFileManager ini = new IniFileManager(Path.Combine(folder, "settings.ini"));
            // Reading from a file that does not exist yet gives "" instead of failing.
            Assert.Equal("", ini.IniReadValue("main", "name"));

            Assert.True(ini.IniWriteValue("main", "name", "first"));
            Assert.True(ini.IniWriteValue("main", "other", "kept"));
            // Writing a key again replaces its value and leaves the other keys in the section
            // alone.
            Assert.True(ini.IniWriteValue("main", "name", "second"));

            // The three-argument constructor names the same file from a folder and a name, so it
            // reads back what the first manager wrote.
            IniFileManager inFolder = new IniFileManager(folder, folder, "settings.ini");
            Assert.Equal("second", inFolder.IniReadValue("main", "name"));
            Assert.Equal("kept", inFolder.IniReadValue("main", "other"));
            Assert.Equal("", inFolder.IniReadValue("main", "missing"));
            Assert.Equal("", inFolder.IniReadValue("missing", "name"));
        }

        [Fact]
        public void ReadsAVersionWithADotAfterItsFirstDigit()
        {
            string file = Path.Combine(TestSupport.NewFolder(), "version.txt");
            // The .txt extension does not matter; the file is written and read in INI format.
            new IniFileManager(file).IniWriteValue("inkey", "version", "123");

            // A dot goes after the first character, so "123" gives "1.23"; a missing key gives ""
            // and is not changed.
            Assert.Equal("1.23", VersionUtils.getVersion(file, "inkey", "version"));
            Assert.Equal("", VersionUtils.getVersion(file, "inkey", "missing"));
        }

        [Fact]
        public void MapsLanguageIdentifiersNamesAndCodes()
        {
            // Only some identifiers are remapped: 2058 becomes 21514, while 1033 comes back
            // unchanged.
            Assert.Equal(21514, LangUtils.GetRightLangId(2058));
            Assert.Equal(1033, LangUtils.GetRightLangId(1033));

            Assert.Equal("عربية", LangUtils.GetRightLanguageName(new CultureInfo(1025)));
            // For cultures such as fr-FR, the result is simply the culture's NativeName.
            Assert.Equal(new CultureInfo("fr-FR").NativeName, LangUtils.GetRightLanguageName(new CultureInfo("fr-FR")));

            // 2058 and 21514 give the same code, and 1033 gives "".
            Assert.Equal("es-US", LangUtils.GetLanguageCode(2058));
            Assert.Equal("es-US", LangUtils.GetLanguageCode(21514));
            Assert.Equal("en-IN", LangUtils.GetLanguageCode(16393));
            Assert.Equal("", LangUtils.GetLanguageCode(1033));
        }
    }
}
