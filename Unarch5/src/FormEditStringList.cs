using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Unarch5
{
    /// <summary>
    /// Edits a list of strings, one entry a line. Output is the edited list after OK and the
    /// unchanged Input otherwise, since callers write Output back however the dialog was closed.
    /// </summary>
    public partial class FormEditStringList : Form
    {
        public List<string> Input;
        public List<string> Output;

        public FormEditStringList()
        {
            InitializeComponent();
        }

        private void FormEditStringList_Load(object sender, EventArgs e)
        {
            Output = Input;
            textBoxList.Lines = Input.ToArray();
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            // Blank lines are dropped.
            Output = new List<string>();
            foreach (string line in textBoxList.Lines)
                if (line.Trim().Length > 0)
                    Output.Add(line);
        }
    }
}
