/*
 * Lists import conflicts in a four-column view and lets the user pick keep or overwrite for the
 * selected rows or for every row. Each change writes the localized action name into the row's last
 * column and sets WhatToDo on the matching PEConflict, found by the row's word. setConflictData
 * must be called before any button is used, because the handlers read m_conflicts. The caller
 * holds references to the same PEConflict objects and so sees the choices after the dialog closes.
 */
using System.Windows.Forms;
using BriteNia.Utilities;
using System.Text;
using System.Collections.Generic;
using System;
using System.Drawing;

namespace BriteNia.PronunciationEditor
{
    public partial class PEConflictHandlerDialog : Form
    {
        #region data
        /// <summary>
        /// Keys must equal each conflict's Word, since rows are matched back to conflicts by their
        /// first-column text.
        /// </summary>
        private Dictionary<string, PEConflict> m_conflicts;
        private TextResourceManager m_resourceManager;
        #endregion data

        #region constructors
        internal PEConflictHandlerDialog(TextResourceManager resourceManager)
        {
            InitializeComponent();

            m_resourceManager = resourceManager;

            // we also set the locale on this form
            resourceManager.TranslateTexts(this);

            this.Icon = Icon.ExtractAssociatedIcon(Application.ExecutablePath);
        }
        #endregion constructors

        #region public methods

        internal void setConflictData(Dictionary<string, PEConflict> conflicts)
        {
            m_conflicts = conflicts;
            
            // Redraw is suspended while the list is cleared and refilled, one row per conflict in
            // dictionary order.
            ConflictsListView.BeginUpdate();
            ConflictsListView.Items.Clear();

            ListViewItem item;

            foreach (PEConflict conflict in m_conflicts.Values)
            {
                item = new ListViewItem();

                // the name is in the first column
                item.SubItems[0].Text = conflict.Word;
                // the three following in the three others
                item.SubItems.Add(conflict.ExistingTranscription);
                item.SubItems.Add(conflict.ImportedTranscription);
                // The resource key is the enum member name, so a new conflict's row shows the text
                // stored under KEEPEXISTING unless its action was changed before this call.
                item.SubItems.Add(m_resourceManager.GetString(conflict.WhatToDo.ToString()));
                ConflictsListView.Items.Add(item);
            }
            ConflictsListView.EndUpdate();
            ConflictsListView.Refresh();
        }
        #endregion public methods

        #region event handlers
        private void KeepButton_Click(object sender, System.EventArgs e)
        {
            UpdateSelectedItems(PEConflictAction.KEEPEXISTING);
        }

        /// <summary>
        /// Applies the action to the selected rows only, updating both the shown text and the
        /// model; an empty selection changes nothing.
        /// </summary>
        private void UpdateSelectedItems(PEConflictAction action)
        {
            ListView.SelectedIndexCollection selected = ConflictsListView.SelectedIndices;

            ListViewItem item;
            string word;
            PEConflict conflict;

            foreach (int index in selected)
            {
                item = ConflictsListView.Items[index];
                word = item.SubItems[0].Text;

                // Throws KeyNotFoundException if the row's word is not a dictionary key.
                conflict = m_conflicts[word];

                // Index 3 is the action column, the fourth subitem added in setConflictData.
                item.SubItems[3].Text = m_resourceManager.GetString(action.ToString());
                conflict.WhatToDo = action;
            }
        }

        private void OverwriteButton_Click(object sender, System.EventArgs e)
        {
            UpdateSelectedItems(PEConflictAction.USEIMPORTED);
        }

        private void KeepAllButton_Click(object sender, System.EventArgs e)
        {
            UpdateAllItems(PEConflictAction.KEEPEXISTING);
        }

        /// <summary>
        /// Same update as UpdateSelectedItems, but over every row whatever is selected.
        /// </summary>
        private void UpdateAllItems(PEConflictAction action)
        {
            string word;
            PEConflict conflict;

            foreach (ListViewItem item in ConflictsListView.Items)
            {
                word = item.SubItems[0].Text;

                conflict = m_conflicts[word];

                item.SubItems[3].Text = m_resourceManager.GetString(action.ToString());
                conflict.WhatToDo = action;
            }
        }
        private void OverwriteAllButton_Click(object sender, System.EventArgs e)
        {
            UpdateAllItems(PEConflictAction.USEIMPORTED);
        }

        private void ConflictsListView_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // Keep and Overwrite act on the selection, so they are enabled only while at least one
            // row is selected.
            if (ConflictsListView.SelectedIndices.Count == 0)
            {
                KeepButton.Enabled = false;
                OverwriteButton.Enabled = false;
                return;
            }
            KeepButton.Enabled = true;
            OverwriteButton.Enabled = true;
        }
        #endregion event handlers

        private void PEConflictHandlerDialog_Load(object sender, EventArgs e)
        {

        }
    }
}
