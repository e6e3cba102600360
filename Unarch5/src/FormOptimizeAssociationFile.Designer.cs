namespace Unarch5
{
    partial class FormOptimizeAssociationFile
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.buttonClose = new System.Windows.Forms.Button();
            this.buttonStart = new System.Windows.Forms.Button();
            this.textBoxFilename = new System.Windows.Forms.TextBox();
            this.buttonBrowse = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.textBoxNeighbourhood = new System.Windows.Forms.TextBox();
            this.textBoxSteps = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.buttonStore = new System.Windows.Forms.Button();
            this.textBoxActions = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.textBoxLongestRun = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.textBoxCountOfRuns = new System.Windows.Forms.TextBox();
            this.cbScramble = new System.Windows.Forms.CheckBox();
            this.label7 = new System.Windows.Forms.Label();
            this.textBoxLevenshteinDistanceSum = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // buttonClose
            // 
            this.buttonClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonClose.Location = new System.Drawing.Point(691, 71);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new System.Drawing.Size(75, 23);
            this.buttonClose.TabIndex = 0;
            this.buttonClose.Text = "S&chließen";
            this.buttonClose.UseVisualStyleBackColor = true;
            this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
            // 
            // buttonStart
            // 
            this.buttonStart.Location = new System.Drawing.Point(550, 42);
            this.buttonStart.Name = "buttonStart";
            this.buttonStart.Size = new System.Drawing.Size(75, 23);
            this.buttonStart.TabIndex = 1;
            this.buttonStart.Text = "&Start";
            this.buttonStart.UseVisualStyleBackColor = true;
            this.buttonStart.Click += new System.EventHandler(this.buttonStart_Click);
            // 
            // textBoxFilename
            // 
            this.textBoxFilename.Location = new System.Drawing.Point(12, 44);
            this.textBoxFilename.Name = "textBoxFilename";
            this.textBoxFilename.Size = new System.Drawing.Size(487, 20);
            this.textBoxFilename.TabIndex = 2;
            // 
            // buttonBrowse
            // 
            this.buttonBrowse.Location = new System.Drawing.Point(505, 42);
            this.buttonBrowse.Name = "buttonBrowse";
            this.buttonBrowse.Size = new System.Drawing.Size(39, 23);
            this.buttonBrowse.TabIndex = 3;
            this.buttonBrowse.Text = "...";
            this.buttonBrowse.UseVisualStyleBackColor = true;
            this.buttonBrowse.Click += new System.EventHandler(this.buttonBrowse_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(9, 28);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(95, 13);
            this.label1.TabIndex = 4;
            this.label1.Text = "Assoziationendatei";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(139, 68);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(102, 13);
            this.label2.TabIndex = 5;
            this.label2.Text = "Nachbarschaftswert";
            // 
            // textBoxNeighbourhood
            // 
            this.textBoxNeighbourhood.Location = new System.Drawing.Point(142, 84);
            this.textBoxNeighbourhood.Name = "textBoxNeighbourhood";
            this.textBoxNeighbourhood.ReadOnly = true;
            this.textBoxNeighbourhood.Size = new System.Drawing.Size(99, 20);
            this.textBoxNeighbourhood.TabIndex = 6;
            // 
            // textBoxSteps
            // 
            this.textBoxSteps.Location = new System.Drawing.Point(12, 84);
            this.textBoxSteps.Name = "textBoxSteps";
            this.textBoxSteps.ReadOnly = true;
            this.textBoxSteps.Size = new System.Drawing.Size(99, 20);
            this.textBoxSteps.TabIndex = 7;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(9, 68);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(43, 13);
            this.label3.TabIndex = 8;
            this.label3.Text = "Schritte";
            // 
            // buttonStore
            // 
            this.buttonStore.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonStore.Location = new System.Drawing.Point(691, 42);
            this.buttonStore.Name = "buttonStore";
            this.buttonStore.Size = new System.Drawing.Size(75, 23);
            this.buttonStore.TabIndex = 9;
            this.buttonStore.Text = "S&peichern";
            this.buttonStore.UseVisualStyleBackColor = true;
            this.buttonStore.Click += new System.EventHandler(this.buttonStore_Click);
            // 
            // textBoxActions
            // 
            this.textBoxActions.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxActions.Location = new System.Drawing.Point(12, 163);
            this.textBoxActions.Multiline = true;
            this.textBoxActions.Name = "textBoxActions";
            this.textBoxActions.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.textBoxActions.Size = new System.Drawing.Size(754, 261);
            this.textBoxActions.TabIndex = 10;
            this.textBoxActions.WordWrap = false;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(9, 147);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(49, 13);
            this.label4.TabIndex = 11;
            this.label4.Text = "Aktionen";
            // 
            // textBoxLongestRun
            // 
            this.textBoxLongestRun.Location = new System.Drawing.Point(381, 84);
            this.textBoxLongestRun.Name = "textBoxLongestRun";
            this.textBoxLongestRun.ReadOnly = true;
            this.textBoxLongestRun.Size = new System.Drawing.Size(99, 20);
            this.textBoxLongestRun.TabIndex = 12;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(378, 67);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(71, 13);
            this.label5.TabIndex = 13;
            this.label5.Text = "Längster Run";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(260, 68);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(67, 13);
            this.label6.TabIndex = 14;
            this.label6.Text = "Anzahl Runs";
            // 
            // textBoxCountOfRuns
            // 
            this.textBoxCountOfRuns.Location = new System.Drawing.Point(263, 84);
            this.textBoxCountOfRuns.Name = "textBoxCountOfRuns";
            this.textBoxCountOfRuns.ReadOnly = true;
            this.textBoxCountOfRuns.Size = new System.Drawing.Size(99, 20);
            this.textBoxCountOfRuns.TabIndex = 15;
            // 
            // cbScramble
            // 
            this.cbScramble.AutoSize = true;
            this.cbScramble.Location = new System.Drawing.Point(550, 72);
            this.cbScramble.Name = "cbScramble";
            this.cbScramble.Size = new System.Drawing.Size(99, 17);
            this.cbScramble.TabIndex = 16;
            this.cbScramble.Text = "Vorher mischen";
            this.cbScramble.UseVisualStyleBackColor = true;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(139, 107);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(101, 13);
            this.label7.TabIndex = 17;
            this.label7.Text = "Edit-Distanz-Summe";
            // 
            // textBoxLevenshteinDistanceSum
            // 
            this.textBoxLevenshteinDistanceSum.Location = new System.Drawing.Point(142, 123);
            this.textBoxLevenshteinDistanceSum.Name = "textBoxLevenshteinDistanceSum";
            this.textBoxLevenshteinDistanceSum.ReadOnly = true;
            this.textBoxLevenshteinDistanceSum.Size = new System.Drawing.Size(99, 20);
            this.textBoxLevenshteinDistanceSum.TabIndex = 18;
            // 
            // FormOptimizeAssociationFile
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(778, 451);
            this.Controls.Add(this.textBoxLevenshteinDistanceSum);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.cbScramble);
            this.Controls.Add(this.textBoxCountOfRuns);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.textBoxLongestRun);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.textBoxActions);
            this.Controls.Add(this.buttonStore);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.textBoxSteps);
            this.Controls.Add(this.textBoxNeighbourhood);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.buttonBrowse);
            this.Controls.Add(this.textBoxFilename);
            this.Controls.Add(this.buttonStart);
            this.Controls.Add(this.buttonClose);
            this.Name = "FormOptimizeAssociationFile";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Assoziationendatei optimieren";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormOptimizeAssociationFile_FormClosing);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Button buttonClose;
        private System.Windows.Forms.Button buttonStart;
        private System.Windows.Forms.TextBox textBoxFilename;
        private System.Windows.Forms.Button buttonBrowse;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox textBoxNeighbourhood;
        private System.Windows.Forms.TextBox textBoxSteps;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Button buttonStore;
        private System.Windows.Forms.TextBox textBoxActions;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox textBoxLongestRun;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox textBoxCountOfRuns;
        private System.Windows.Forms.CheckBox cbScramble;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox textBoxLevenshteinDistanceSum;
    }
}
