using System;
using System.Collections.Generic;
using System.Windows.Forms;
using BriteNia.Utilities;

namespace BriteNia.PronunciationEditor
{
    /// <summary>
    /// Starts the editor's dialogs with the interface texts shipped beside the program.
    /// </summary>
    static class Program
    {
        /// <summary>
        /// With no arguments shows the About dialog. Otherwise the arguments are taken three at a
        /// time as word, existing and imported transcription for the conflict dialog, and after
        /// OK each word is written out with the action chosen for it.
        /// </summary>
        [STAThread]
        internal static void Main(string[] args)
        {
            TextResourceManager resourceManager = new TextResourceManager();
            if (!resourceManager.Init("PronunciationEditor.ini", "PronunciationEditor.xml"))
            {
                GUIUtils.ShowError("The interface texts could not be loaded. Please check your installation.");
                return;
            }

            if (args.Length == 0)
            {
                Application.Run(new PEAboutDialog(resourceManager));
                return;
            }

            Dictionary<string, PEConflict> conflicts = new Dictionary<string, PEConflict>();
            for (int i = 0; i + 2 < args.Length; i += 3)
            {
                conflicts[args[i]] = new PEConflict(args[i], args[i + 1], args[i + 2]);
            }
            PEConflictHandlerDialog dialog = new PEConflictHandlerDialog(resourceManager);
            dialog.setConflictData(conflicts);
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                foreach (PEConflict conflict in conflicts.Values)
                {
                    Console.WriteLine(conflict.Word + " " + conflict.WhatToDo);
                }
            }
        }
    }
}
