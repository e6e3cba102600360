/*
 * A Windows Forms dialog for training, querying and saving a SymbolAsBitsManager built over the
 * global cluster manager's semantic network. Search splits the input into uppercase symbols,
 * Distribution passes the raw input text, and a row of check boxes, one per bit, runs a
 * bit-pattern search on each click. Training repeats manager steps on the UI thread until the
 * shared m_Stop flag is set by the Stop button or by closing the form. Every result list goes
 * through DisplayOutput into the output box.
 */
namespace Unarch5
{
    using Lorrorel;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Text;
    using System.Text.RegularExpressions;
    using System.Windows.Forms;

    public class FormSymbolBits : Form
    {
        private Button buttonClose;
        private Button buttonDistribution;
        private Button buttonSearch;
        private Button buttonStop;
        private Button buttonStore;
        private Button buttonTraining;
        private CheckBox cbDemo;
        private IContainer components = null;
        /// <summary>
        /// Index i is bit i of the pattern; the array is filled by CreateCheckboxes in the
        /// constructor.
        /// </summary>
        private CheckBox[] m_CheckBoxes;
        /// <summary>
        /// Set by Stop and by closing the form, cleared when training starts, and read only by the
        /// training loop.
        /// </summary>
        private bool m_Stop;
        private SymbolAsBitsManager m_SymbolAsBitsManager;
        private Panel panelScroll;
        private TextBox textBoxInput;
        private TextBox textBoxOutput;
        private Label label1;
        private Label label2;

        public FormSymbolBits()
        {
            this.InitializeComponent();
            // The manager must exist before CreateCheckboxes, which sizes the bit row from its
            // BitsPerSymbol.
            this.m_SymbolAsBitsManager = new SymbolAsBitsManager(GlobalClusterManager.GetInstance().SemanticNetwork, 32);
            this.CreateCheckboxes();
        }

        private void buttonClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void FormSymbolBits_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Ends a running training loop, which would otherwise go on with the closed form.
            this.m_Stop = true;
        }

        private void buttonDistribution_Click(object sender, EventArgs e)
        {
            // Unlike Search, the whole input text goes to the manager without being split into
            // symbols.
            List<string> list = this.m_SymbolAsBitsManager.Distribution(this.textBoxInput.Text);
            this.DisplayOutput(list);
        }

        private void buttonSearch_Click(object sender, EventArgs e)
        {
            // The symbols are already uppercased and split on whitespace, so an empty input sends
            // an empty list.
            List<string> querySymbols = this.GetQuerySymbols(this.textBoxInput.Text);
            List<string> result = this.m_SymbolAsBitsManager.SearchByString(querySymbols, true);
            this.DisplayOutput(result);
        }

        private void buttonStop_Click(object sender, EventArgs e)
        {
            // The loop only sees this after its next DoEvents, so up to 100 more training steps
            // can run first.
            this.m_Stop = true;
        }

        private void buttonStore_Click(object sender, EventArgs e)
        {
            try
            {
                // Only an IOException is caught and shown in a message box; other exceptions leave
                // the handler.
                this.m_SymbolAsBitsManager.Save();
            }
            catch (System.IO.IOException ex)
            {
                MessageBox.Show(this, "Die Datei konnte nicht gespeichert werden." + Environment.NewLine + ex.Message, "Speichern fehlgeschlagen");
            }
        }

        private void buttonTraining_Click(object sender, EventArgs e)
        {
            // Clear the flag first so a Stop from an earlier run does not end this one at once.
            this.m_Stop = false;
            int step = 0;
            // Training runs on the UI thread, so this loop only ends when a Stop click or the
            // closing of the form is handled by the DoEvents call below.
            while (!this.m_Stop)
            {
                // Every step trains, but its returned code is shown only on the steps that refresh
                // the display.
                string code = this.m_SymbolAsBitsManager.TrainingStep();
                // True on the first step (step is 0) and then every 100th, so steps 0, 100, 200
                // refresh the display and pump messages.
                if ((step++ % 100) == 0)
                {
                    Application.DoEvents();
                    this.textBoxOutput.Text = code;
                    // This replaces the label's design-time caption with the average error to five
                    // decimals, such as 0.01234.
                    this.label1.Text = this.m_SymbolAsBitsManager.ErrorAvg().ToString("N5");
                }
            }
        }

