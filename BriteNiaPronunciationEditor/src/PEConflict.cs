/*
 * Holds one word present in both the current and the imported lexicon, with its two transcriptions
 * and the user's chosen resolution; only the resolution can change after construction.
 */
namespace BriteNia.PronunciationEditor
{
    internal class PEConflict
    {
        #region data
        private string m_word;
        private string m_existingTranscription;
        private string m_importedTranscription;
        private PEConflictAction m_whatToDo;
        #endregion data

        #region properties
        public string Word
        {
            get { return m_word; }
        }
        public string ExistingTranscription
        {
            get { return m_existingTranscription; }
        }
        public string ImportedTranscription
        {
            get { return m_importedTranscription; }
        }
        public PEConflictAction WhatToDo
        {
            get { return m_whatToDo; }
            // Set by the conflict dialog for each row the user changes.
            set { m_whatToDo = value; }
        }
        #endregion properties

        #region constructors
        public PEConflict(string word, string existingTranscription, string importedTranscription)
        {
            m_word = word;
            m_existingTranscription = existingTranscription;
            m_importedTranscription = importedTranscription;
            // Defaults to keeping the existing transcription, so a conflict the user never touches
            // keeps the current one.
            m_whatToDo = PEConflictAction.KEEPEXISTING;
        }
        #endregion constructors
    }
}
