/*
 * Loads window, control and message texts for several languages from one XML file and applies them
 * to Windows Forms. Init reads the language from an INI file, parses every language element into a
 * LocalResource stored by id, and picks the language to use. GetString and TranslateTexts then
 * read that language, so Init must succeed first. An empty string means "not found": texts are
 * only replaced when a non-empty translation exists, and only GetString falls back to en-US.
 */
using System;
using System.Threading;
using System.Globalization;
using System.IO;
using System.Resources;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Serialization;

namespace BriteNia.Utilities
{
    /// <summary>
    /// This class maintains all texts from the literals in languages
    /// </summary>
    class LocalResource
    {
        /// <summary>
        /// Which language this literals file is using
        /// </summary>
        private string m_language;

        /// <summary>
        /// This dictionary has all control names (key) and titles to show for this language
        /// </summary>
        private Dictionary<string, string> m_controlTexts;

        /// <summary>
        /// This dictionary has all message names (key) and messages to show for this language
        /// </summary>
        private Dictionary<string, string> m_messageTexts;

        /// <summary>
        /// Class constructor
        /// </summary>
        /// <param name="language">Language identifier</param>
        /// <param name="controlTexts">All control titles for this language</param>
        /// <param name="messageTexts">All messages for this language</param>
        internal LocalResource(string language, Dictionary<string, string> controlTexts, Dictionary<string, string> messageTexts)
        {
            // Keeps references to the two dictionaries that ReadAllStrings builds, one pair per
            // language element.
            m_language = language;
            m_controlTexts = controlTexts;
            m_messageTexts = messageTexts;
        }

        /// <summary>
        /// Gets a message text for this language
        /// </summary>
        /// <param name="id">message identifier</param>
        /// <returns>The string for the message</returns>
        internal string GetMessageText(string id)
        {
            // A null or unknown id gives an empty string, so an entry whose text is empty cannot
            // be told apart from a missing one.
            if (id == null)
            {
                return "";
            }
            if (m_messageTexts.ContainsKey(id))
            {
                return m_messageTexts[id];
            }
            else
            {
                return "";
            }
        }

        /// <summary>
        /// Gets a control title for this language
        /// </summary>
        /// <param name="id">control identifier</param>
        /// <returns>The string for the control</returns>
        internal string GetControlText(string id)
        {
            // Same rules as GetMessageText, but reads the control table; column headers are also
            // looked up here, by their Tag.
            if (id == null)
            {
                return "";
            }
            if (m_controlTexts.ContainsKey(id))
            {
                return m_controlTexts[id];
            }
            else
            {
                return "";
            }
        }
    }

    /// <summary>
    /// Simple class to get local texts from a xml file
    /// </summary>
    public class TextResourceManager
    {
        /// <summary>
        /// Default language.
        /// </summary>
        private const string c_defaultLanguage = "en-US";

        /// <summary>
        /// Which language this literals file is using
        /// </summary>
        private string m_language;

        /// <summary>
        /// This dictionary has all possible languages, each one with its own titles and messages
        /// </summary>
        private Dictionary<string, LocalResource> m_localResources;


        /// <summary>
        /// Class constructor
        /// </summary>
        public TextResourceManager()
        {
            // Empty until ReadAllStrings fills it; m_language stays null until Init runs.
            m_localResources = new Dictionary<string, LocalResource>();
        }

