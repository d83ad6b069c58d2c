namespace BriteNia.PronunciationEditor
{
    /// <summary>
    /// What an import does with a word present in both lexicons. Each name is also the id of the
    /// message that shows the action.
    /// </summary>
    internal enum PEConflictAction
    {
        KEEPEXISTING,
        USEIMPORTED
    }
}
