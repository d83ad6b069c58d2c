/*
 * Thin wrappers over the Windows Forms message box for errors, warnings, information, debug notes
 * and questions. Each call is modal and blocks the calling thread until the user closes the box,
 * and the one-argument overloads supply a fixed caption.
 */
using System;
using System.Windows.Forms;
using System.Diagnostics;

namespace BriteNia.Utilities
{
	public static class GUIUtils
	{
		
		/// <summary>
		/// Shows the error meassage in the screen
		/// </summary>
        /// <param name="message">message to show</param>
        /// <param name="caption">caption of the MessageBox</param>
        static public void ShowError(String message, String caption)
        {
            System.Windows.Forms.MessageBox.Show(message, caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
		/// <summary>
		/// Shows the error meassage in the screen
		/// </summary>
        /// <param name="message">message to show</param>
        static public void ShowError(String message)
        {
            ShowError(message, "Error");
        }

		/// <summary>
		/// Shows the warning meassage in the screen
		/// </summary>
        /// <param name="message">message to show</param>
        /// <param name="caption">caption of the MessageBox</param>
        static public void ShowWarning(String message, String caption)
        {
            // Warnings have no one-argument overload, so callers must always give a caption.
            System.Windows.Forms.MessageBox.Show(message, caption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

		/// <summary>
		/// Shows the info meassage in the screen
		/// </summary>
        /// <param name="message">message to show</param>
        /// <param name="caption">caption of the MessageBox</param>
		static public void ShowInfo(String message, String caption)
		{
			System.Windows.Forms.MessageBox.Show(message, caption, MessageBoxButtons.OK, MessageBoxIcon.Information);
		}	

		/// <summary>
		/// Shows the info meassage in the screen
		/// </summary>
        /// <param name="message">message to show</param>
        public static void ShowInfo(String message)
        {
            ShowInfo(message, "Info");
        }

        /// <summary>
        /// Shows a debug message
        /// </summary>
        /// <param name="message">message to show</param>
        [Conditional("DEBUG")]
        public static void ShowDebug(String message)
        {
            // Because of the Conditional attribute, calls to ShowDebug are left out entirely when
            // the calling code is compiled without the DEBUG symbol, and their arguments are not
            // evaluated either.
            System.Windows.Forms.MessageBox.Show(message, "Debug message", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }


        /// <summary>
        /// Asks a question
        /// </summary>
        /// <param name="text">Text of the question</param>
        /// <param name="caption">Title of the question dialog</param>
        /// <returns>true if Yes was pressed, false otherwise</returns>
        static public bool AskYesNo(String text, String caption)
        {
            DialogResult result = System.Windows.Forms.MessageBox.Show(text, caption, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            // With Yes and No buttons, any answer other than Yes is false.
            return result == DialogResult.Yes;
        }

        /// <summary>
        /// Returns the raw result: Yes, No or Cancel, and Cancel is also what closing the box or
        /// pressing Esc gives.
        /// </summary>
        static public DialogResult AskYesNoCancel(String text, String caption)
        {
            return System.Windows.Forms.MessageBox.Show(text, caption, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
        }
	}
}