        /// <summary>
        /// Initializes the texts resource manager
        /// </summary>
        /// <param name="iniFileName">The name of the working ini file</param>
        /// <param name="langFileName">The XML file with all text definitions</param>
        /// <returns>True if everything has success, false if errors occurred</returns>
        public bool Init(string iniFileName, string langFileName)
        {
            // All four argument checks return false before any file is touched.
            if (iniFileName == null)
            {
                return false;
            }
            if (iniFileName.Length <= 0)
            {
                return false;
            }
            if (langFileName == null)
            {
                return false;
            }
            if (langFileName.Length <= 0)
            {
                return false;
            }

            // ReadDefaultLanguage returns en-US when the key is missing or empty, and an empty
            // string only when the INI file cannot be found, so this fallback covers only a
            // missing INI file.
            m_language = ReadDefaultLanguage(iniFileName, "ISOLanguage");
            if (m_language == "")
            {
                m_language = c_defaultLanguage;
            }

            // A missing or malformed XML file ends Init with false; languages loaded by an earlier
            // call stay in the dictionary.
            bool success = ReadAllStrings(langFileName);
            if (!success)
            {
                return false;
            }

            // When the chosen language has no entry, the fallback order is en-US if present, then
            // the first key the dictionary enumerates, then failure with no language usable.
            if (!m_localResources.ContainsKey(m_language))
            {
                if (m_localResources.ContainsKey(c_defaultLanguage))
                {
                    //We must use the default language that should always be English but none was configured in the XML file
                    m_language = c_defaultLanguage;                    
                }
                else if (m_localResources.Count > 0)
                {
                    //Use the first one
                    foreach (string st in m_localResources.Keys)
                    {
                        m_language = st;
                        break;
                    }
                }
                else
                {
                    //Error!. No languages found
                    return false;
                }
            }
            // Sets the calling thread's UI culture to the chosen language. If .NET rejects the
            // name, the thread gets en-US while m_language keeps the rejected name, so texts still
            // come from that language's XML entries.
            try
            {
                Thread.CurrentThread.CurrentUICulture = new CultureInfo(m_language);
            }
            catch (System.ArgumentException)
            {
                //The configured language is not installed in the computer so we use English instead
                Thread.CurrentThread.CurrentUICulture = new CultureInfo(c_defaultLanguage);
            }
            return true;
        }

        /// <summary>
        /// Gets a string from the resource manager
        /// </summary>
        /// <param name="id">string identifier</param>
        /// <returns>The string, or empty string if not found</returns>
        public string GetString(string id)
        {
            // A null or empty id returns an empty string before any lookup.
            if (id == null)
            {
                return "";
            }
            if (id.Length <= 0)
            {
                return "";
            }

            string result = "";
            LocalResource thisLanguage;

            if (!m_localResources.ContainsKey(m_language))
            {
                return "";
            }

            thisLanguage = m_localResources[m_language];
            result = thisLanguage.GetMessageText(id);

            // Falls back to en-US only when the current language has no non-empty text. Example:
            // with m_language de-DE, an id defined only under en-US returns the English text; an
            // id defined in neither returns an empty string.
            if (result == "" && m_localResources.ContainsKey(c_defaultLanguage))
            {
                //Use the default language
                LocalResource defaultLanguage = m_localResources[c_defaultLanguage];
                result = defaultLanguage.GetMessageText(id);                
            }
            return result;
        }

