namespace Unarch5
{
    partial class FormExport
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
            this.buttonExport = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.buttonHtmlOptions = new System.Windows.Forms.Button();
            this.rbHTML = new System.Windows.Forms.RadioButton();
            this.rbUnarch = new System.Windows.Forms.RadioButton();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.rbAktuell = new System.Windows.Forms.RadioButton();
            this.rbMarkiert = new System.Windows.Forms.RadioButton();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // buttonExport
            // 
            this.buttonExport.Location = new System.Drawing.Point(274, 135);
            this.buttonExport.Name = "buttonExport";
            this.buttonExport.Size = new System.Drawing.Size(73, 23);
            this.buttonExport.TabIndex = 2;
            this.buttonExport.Text = "E&xport";
            this.buttonExport.UseVisualStyleBackColor = true;
            this.buttonExport.Click += new System.EventHandler(this.buttonExport_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Location = new System.Drawing.Point(362, 135);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 3;
            this.buttonCancel.Text = "Ab&brechen";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.buttonClose_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.buttonHtmlOptions);
            this.groupBox1.Controls.Add(this.rbHTML);
            this.groupBox1.Controls.Add(this.rbUnarch);
            this.groupBox1.Location = new System.Drawing.Point(237, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(200, 100);
            this.groupBox1.TabIndex = 1;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Dateiformat";
            // 
            // buttonHtmlOptions
            // 
            this.buttonHtmlOptions.Location = new System.Drawing.Point(109, 30);
            this.buttonHtmlOptions.Name = "buttonHtmlOptions";
            this.buttonHtmlOptions.Size = new System.Drawing.Size(73, 23);
            this.buttonHtmlOptions.TabIndex = 1;
            this.buttonHtmlOptions.Text = "&Optionen";
            this.buttonHtmlOptions.UseVisualStyleBackColor = true;
            this.buttonHtmlOptions.Click += new System.EventHandler(this.buttonHtmlOptions_Click);
            // 
            // rbHTML
            // 
            this.rbHTML.AutoSize = true;
            this.rbHTML.Checked = true;
            this.rbHTML.Location = new System.Drawing.Point(16, 33);
            this.rbHTML.Name = "rbHTML";
            this.rbHTML.Size = new System.Drawing.Size(55, 17);
            this.rbHTML.TabIndex = 0;
            this.rbHTML.TabStop = true;
            this.rbHTML.Text = "HTML";
            this.rbHTML.UseVisualStyleBackColor = true;
            this.rbHTML.CheckedChanged += new System.EventHandler(this.rbHTML_CheckedChanged);
            // 
            // rbUnarch
            // 
            this.rbUnarch.AutoSize = true;
            this.rbUnarch.Location = new System.Drawing.Point(16, 68);
            this.rbUnarch.Name = "rbUnarch";
            this.rbUnarch.Size = new System.Drawing.Size(95, 17);
            this.rbUnarch.TabIndex = 2;
            this.rbUnarch.Text = "Unarch-Format";
            this.rbUnarch.UseVisualStyleBackColor = true;
            this.rbUnarch.CheckedChanged += new System.EventHandler(this.rbUnarch_CheckedChanged);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.rbAktuell);
            this.groupBox2.Controls.Add(this.rbMarkiert);
            this.groupBox2.Location = new System.Drawing.Point(16, 12);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(200, 100);
            this.groupBox2.TabIndex = 0;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Wieviele Datensätze exportieren";
            // 
            // rbAktuell
            // 
            this.rbAktuell.AutoSize = true;
            this.rbAktuell.Location = new System.Drawing.Point(16, 33);
            this.rbAktuell.Name = "rbAktuell";
            this.rbAktuell.Size = new System.Drawing.Size(106, 17);
            this.rbAktuell.TabIndex = 0;
            this.rbAktuell.TabStop = true;
            this.rbAktuell.Text = "Aktuelle Auswahl";
            this.rbAktuell.UseVisualStyleBackColor = true;
            // 
            // rbMarkiert
            // 
            this.rbMarkiert.AutoSize = true;
            this.rbMarkiert.Location = new System.Drawing.Point(16, 68);
            this.rbMarkiert.Name = "rbMarkiert";
            this.rbMarkiert.Size = new System.Drawing.Size(69, 17);
            this.rbMarkiert.TabIndex = 0;
            this.rbMarkiert.TabStop = true;
            this.rbMarkiert.Text = "Markierte";
            this.rbMarkiert.UseVisualStyleBackColor = true;
            // 
            // FormExport
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(453, 177);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonExport);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormExport";
            this.Text = "Export";
            this.Load += new System.EventHandler(this.FormExport_Load);
            this.Shown += new System.EventHandler(this.FormExport_Shown);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Button buttonExport;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.RadioButton rbHTML;
        private System.Windows.Forms.RadioButton rbUnarch;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.RadioButton rbAktuell;
        private System.Windows.Forms.RadioButton rbMarkiert;
        private System.Windows.Forms.Button buttonHtmlOptions;
    }
}
