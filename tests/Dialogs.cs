using System;
using System.IO;
using System.Windows.Forms;
using Xunit;

// Configuration and the network are singletons, and forms want one thread at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Proofs.Tests
{
    /// <summary>
    /// Helpers shared by the tests: dialogs driven through their own buttons, and files.
    /// </summary>
    static class Dialogs
    {
        public static T Find<T>(Control form, string name) where T : Control
        {
            return (T)form.Controls.Find(name, true)[0];
        }

        /// <summary>
        /// Shows the form as a dialog; once it is shown, edit runs and the named button is clicked.
        /// </summary>
        public static DialogResult Click(Form form, string button, Action edit = null)
        {
            form.Shown += delegate
            {
                if (edit != null) edit();
                Find<Button>(form, button).PerformClick();
                if (form.Visible) form.Close();
            };
            using (form) return form.ShowDialog();
        }

        public static string TempFile(string text)
        {
            string path = Path.GetTempFileName();
            File.WriteAllText(path, text, Unarch5.Configuration.encoding);
            return path;
        }
    }
}