        /// <summary>
        /// Translates all the texts from the controls
        /// </summary>
        /// <param name="formToTranslate">The form to translate</param>
        /// <returns>True if success, false if error</returns>
        public bool TranslateTexts(Form formToTranslate)
        {
            // Returns false without changing anything when there is no form or the current
            // language is not loaded.
            if (formToTranslate == null)
            {
                return false;
            }
            if (!m_localResources.ContainsKey(m_language))
            {
                return false;
            }

            //Get all the controls of the selected language
            LocalResource thisLanguage = m_localResources[m_language];

            //Translate the text from the form and its controls
            string itemId = formToTranslate.Name;
            // The form's own caption is keyed by its Name. No control text falls back to en-US, so
            // untranslated items keep their designer text.
            string itemText = thisLanguage.GetControlText(itemId);
            if (itemText != "")
            {
                formToTranslate.Text = itemText;
            }

            // Every nested control, with children listed before their parent; the form itself is
            // not in the list.
            List<Control> allControls = GetAllControls(formToTranslate);
            foreach (Control c in allControls)
            {
                itemId = c.Name;
                itemText = thisLanguage.GetControlText(itemId);
                if (itemText != "")
                {
                    c.Text = itemText;
                    // In Windows Forms text, & marks a keyboard mnemonic, so it is removed for
                    // screen readers: &Open gives Open. The old accessible description is cleared
                    // so it cannot contradict the new text.
                    c.AccessibleName = itemText.Replace("&", "");
                    c.AccessibleDescription = "";
                }
            }

            //Get all menu items and toolstrip items and translate texts
            List<ToolStripItem> allMenuItems = GetAllMenuItems(allControls);
            foreach (ToolStripItem ti in allMenuItems)
            {
                itemId = ti.Name;
                itemText = thisLanguage.GetControlText(itemId);
                if (itemText != "")
                {
                    string shortcutKeys = "";

                    //ToolStripMenuItem has no constructor from ToolStripItem
                    System.Type t = ti.GetType();
                    // Compares the exact type name, so subclasses of ToolStripMenuItem get no
                    // shortcut suffix.
                    if (t.Name == "ToolStripMenuItem")
                    {
                        ToolStripMenuItem mi = (ToolStripMenuItem)ti;
                        Keys sk = mi.ShortcutKeys;
                        // No shortcut prints as None, which is turned into an empty string.
                        shortcutKeys = sk.ToString();
                        if (shortcutKeys == "None") {
                            shortcutKeys = "";
                        }

                        // Worked example: a value printed as "S, Control" becomes "S,Control",
                        // splits into S and Control, sorts to Control, S and joins as Control+S.
                        // An empty string splits into one empty entry and joins back to an empty
                        // string.
                        string[] keyNames = shortcutKeys.Replace(" ","").Split(',');

                        //Smart shortcut keys. Put Control first and Alt/Shift if present
                        KeyComparer kc = new KeyComparer();
                        Array.Sort(keyNames, kc);
                        shortcutKeys = String.Join("+", keyNames);
                           
                    }

                    ti.Text = itemText;
                    ti.AccessibleName = itemText.Replace("&","");
                    // Example: the text &Save with Control+S gives the accessible name "Save -
                    // Control+S."; without a shortcut the name is "Save.".
                    if (shortcutKeys != "")
                    {
                        ti.AccessibleName = ti.AccessibleName + " - " + shortcutKeys;
                    }
                    ti.AccessibleName = ti.AccessibleName + ".";
                    ti.AccessibleDescription = "";
                }
            }

            //Get all toolbar buttons and translate text
            List<ToolStripItem> allToolBarButtons = GetAllToolBarButtons(allControls);
            // Toolbar items get plain text and an accessible name, with no shortcut suffix or
            // trailing period.
            foreach (ToolStripItem ti in allToolBarButtons)
            {
                itemId = ti.Name;
                itemText = thisLanguage.GetControlText(itemId);
                if (itemText != "")
                {
                    ti.Text = itemText;
                    ti.AccessibleName = itemText.Replace("&", "");
                    ti.AccessibleDescription = "";
                }
            }

            //Get all Columnheaders in a ListView
            List<ColumnHeader> allColumnHeaders = GetAllColumnHeaders(allControls);
            foreach (ColumnHeader i in allColumnHeaders)
            {
                // Column headers are matched by their Tag, not their Name. The Tag must be a
                // string or null, and a null Tag leaves the header unchanged.
                string headerTag = (string)i.Tag;
                string headerName = thisLanguage.GetControlText(headerTag);
                if (headerName != "")
                {
                    i.Text = headerName;
                }
            }
            return true;
        }

