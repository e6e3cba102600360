namespace Unarch5
{
    partial class FormMain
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.menuStrip = new System.Windows.Forms.MenuStrip();
            this.menuItemDatei = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemOpen = new System.Windows.Forms.ToolStripMenuItem();
            this.separatorHistoryStart = new System.Windows.Forms.ToolStripSeparator();
            this.separatorHistoryEnd = new System.Windows.Forms.ToolStripSeparator();
            this.menuItemExit = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemExtras = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemGraph = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemSymbolBits = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemOptimize = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemOptions = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemExport = new System.Windows.Forms.ToolStripMenuItem();
            this.panelQuery = new System.Windows.Forms.Panel();
            this.textBoxQuery = new UnarchControls.AssociationRichTextBox();
            this.buttonSearch = new System.Windows.Forms.Button();
            this.checkedListBoxResults = new System.Windows.Forms.CheckedListBox();
            this.panelDistribution = new System.Windows.Forms.Panel();
            this.menuStrip.SuspendLayout();
            this.panelQuery.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip
            // 
            this.menuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuItemDatei,
            this.menuItemExtras});
            this.menuStrip.Location = new System.Drawing.Point(0, 0);
            this.menuStrip.Name = "menuStrip";
            this.menuStrip.Size = new System.Drawing.Size(784, 24);
            this.menuStrip.TabIndex = 0;
            // 
            // menuItemDatei
            // 
            this.menuItemDatei.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuItemOpen,
            this.separatorHistoryStart,
            this.separatorHistoryEnd,
            this.menuItemExit});
            this.menuItemDatei.Name = "menuItemDatei";
            this.menuItemDatei.Text = "&Datei";
            // 
            // menuItemOpen
            // 
            this.menuItemOpen.Name = "menuItemOpen";
            this.menuItemOpen.Text = "Ö&ffnen...";
            this.menuItemOpen.Click += new System.EventHandler(this.menuItemOpen_Click);
            // 
            // separatorHistoryStart
            // 
            this.separatorHistoryStart.Name = "separatorHistoryStart";
            // 
            // separatorHistoryEnd
            // 
            this.separatorHistoryEnd.Name = "separatorHistoryEnd";
            // 
            // menuItemExit
            // 
            this.menuItemExit.Name = "menuItemExit";
            this.menuItemExit.Text = "&Beenden";
            this.menuItemExit.Click += new System.EventHandler(this.menuItemExit_Click);
            // 
            // menuItemExtras
            // 
            this.menuItemExtras.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuItemGraph,
            this.menuItemSymbolBits,
            this.menuItemOptimize,
            this.menuItemOptions,
            this.menuItemExport});
            this.menuItemExtras.Name = "menuItemExtras";
            this.menuItemExtras.Text = "E&xtras";
            // 
            // menuItemGraph
            // 
            this.menuItemGraph.Name = "menuItemGraph";
            this.menuItemGraph.Text = "Semantisches &Netz...";
            this.menuItemGraph.Click += new System.EventHandler(this.menuItemGraph_Click);
            // 
            // menuItemSymbolBits
            // 
            this.menuItemSymbolBits.Name = "menuItemSymbolBits";
            this.menuItemSymbolBits.Text = "&SymbolBits...";
            this.menuItemSymbolBits.Click += new System.EventHandler(this.menuItemSymbolBits_Click);
            // 
            // menuItemOptimize
            // 
            this.menuItemOptimize.Name = "menuItemOptimize";
            this.menuItemOptimize.Text = "Assoziationsdatei &optimieren...";
            this.menuItemOptimize.Click += new System.EventHandler(this.menuItemOptimize_Click);
            // 
            // menuItemOptions
            // 
            this.menuItemOptions.Name = "menuItemOptions";
            this.menuItemOptions.Text = "&Optionen...";
            this.menuItemOptions.Click += new System.EventHandler(this.menuItemOptions_Click);
            // 
            // menuItemExport
            // 
            this.menuItemExport.Enabled = false;
            this.menuItemExport.Name = "menuItemExport";
            this.menuItemExport.Text = "E&xport...";
            this.menuItemExport.Click += new System.EventHandler(this.menuItemExport_Click);
            // 
            // panelQuery
            // 
            this.panelQuery.Controls.Add(this.textBoxQuery);
            this.panelQuery.Controls.Add(this.buttonSearch);
            this.panelQuery.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelQuery.Location = new System.Drawing.Point(0, 24);
            this.panelQuery.Name = "panelQuery";
            this.panelQuery.Size = new System.Drawing.Size(784, 36);
            this.panelQuery.TabIndex = 1;
            // 
            // textBoxQuery
            // 
            this.textBoxQuery.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxQuery.Location = new System.Drawing.Point(8, 8);
            this.textBoxQuery.Multiline = false;
            this.textBoxQuery.Name = "textBoxQuery";
            this.textBoxQuery.Size = new System.Drawing.Size(681, 21);
            this.textBoxQuery.TabIndex = 0;
            this.textBoxQuery.Text = "";
            // 
            // buttonSearch
            // 
            this.buttonSearch.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonSearch.Location = new System.Drawing.Point(699, 7);
            this.buttonSearch.Name = "buttonSearch";
            this.buttonSearch.Size = new System.Drawing.Size(75, 23);
            this.buttonSearch.TabIndex = 1;
            this.buttonSearch.Text = "&Suchen";
            this.buttonSearch.UseVisualStyleBackColor = true;
            this.buttonSearch.Click += new System.EventHandler(this.buttonSearch_Click);
            // 
            // checkedListBoxResults
            // 
            this.checkedListBoxResults.CheckOnClick = true;
            this.checkedListBoxResults.Dock = System.Windows.Forms.DockStyle.Fill;
            this.checkedListBoxResults.FormattingEnabled = true;
            this.checkedListBoxResults.Location = new System.Drawing.Point(0, 60);
            this.checkedListBoxResults.Name = "checkedListBoxResults";
            this.checkedListBoxResults.Size = new System.Drawing.Size(784, 377);
            this.checkedListBoxResults.TabIndex = 2;
            this.checkedListBoxResults.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.checkedListBoxResults_ItemCheck);
            // 
            // panelDistribution
            // 
            this.panelDistribution.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelDistribution.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelDistribution.Location = new System.Drawing.Point(0, 437);
            this.panelDistribution.Name = "panelDistribution";
            this.panelDistribution.Size = new System.Drawing.Size(784, 24);
            this.panelDistribution.TabIndex = 3;
            this.panelDistribution.Paint += new System.Windows.Forms.PaintEventHandler(this.panelDistribution_Paint);
            // 
            // FormMain
            // 
            this.AcceptButton = this.buttonSearch;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(784, 461);
            this.Controls.Add(this.checkedListBoxResults);
            this.Controls.Add(this.panelDistribution);
            this.Controls.Add(this.panelQuery);
            this.Controls.Add(this.menuStrip);
            this.MainMenuStrip = this.menuStrip;
            this.Name = "FormMain";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Unarch";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormMain_FormClosing);
            this.Load += new System.EventHandler(this.FormMain_Load);
            this.menuStrip.ResumeLayout(false);
            this.menuStrip.PerformLayout();
            this.panelQuery.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.MenuStrip menuStrip;
        private System.Windows.Forms.ToolStripMenuItem menuItemDatei;
        private System.Windows.Forms.ToolStripMenuItem menuItemOpen;
        private System.Windows.Forms.ToolStripSeparator separatorHistoryStart;
        private System.Windows.Forms.ToolStripSeparator separatorHistoryEnd;
        private System.Windows.Forms.ToolStripMenuItem menuItemExit;
        private System.Windows.Forms.ToolStripMenuItem menuItemExtras;
        private System.Windows.Forms.ToolStripMenuItem menuItemGraph;
        private System.Windows.Forms.ToolStripMenuItem menuItemSymbolBits;
        private System.Windows.Forms.ToolStripMenuItem menuItemOptimize;
        private System.Windows.Forms.ToolStripMenuItem menuItemOptions;
        private System.Windows.Forms.ToolStripMenuItem menuItemExport;
        private System.Windows.Forms.Panel panelQuery;
        private UnarchControls.AssociationRichTextBox textBoxQuery;
        private System.Windows.Forms.Button buttonSearch;
        private System.Windows.Forms.CheckedListBox checkedListBoxResults;
        private System.Windows.Forms.Panel panelDistribution;
    }
}
