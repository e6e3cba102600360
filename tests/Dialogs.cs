using System;
using System.Collections.Generic;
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

        public static IEnumerable<Control> All(Control parent)
        {
            foreach (Control child in parent.Controls)
            {
                yield return child;
                foreach (Control grandchild in All(child))
                    yield return grandchild;
            }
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

        /// <summary>
        /// A network read from an association file: one cluster an argument, words split at blanks.
        /// </summary>
        public static Lorrorel.SemanticNetwork Net(params string[] clusters)
        {
            Lorrorel.SemanticNetwork net = new Lorrorel.SemanticNetwork(Unarch5.Configuration.encoding);
            net.LoadFromFile(TempFile(string.Join("\n\n", clusters).Replace(' ', '\n')));
            return net;
        }

        /// <summary>
        /// The folder of the running executable, where the program keeps its settings and database\.
        /// </summary>
        public static string ExeDir
        {
            get { return Path.GetDirectoryName(Application.ExecutablePath); }
        }

        public static string TempFile(string text)
        {
            string path = Path.GetTempFileName();
            File.WriteAllText(path, text, Unarch5.Configuration.encoding);
            return path;
        }
    }
}
