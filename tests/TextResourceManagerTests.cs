/*
 * Tests TextResourceManager against small language XML files written into a fresh current
 * directory. Init takes the language from the ini and loads the XML; GetString looks up messages,
 * and TranslateTexts puts control texts on a form and its items. Each test calls InFolderWith
 * first because the file names passed to Init are bare and resolve against the current directory.
 * Texts has a complete en-US language and an es-ES language with a single message, which lets the
 * tests check how missing texts fall back to other languages.
 */
using System;
using System.IO;
using System.Windows.Forms;
using BriteNia.Utilities;
using Xunit;

namespace BriteNia.Tests
{
    public class TextResourceManagerTests
    {
        /// <summary>
        /// Control texts are keyed by a control's Name, or by a column's Tag. es-ES defines only
        /// Hello, so every other lookup in Spanish must fall back to English.
        /// </summary>
        const string Texts =
            "<languages>" +
            "<language id='en-US'>" +
            "<controls><text id='TestForm'>Test</text><text id='OkButton'>&amp;OK</text><text id='SaveItem'>&amp;Save</text>" +
            "<text id='PrintButton'>&amp;Print</text><text id='NameColumn'>Name</text></controls>" +
            "<messages><text id='Hello'>Hello</text><text id='Bye'>Bye</text></messages>" +
            "</language>" +
            "<language id='es-ES'><messages><text id='Hello'>Hola</text></messages></language>" +
            "</languages>";

        /// <summary>
        /// Makes the current directory a new folder holding lang.xml with the given text and,
        /// unless isoLanguage is null, test.ini naming that language.
        /// </summary>
        static void InFolderWith(string xml, string isoLanguage)
        {
            Environment.CurrentDirectory = TestSupport.NewFolder();
            File.WriteAllText("lang.xml", xml);
            if (isoLanguage != null)
            {
                // Only ISOLanguage under LocalizationLanguage is written; the tests show this is
                // the key Init reads to choose the language.
                new IniFileManager(Path.GetFullPath("test.ini")).IniWriteValue("\\LocalizationLanguage", "ISOLanguage", isoLanguage);
            }
        }

        [Fact]
        public void UsesTheIniLanguageWithEnglishForMissingMessages()
        {
            InFolderWith(Texts, "es-ES");
            TextResourceManager texts = new TextResourceManager();

            Assert.True(texts.Init("test.ini", "lang.xml"));

            Assert.Equal("Hola", texts.GetString("Hello"));
            Assert.Equal("Bye", texts.GetString("Bye"));
            // A message found in neither language gives an empty string instead of an error.
            Assert.Equal("", texts.GetString("Missing"));
        }

        [Fact]
        public void FallsBackToEnglishThenToTheFirstLanguage()
        {
            // de-DE is not in the file, yet Init still succeeds and uses en-US, so Hello stays
            // English.
            InFolderWith(Texts, "de-DE");
            TextResourceManager texts = new TextResourceManager();
            Assert.True(texts.Init("test.ini", "lang.xml"));
            Assert.Equal("Hello", texts.GetString("Hello"));

            // With no ini and no en-US, the first language in the file is used, so Hello gives
            // "Bonjour".
            InFolderWith("<languages><language id='fr-FR'><messages><text id='Hello'>Bonjour</text></messages></language></languages>", null);
            texts = new TextResourceManager();
            Assert.True(texts.Init("test.ini", "lang.xml"));
            Assert.Equal("Bonjour", texts.GetString("Hello"));
        }

        [Fact]
        public void InitFailsWithoutNamesTextsOrLanguages()
        {
            InFolderWith("<languages/>", "en-US");
            TextResourceManager texts = new TextResourceManager();

            // Each call fails for a different reason: an empty ini name, an empty xml name, a
            // missing xml file, and an xml with no language element.
            Assert.False(texts.Init("", "lang.xml"));
            Assert.False(texts.Init("test.ini", ""));
            Assert.False(texts.Init("test.ini", "missing.xml"));
            Assert.False(texts.Init("test.ini", "lang.xml"));
        }

        [Fact]
        public void InitShowsAnErrorForMalformedXml()
        {
            // The unclosed root makes the XML unparsable. Unlike the failures above, this one
            // shows an Error box, which AnswerBox answers with OK so that Init can return false.
            InFolderWith("<languages>", "en-US");
            bool loaded = true;

            string caption = TestSupport.AnswerBox(() => loaded = new TextResourceManager().Init("test.ini", "lang.xml"), DialogResult.OK);

            Assert.Equal("Error", caption);
            Assert.False(loaded);
        }

        [Fact]
        public void TranslatesTheFormControlsMenusToolbarsAndColumns()
        {
            InFolderWith(Texts, "en-US");
            TextResourceManager texts = new TextResourceManager();
            Assert.True(texts.Init("test.ini", "lang.xml"));

            using (Form form = new Form())
            {
                form.Name = "TestForm";
                Button ok = new Button { Name = "OkButton" };
                MenuStrip menu = new MenuStrip();
                ToolStripMenuItem file = new ToolStripMenuItem("File");
                // The shortcut is set so that the accessible name asserted below includes it.
                ToolStripMenuItem save = new ToolStripMenuItem { Name = "SaveItem", ShortcutKeys = Keys.Control | Keys.S };
                file.DropDownItems.Add(save);
                menu.Items.Add(file);
                ToolStrip toolbar = new ToolStrip();
                ToolStripButton print = new ToolStripButton { Name = "PrintButton" };
                toolbar.Items.Add(print);
                ListView list = new ListView();
                // Columns are matched by Tag, not by their text: the header "Column" becomes
                // "Name" through the id in the Tag.
                ColumnHeader column = list.Columns.Add("Column");
                column.Tag = "NameColumn";
                form.Controls.AddRange(new Control[] { ok, menu, toolbar, list });

                // TranslateTexts also reaches nested menu items, toolbar buttons and list columns,
                // not only the form's direct controls.
                Assert.True(texts.TranslateTexts(form));

                Assert.Equal("Test", form.Text);
                Assert.Equal("&OK", ok.Text);
                // The accessible name is the text without its ampersand. For a menu item, its
                // shortcut is appended: "&Save" gives "Save - Control+S.".
                Assert.Equal("OK", ok.AccessibleName);
                Assert.Equal("&Save", save.Text);
                Assert.Equal("Save - Control+S.", save.AccessibleName);
                // "File" has no Name that matches an id, so its text is left as it was.
                Assert.Equal("File", file.Text);
                Assert.Equal("Print", print.AccessibleName);
                Assert.Equal("Name", column.Text);
            }
        }

        [Fact]
        public void ReadsTheUILanguageFromTheIniInTheCurrentDirectory()
        {
            InFolderWith(Texts, "es-ES");
            TextResourceManager texts = new TextResourceManager();
            // GetCurrentUILanguage reads the Language key, not ISOLanguage, so with Language unset
            // it gives en-US even though ISOLanguage is es-ES.
            Assert.Equal("en-US", texts.GetCurrentUILanguage("test.ini"));

            new IniFileManager(Path.GetFullPath("test.ini")).IniWriteValue("\\LocalizationLanguage", "Language", "fr-FR");

            Assert.Equal("fr-FR", texts.GetCurrentUILanguage("test.ini"));
        }
    }
}