        /// <summary>
        /// Reads the default language from an ini file
        /// </summary>
        /// <param name="iniFile">the working ini file to read the configured language</param>
        /// <param name="languageKind">if "Language" it will return a language for the user interface, if "ISOLanguage" it will be used for the voice to speak</param>
        /// <returns></returns>
        string ReadDefaultLanguage(string iniFile, string languageKind)
        {
            // A null, empty or nonexistent INI name gives an empty string; a readable file without
            // the key gives en-US.
            if (iniFile == null)
            {
                return "";
            }
            if (iniFile.Length <= 0)
            {
                return "";
            }
            if (!File.Exists(iniFile))
            {
                return "";
            }

            //First look in current directory
            String curdir = System.Environment.CurrentDirectory;

            // Both paths are the current directory joined with iniFile, so the removable-drive
            // choice inside IniFileManager makes no difference here. iniFile is expected as a name
            // relative to the current directory, which matches the File.Exists check above.
            IniFileManager iniFileManager = new IniFileManager(curdir, curdir, iniFile);
            // The section name is passed as written, leading backslash included. languageKind
            // chooses the key: ISOLanguage from Init, or Language from GetCurrentUILanguage.
            string language = iniFileManager.IniReadValue("\\LocalizationLanguage", languageKind);
            if (language == "")
            {
                language = c_defaultLanguage;
            }
            return language;
        }

        /// <summary>
        /// The same lookup with the Language key: it gives en-US when the key is absent and an
        /// empty string when the file is missing.
        /// </summary>
        public string GetCurrentUILanguage(string iniFile)
        {
            return ReadDefaultLanguage(iniFile, "Language");
        }

        bool ReadAllStrings(string langFile)
        {
            if (!File.Exists(langFile))
            {
                return false;
            }

            //Open the XML file to search the STRINGTABLE element and read all languages
            XmlDocument stringsDocument = new XmlDocument();
            // With no resolver, external DTDs and entities that the XML file refers to are not
            // fetched.
            stringsDocument.XmlResolver = null;
            try
            {
                stringsDocument.Load(langFile);
            }
            catch (Exception e)
            {
                // A read or parse error is shown in a message box with the full exception text,
                // and no languages are added.
                GUIUtils.ShowError("There has been an error loading the interface file. Please check your installation.\nDetails are:\n" + e.ToString(), "Error");
                return false;
            }

            // Finds language elements at any depth, not only under the root.
            XmlNodeList allLanguages = stringsDocument.GetElementsByTagName("language");
            foreach (XmlNode thisLanguage in allLanguages)
            {
                string language = GetLanguageName(thisLanguage);

                Dictionary<string, string> controls = GetAllControls(thisLanguage);
                Dictionary<string, string> messages = GetAllMessages(thisLanguage);
                LocalResource localStrings = new LocalResource(language, controls, messages);

                // Uses indexer assignment, so a later language element with the same id replaces
                // the earlier one instead of throwing.
                m_localResources[language] = localStrings;
            }
            return true;
        }

        private string GetLanguageName(XmlNode languageNode)
        {
            // Every language element must carry an id attribute; its value becomes the dictionary
            // key and the culture name later passed to CultureInfo.
            XmlNode attrId = languageNode.Attributes.GetNamedItem("id");
            return attrId.Value;
        }
        private Dictionary<string, string> GetAllControls(XmlNode languageNode)
        {
            Dictionary<string, string> result = new Dictionary<string,string>();
            XmlNodeList childNodes = languageNode.ChildNodes;
            XmlNode controlsNode = null;

            // Only the first child named controls is read. Further controls elements are ignored,
            // and a language without one gets an empty table.
            foreach (XmlNode n in childNodes)
            {
                if (n.Name == "controls")
                {
                    controlsNode = n;
                    break;
                }
            }
            if (controlsNode == null)
            {
                return result;
            }

            XmlNodeList thisNodes = controlsNode.ChildNodes;
            foreach (XmlNode n in thisNodes)
            {
                // Each child needs an id attribute. Its whole inner text, including the text of
                // nested elements, is the translation, and a repeated id keeps the last text.
                XmlNode attrId = n.Attributes.GetNamedItem("id");
                string thisId = attrId.Value;
                string thisText = n.InnerText;
                result[thisId] = thisText;
            }
            return result;
        }

