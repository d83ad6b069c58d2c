/*
 * Drives the editor's Program.Main from start to finish. Each test sets the current directory to a
 * folder with or without the editor's files, starts Main, and uses TestSupport.Answer to act on
 * the first window Main opens. The tests then check captions, control texts and what Main printed
 * to the console. Run redirects Console.Out around the call, so the printed actions can be
 * compared as one string. Conflicts is passed as Main's arguments; each group of a word and two
 * pronunciations becomes one row of the conflicts list.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using BriteNia.PronunciationEditor;
using BriteNia.Utilities;
using Xunit;

namespace BriteNia.Tests
{
    public class PronunciationEditorTests
    {
        /// <summary>
        /// These are read in triples of word, first pronunciation and second pronunciation, so this
        /// array yields exactly two rows: tomato first and potato second.
        /// </summary>
        static readonly string[] Conflicts = { "tomato", "t@meItoU", "t@mA:t@U", "potato", "p@teItoU", "p@tA:t@U" };

        /// <summary>
        /// Starts the program with args and answers its first window; returns what it printed.
        /// </summary>
        static string Run(string[] args, Action<Form> answer)
        {
            // The writer is kept because Console.SetOut affects the whole process, and later tests
            // must print to the real console again.
            TextWriter console = Console.Out;
            StringWriter output = new StringWriter();
            Console.SetOut(output);
            try
            {
                TestSupport.Answer(() => Program.Main(args), answer);
            }
            finally
            {
                // Restoring inside finally still happens when answer fails and Answer rethrows
                // that failure.
                Console.SetOut(console);
            }
            return output.ToString();
        }

        /// <summary>
        /// Column 3 of each row holds the action chosen for that word; the texts come back in row
        /// order, for example { "Use imported", "Keep existing" }.
        /// </summary>
        static string[] Actions(ListView list)
        {
            return list.Items.Cast<ListViewItem>().Select(item => item.SubItems[3].Text).ToArray();
        }

        [Fact]
        public void StartsWithTheAboutDialogAndItsVersion()
        {
            // The editor folder holds the ini and language files that the about dialog reads,
            // which is where the version label's "1.0" comes from.
            Environment.CurrentDirectory = TestSupport.EditorFolder;
            string caption = null;

            // With no arguments, Main opens the about dialog instead of the conflicts dialog;
            // clicking Close below lets Main return.
            Run(new string[0], about =>
            {
                caption = about.Text;
                Assert.Equal("1.0", TestSupport.Find<Label>(about, "versionLabel").Text);
                Button close = TestSupport.Find<Button>(about, "CloseButton");
                Assert.Equal("Close", close.AccessibleName);
                close.PerformClick();
            });

            Assert.Equal("About Pronunciation Editor", caption);
        }

        [Fact]
        public void DoesNotStartWithoutItsTexts()
        {
            // An empty folder has neither the ini nor the texts, so Main shows an Error box
            // instead of a dialog; closing it lets Main return.
            Environment.CurrentDirectory = TestSupport.NewFolder();

            string caption = TestSupport.Answer(() => Program.Main(new string[0]), window => window.Close());

            Assert.Equal("Error", caption);
        }

        [Fact]
        public void ResolvesConflictsAndPrintsTheActionsAfterOK()
        {
            Environment.CurrentDirectory = TestSupport.EditorFolder;

            string printed = Run(Conflicts, dialog =>
            {
                ListView list = TestSupport.Find<ListView>(dialog, "ConflictsListView");
                Button keep = TestSupport.Find<Button>(dialog, "KeepButton");
                Button overwrite = TestSupport.Find<Button>(dialog, "OverwriteButton");
                Assert.Equal(new[] { "tomato", "t@meItoU", "t@mA:t@U", "Keep existing" }, list.Items[0].SubItems.Cast<ListViewItem.ListViewSubItem>().Select(cell => cell.Text));
                Assert.Equal("potato", list.Items[1].Text);
                // Each row starts as "Keep existing", and the per-row buttons stay disabled until
                // a row is selected.
                Assert.False(keep.Enabled || overwrite.Enabled);

                list.Items[0].Selected = true;
                Assert.True(keep.Enabled && overwrite.Enabled);
                // Overwrite changes only the selected first row; potato keeps its default.
                overwrite.PerformClick();
                Assert.Equal(new[] { "Use imported", "Keep existing" }, Actions(list));
                // The All buttons change every row, whether or not the row is selected.
                TestSupport.Find<Button>(dialog, "KeepAllButton").PerformClick();
                Assert.Equal(new[] { "Keep existing", "Keep existing" }, Actions(list));
                TestSupport.Find<Button>(dialog, "OverwriteAllButton").PerformClick();
                Assert.Equal(new[] { "Use imported", "Use imported" }, Actions(list));
                // Keep again changes only row 0, so row 1 keeps the "Use imported" set by
                // Overwrite All.
                keep.PerformClick();
                Assert.Equal(new[] { "Keep existing", "Use imported" }, Actions(list));
                list.Items[0].Selected = false;
                Assert.False(keep.Enabled || overwrite.Enabled);

                // Apply makes Main print one line per row: the word, a space, and the action in
                // uppercase with its spaces removed.
                TestSupport.Find<Button>(dialog, "ApplyButton").PerformClick();
            });

            Assert.Equal("tomato KEEPEXISTING" + Environment.NewLine + "potato USEIMPORTED" + Environment.NewLine, printed);
        }

        [Fact]
        public void ShowsTheIniLanguageAndPrintsNothingAfterCancel()
        {
            // Only the ini and xml are copied into a fresh folder, so changing the language here
            // leaves the shared editor folder untouched.
            string folder = TestSupport.NewFolder();
            foreach (string file in new[] { "PronunciationEditor.ini", "PronunciationEditor.xml" })
            {
                File.Copy(Path.Combine(TestSupport.EditorFolder, file), Path.Combine(folder, file));
            }
            // ISOLanguage set to es-ES makes the dialog take its caption, column headers and
            // action labels from the Spanish texts.
            new IniFileManager(Path.Combine(folder, "PronunciationEditor.ini")).IniWriteValue("\\LocalizationLanguage", "ISOLanguage", "es-ES");
            Environment.CurrentDirectory = folder;
            string caption = null;

            string printed = Run(Conflicts, dialog =>
            {
                caption = dialog.Text;
                ListView list = TestSupport.Find<ListView>(dialog, "ConflictsListView");
                Assert.Equal("Palabra", list.Columns[0].Text);
                Assert.Equal(new[] { "Mantener la actual", "Mantener la actual" }, Actions(list));
                TestSupport.Find<Button>(dialog, "OverwriteAllButton").PerformClick();
                // Cancel after Overwrite All discards every choice, so Main prints nothing and
                // printed is empty.
                TestSupport.Find<Button>(dialog, "CancelImportButton").PerformClick();
            });

            Assert.Equal("Conflictos en la importación", caption);
            Assert.Equal("", printed);
        }
    }
}
