using System;
using System.IO;
using System.Runtime.ExceptionServices;
using System.Windows.Forms;
using Xunit;

// The tests share the current directory and open windows, so they run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace BriteNia.Tests
{
    /// <summary>
    /// What the tests share: folders to work in, and a way to answer the window that a call opens.
    /// </summary>
    internal static class TestSupport
    {
        /// <summary>
        /// The folder that the editor is built into and started from, with its shipped files.
        /// </summary>
        internal static readonly string EditorFolder = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "..", "..", "..", "BriteNiaPronunciationEditor", "bin"));

        internal static string NewFolder()
        {
            string folder = Path.Combine(Path.GetTempPath(), "BriteNia.Tests", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            return folder;
        }

        /// <summary>
        /// Runs call, which opens a window and waits for it, and hands that window to answer once
        /// it is open. Returns the window's caption, or null when none opened. A failure inside
        /// answer closes the window and is thrown here.
        /// </summary>
        internal static string Answer(Action call, Action<Form> answer)
        {
            string caption = null;
            Exception failure = null;
            using (Timer timer = new Timer())
            {
                timer.Interval = 100;
                timer.Tick += delegate
                {
                    if (Application.OpenForms.Count == 0)
                    {
                        return;
                    }
                    timer.Stop();
                    Form window = Application.OpenForms[Application.OpenForms.Count - 1];
                    caption = window.Text;
                    try
                    {
                        answer(window);
                    }
                    catch (Exception e)
                    {
                        failure = e;
                        window.Close();
                    }
                };
                timer.Start();
                call();
            }
            if (failure != null)
            {
                ExceptionDispatchInfo.Capture(failure).Throw();
            }
            return caption;
        }

        /// <summary>
        /// Answers a message box with the given button.
        /// </summary>
        internal static string AnswerBox(Action call, DialogResult button)
        {
            return Answer(call, box => box.DialogResult = button);
        }

        internal static T Find<T>(Form form, string name) where T : Control
        {
            return (T)form.Controls.Find(name, true)[0];
        }
    }
}
