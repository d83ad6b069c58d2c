/*
 * Builds an about box: the constructor creates the designer controls, translates their texts
 * through the shared resource manager, replaces the version label text and sets the window icon,
 * and clicking the link starts a process on the link's text.
 */
using System.Windows.Forms;
using System.Diagnostics;
using BriteNia.Utilities;
using System;
using System.Drawing;

namespace BriteNia.PronunciationEditor
{
    public partial class PEAboutDialog : Form
    {
        #region data
        private TextResourceManager m_resourceManager;

        #endregion data

        #region constructors
        internal PEAboutDialog(TextResourceManager resourceManager)
        {
            // Must run first, since the translation and version steps below write to controls it
            // creates.
            InitializeComponent();

            m_resourceManager = resourceManager;

            // we also set the locale on the About form
            m_resourceManager.TranslateTexts(this);

			// we extract the version number from the version file
			versionLabel.Text = VersionUtils.getVersion(@"..\version.txt", "inkey", "version");

            this.Icon = Icon.ExtractAssociatedIcon(Application.ExecutablePath);

        }
        #endregion constructors

        #region event handlers
        private void CloseButton_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }
        #endregion event handlers


        private void URLLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Starts whatever the label text holds, so a translated or edited label text changes
            // what gets opened.
            Process.Start(UrlLabel.Text);
        }

		private void PEAboutDialog_Load(object sender, EventArgs e)
		{
		}

    }
}