        private void cbDemo_Click(object sender, EventArgs e)
        {
            // Character i is bit i, so with four boxes and boxes 0 and 2 checked the pattern is
            // "1010".
            string bits = "";
            for (int i = 0; i < this.m_CheckBoxes.Length; i++)
            {
                bits = bits + (this.m_CheckBoxes[i].Checked ? "1" : "0");
            }
            // Writing the pattern into the input box lets the user see which bits the search used.
            this.textBoxInput.Text = bits;
            List<string> list = this.m_SymbolAsBitsManager.SearchByBits(bits, true);
            this.DisplayOutput(list);
        }

        private void CreateCheckboxes()
        {
            int bitsPerSymbol = this.m_SymbolAsBitsManager.BitsPerSymbol;
            this.m_CheckBoxes = new CheckBox[bitsPerSymbol];
            for (int i = 0; i < bitsPerSymbol; i++)
            {
                CheckBox box = new CheckBox();
                // The panel has AutoScroll on, so setting Parent both shows the box and extends
                // the scroll range.
                box.Parent = this.panelScroll;
                box.Tag = i;
                box.Size = this.cbDemo.Size;
                // The hidden cbDemo is the template, so box i sits i * cbDemo.Width + 2 pixels
                // from the left; boxes past the panel width are reached by scrolling.
                box.Location = new Point((i * this.cbDemo.Width) + 2, 10);
                box.Text = i.ToString();
                // Every box shares one handler, which reads all boxes again, so toggling any bit
                // searches the full pattern.
                box.Click += new EventHandler(this.cbDemo_Click);
                box.Visible = true;
                this.m_CheckBoxes[i] = box;
            }
        }