        private Dictionary<string, string> GetAllMessages(XmlNode languageNode)
        {
            Dictionary<string, string> result = new Dictionary<string, string>();
            XmlNodeList childNodes = languageNode.ChildNodes;
            XmlNode messagesNode = null;

            foreach (XmlNode n in childNodes)
            {
                // Same shape as the controls table: the first messages child is read, and each
                // entry is keyed by its id attribute.
                if (n.Name == "messages")
                {
                    messagesNode = n;
                    break;
                }
            }
            if (messagesNode == null)
            {
                return result;
            }

            XmlNodeList thisNodes = messagesNode.ChildNodes;
            foreach (XmlNode n in thisNodes)
            {
                XmlNode attrId = n.Attributes.GetNamedItem("id");
                string thisId = attrId.Value;
                string thisText = n.InnerText;
                result[thisId] = thisText;
            }
            return result;
        }


        private static List<Control> GetAllControls(Control form)
        {
            List<Control> result = new List<Control>();
            // Depth-first: a control's descendants appear in the list before the control itself.
            foreach (Control c in form.Controls)
            {
                //If the control has child controls add them to the list
                result.AddRange(GetAllControls(c));
                //Add this control
                result.Add(c);
            }
            return result;
        }

        private static List<ToolStripItem> GetAllMenuItems(List<Control> allControls)
        {
            List<ToolStripItem> result = new List<ToolStripItem>();
            foreach (Control c in allControls)
            {
                // An exact type test: only controls that are MenuStrip itself are searched, not
                // subclasses.
                if (c.GetType().Equals(typeof(MenuStrip)))
                {
                    foreach (ToolStripItem s in ((MenuStrip)c).Items)
                    {
                        // If this is a menu then we need to go deeper recursivly
                        List<ToolStripItem> subMenu = GetAllMenuItemsFromItem(s);
                        // Submenu entries are listed before the item that opens them.
                        result.AddRange(subMenu);

                        result.Add(s);
                    }
                }
            }
            return result;
        }


        private static List<ToolStripItem> GetAllMenuItemsFromItem(ToolStripItem parent)
        {
            List<ToolStripItem> result = new List<ToolStripItem>();
            //notice that we need to use IsAssignableFrom instead of Equals here because target types are generally subtypes of the 
            //types returned by GetType.
            if (parent.GetType().IsAssignableFrom(typeof(ToolStripMenuItem)))
            {
                // The check above admits ToolStripMenuItem and its base types, which are abstract,
                // so in practice only ToolStripMenuItem instances are expanded; separators and
                // other items return an empty list.
                ToolStripMenuItem menu = (ToolStripMenuItem)parent;
                foreach (ToolStripItem s in menu.DropDownItems)
                {
                    // If this is a menu then we need to go deeper recursivly
                    if (typeof(ToolStripItem).IsAssignableFrom(s.GetType()))
                    {
                        // Every entry of DropDownItems is a ToolStripItem, so the check above
                        // always passes; recursion stops at items that are not menu items.
                        result.AddRange(GetAllMenuItemsFromItem(s));
                        result.Add(s);
                    }
                }
            }
            return result;
        }
        private List<ToolStripItem> GetAllToolBarButtons(List<Control> allControls)
        {
            List<ToolStripItem> result = new List<ToolStripItem>();
            foreach (Control c in allControls)
            {
                // Holds for a control whose type is ToolStrip itself. MenuStrip and StatusStrip
                // are subclasses and fail it, so menu items are not collected a second time here.
                if (c.GetType().IsAssignableFrom(typeof(ToolStrip)))
                {
                    foreach (ToolStripItem i in ((ToolStrip)c).Items)
                    {
                        result.Add(i);
                    }
                }
            }
            return result;
        }

        private List<System.Windows.Forms.ColumnHeader> GetAllColumnHeaders(List<Control> allControls)
        {
            List<ColumnHeader> result = new List<ColumnHeader>();
            foreach (Control c in allControls)
            {
                // The same test for ListView: a plain ListView passes, while subclasses of it do
                // not.
                if (c.GetType().IsAssignableFrom(typeof(ListView)))
                {
                    foreach (ColumnHeader i in ((ListView)c).Columns)
                    {
                        result.Add(i);
                    }
                }
            }
            return result;
        }
    }
}