        /// <summary>
        /// Writes one entry per line, with a trailing line break.
        /// </summary>
        private void DisplayOutput(List<string> list)
        {
            this.textBoxOutput.SuspendLayout();
            StringBuilder builder = new StringBuilder();
            for (int i = 0; i < list.Count; i++)
            {
                builder.AppendLine(list[i]);
            }
            // The text is set once from the builder rather than line by line, so the box redraws a
            // single time.
            this.textBoxOutput.Text = builder.ToString();
            this.textBoxOutput.ResumeLayout();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private List<string> GetQuerySymbols(string s)
        {
            List<string> list = new List<string>();
            // Upper-casing here covers text the input box's CharacterCasing setting did not
            // change, using the current culture.
            s = s.ToUpper();
            // Splits on whitespace runs, so "  a  bc" gives ["A", "BC"], and blank input gives an
            // empty list.
            foreach (Match match in new Regex(@"[^\s]+").Matches(s))
            {
                string item = match.ToString();
                list.Add(item);
            }
            return list;
        }

        /// <summary>
        /// Search is the AcceptButton, so Enter in the input box starts a symbol search, and cbDemo
        /// is hidden because it only gives size and handler to the generated boxes.
        /// </summary>
        private void InitializeComponent()
        {
            this.buttonClose = new Button();
            this.buttonTraining = new Button();
            this.buttonStop = new Button();
            this.buttonStore = new Button();
            this.textBoxOutput = new TextBox();
            this.label1 = new Label();
            this.textBoxInput = new TextBox();
            this.label2 = new Label();
            this.buttonSearch = new Button();
            this.panelScroll = new Panel();
            this.cbDemo = new CheckBox();
            this.buttonDistribution = new Button();
            this.SuspendLayout();
            this.buttonClose.Anchor = AnchorStyles.Right | AnchorStyles.Top;
            this.buttonClose.Location = new Point(599, 11);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new Size(75, 23);
            this.buttonClose.TabIndex = 0;
            this.buttonClose.Text = "S&chließen";
            this.buttonClose.UseVisualStyleBackColor = true;
            this.buttonClose.Click += new EventHandler(this.buttonClose_Click);
            this.buttonTraining.Location = new Point(31, 11);
            this.buttonTraining.Name = "buttonTraining";
            this.buttonTraining.Size = new Size(75, 23);
            this.buttonTraining.TabIndex = 1;
            this.buttonTraining.Text = "&Training";
            this.buttonTraining.UseVisualStyleBackColor = true;
            this.buttonTraining.Click += new EventHandler(this.buttonTraining_Click);
            this.buttonStop.Location = new Point(112, 11);
            this.buttonStop.Name = "buttonStop";
            this.buttonStop.Size = new Size(75, 23);
            this.buttonStop.TabIndex = 2;
            this.buttonStop.Text = "&Stop";
            this.buttonStop.UseVisualStyleBackColor = true;
            this.buttonStop.Click += new EventHandler(this.buttonStop_Click);
            this.buttonStore.Location = new Point(193, 11);
            this.buttonStore.Name = "buttonStore";
            this.buttonStore.Size = new Size(75, 23);
            this.buttonStore.TabIndex = 3;
            this.buttonStore.Text = "S&peichern";
            this.buttonStore.UseVisualStyleBackColor = true;
            this.buttonStore.Click += new EventHandler(this.buttonStore_Click);
            this.textBoxOutput.Anchor = AnchorStyles.Bottom | AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.textBoxOutput.Font = new Font("Courier New", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.textBoxOutput.Location = new Point(31, 172);
            this.textBoxOutput.Multiline = true;
            this.textBoxOutput.Name = "textBoxOutput";
            this.textBoxOutput.ScrollBars = ScrollBars.Vertical;
            this.textBoxOutput.Size = new Size(643, 243);
            this.textBoxOutput.TabIndex = 4;
            this.textBoxOutput.WordWrap = false;
            this.label1.AutoSize = true;
            this.label1.Location = new Point(28, 153);
            this.label1.Name = "label1";
            this.label1.Size = new Size(39, 13);
            this.label1.TabIndex = 5;
            this.label1.Text = "Output";
            this.textBoxInput.Anchor = AnchorStyles.Left | AnchorStyles.Top | AnchorStyles.Right;
            this.textBoxInput.CharacterCasing = CharacterCasing.Upper;
            this.textBoxInput.Font = new Font("Courier New", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.textBoxInput.Location = new Point(31, 71);
            this.textBoxInput.Name = "textBoxInput";
            this.textBoxInput.Size = new Size(534, 20);
            this.textBoxInput.TabIndex = 6;
            this.label2.AutoSize = true;
            this.label2.Location = new Point(28, 55);
            this.label2.Name = "label2";
            this.label2.Size = new Size(31, 13);
            this.label2.TabIndex = 7;
            this.label2.Text = "Input";
            this.buttonSearch.Anchor = AnchorStyles.Right | AnchorStyles.Top;
            this.buttonSearch.Location = new Point(599, 71);
            this.buttonSearch.Name = "buttonSearch";
            this.buttonSearch.Size = new Size(75, 23);
            this.buttonSearch.TabIndex = 8;
            this.buttonSearch.Text = "&Suchen";
            this.buttonSearch.UseVisualStyleBackColor = true;
            this.buttonSearch.Click += new EventHandler(this.buttonSearch_Click);
            this.panelScroll.Anchor = AnchorStyles.Left | AnchorStyles.Top | AnchorStyles.Right;
            this.panelScroll.AutoScroll = true;
            this.panelScroll.Location = new Point(31, 97);
            this.panelScroll.Name = "panelScroll";
            this.panelScroll.Size = new Size(534, 47);
            this.panelScroll.TabIndex = 9;
            this.cbDemo.AutoSize = true;
            this.cbDemo.Location = new Point(112, 40);
            this.cbDemo.Name = "cbDemo";
            this.cbDemo.Size = new Size(15, 14);
            this.cbDemo.TabIndex = 10;
            this.cbDemo.UseVisualStyleBackColor = true;
            this.cbDemo.Visible = false;
            this.cbDemo.Click += new EventHandler(this.cbDemo_Click);
            this.buttonDistribution.Anchor = AnchorStyles.Right | AnchorStyles.Top;
            this.buttonDistribution.Location = new Point(599, 100);
            this.buttonDistribution.Name = "buttonDistribution";
            this.buttonDistribution.Size = new Size(75, 23);
            this.buttonDistribution.TabIndex = 11;
            this.buttonDistribution.Text = "&Verteilung";
            this.buttonDistribution.UseVisualStyleBackColor = true;
            this.buttonDistribution.Click += new EventHandler(this.buttonDistribution_Click);
            this.AcceptButton = this.buttonSearch;
            this.AutoScaleDimensions = new SizeF(6f, 13f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(704, 439);
            this.Controls.Add(this.buttonDistribution);
            this.Controls.Add(this.cbDemo);
            this.Controls.Add(this.panelScroll);
            this.Controls.Add(this.buttonSearch);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.textBoxInput);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.textBoxOutput);
            this.Controls.Add(this.buttonStore);
            this.Controls.Add(this.buttonStop);
            this.Controls.Add(this.buttonTraining);
            this.Controls.Add(this.buttonClose);
            this.Name = "FormSymbolBits";
            this.SizeGripStyle = SizeGripStyle.Show;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "SymbolBits";
            this.FormClosing += new FormClosingEventHandler(this.FormSymbolBits_FormClosing);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
