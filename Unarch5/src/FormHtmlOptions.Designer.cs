namespace Unarch5
{
    partial class FormHtmlOptions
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
            this.checkBoxTitle = new System.Windows.Forms.CheckBox();
            this.textBoxTitle = new System.Windows.Forms.TextBox();
            this.checkBoxMetaDescription = new System.Windows.Forms.CheckBox();
            this.textBoxMetaDescription = new System.Windows.Forms.TextBox();
            this.checkBoxMetaKeywords = new System.Windows.Forms.CheckBox();
            this.textBoxMetaKeywords = new System.Windows.Forms.TextBox();
            this.checkBoxMetaLanguage = new System.Windows.Forms.CheckBox();
            this.textBoxMetaLanguage = new System.Windows.Forms.TextBox();
            this.checkBoxMetaRobots = new System.Windows.Forms.CheckBox();
            this.textBoxMetaRobots = new System.Windows.Forms.TextBox();
            this.checkBoxHeadline = new System.Windows.Forms.CheckBox();
            this.textBoxHeadline = new System.Windows.Forms.TextBox();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // checkBoxTitle
            // 
            this.checkBoxTitle.AutoSize = true;
            this.checkBoxTitle.Location = new System.Drawing.Point(12, 14);
            this.checkBoxTitle.Name = "checkBoxTitle";
            this.checkBoxTitle.Size = new System.Drawing.Size(130, 17);
            this.checkBoxTitle.TabIndex = 0;
            this.checkBoxTitle.Text = "&Titel";
            this.checkBoxTitle.UseVisualStyleBackColor = true;
            // 
            // textBoxTitle
            // 
            this.textBoxTitle.Location = new System.Drawing.Point(150, 12);
            this.textBoxTitle.Name = "textBoxTitle";
            this.textBoxTitle.Size = new System.Drawing.Size(322, 20);
            this.textBoxTitle.TabIndex = 1;
            // 
            // checkBoxMetaDescription
            // 
            this.checkBoxMetaDescription.AutoSize = true;
            this.checkBoxMetaDescription.Location = new System.Drawing.Point(12, 43);
            this.checkBoxMetaDescription.Name = "checkBoxMetaDescription";
            this.checkBoxMetaDescription.Size = new System.Drawing.Size(130, 17);
            this.checkBoxMetaDescription.TabIndex = 2;
            this.checkBoxMetaDescription.Text = "Meta-Beschreibun&g";
            this.checkBoxMetaDescription.UseVisualStyleBackColor = true;
            // 
            // textBoxMetaDescription
            // 
            this.textBoxMetaDescription.Location = new System.Drawing.Point(150, 41);
            this.textBoxMetaDescription.Name = "textBoxMetaDescription";
            this.textBoxMetaDescription.Size = new System.Drawing.Size(322, 20);
            this.textBoxMetaDescription.TabIndex = 3;
            // 
            // checkBoxMetaKeywords
            // 
            this.checkBoxMetaKeywords.AutoSize = true;
            this.checkBoxMetaKeywords.Location = new System.Drawing.Point(12, 72);
            this.checkBoxMetaKeywords.Name = "checkBoxMetaKeywords";
            this.checkBoxMetaKeywords.Size = new System.Drawing.Size(130, 17);
            this.checkBoxMetaKeywords.TabIndex = 4;
            this.checkBoxMetaKeywords.Text = "Meta-&Stichworte";
            this.checkBoxMetaKeywords.UseVisualStyleBackColor = true;
            // 
            // textBoxMetaKeywords
            // 
            this.textBoxMetaKeywords.Location = new System.Drawing.Point(150, 70);
            this.textBoxMetaKeywords.Name = "textBoxMetaKeywords";
            this.textBoxMetaKeywords.Size = new System.Drawing.Size(322, 20);
            this.textBoxMetaKeywords.TabIndex = 5;
            // 
            // checkBoxMetaLanguage
            // 
            this.checkBoxMetaLanguage.AutoSize = true;
            this.checkBoxMetaLanguage.Location = new System.Drawing.Point(12, 101);
            this.checkBoxMetaLanguage.Name = "checkBoxMetaLanguage";
            this.checkBoxMetaLanguage.Size = new System.Drawing.Size(130, 17);
            this.checkBoxMetaLanguage.TabIndex = 6;
            this.checkBoxMetaLanguage.Text = "Meta-Spr&ache";
            this.checkBoxMetaLanguage.UseVisualStyleBackColor = true;
            // 
            // textBoxMetaLanguage
            // 
            this.textBoxMetaLanguage.Location = new System.Drawing.Point(150, 99);
            this.textBoxMetaLanguage.Name = "textBoxMetaLanguage";
            this.textBoxMetaLanguage.Size = new System.Drawing.Size(322, 20);
            this.textBoxMetaLanguage.TabIndex = 7;
            // 
            // checkBoxMetaRobots
            // 
            this.checkBoxMetaRobots.AutoSize = true;
            this.checkBoxMetaRobots.Location = new System.Drawing.Point(12, 130);
            this.checkBoxMetaRobots.Name = "checkBoxMetaRobots";
            this.checkBoxMetaRobots.Size = new System.Drawing.Size(130, 17);
            this.checkBoxMetaRobots.TabIndex = 8;
            this.checkBoxMetaRobots.Text = "Meta-&Robots";
            this.checkBoxMetaRobots.UseVisualStyleBackColor = true;
            // 
            // textBoxMetaRobots
            // 
            this.textBoxMetaRobots.Location = new System.Drawing.Point(150, 128);
            this.textBoxMetaRobots.Name = "textBoxMetaRobots";
            this.textBoxMetaRobots.Size = new System.Drawing.Size(322, 20);
            this.textBoxMetaRobots.TabIndex = 9;
            // 
            // checkBoxHeadline
            // 
            this.checkBoxHeadline.AutoSize = true;
            this.checkBoxHeadline.Location = new System.Drawing.Point(12, 159);
            this.checkBoxHeadline.Name = "checkBoxHeadline";
            this.checkBoxHeadline.Size = new System.Drawing.Size(130, 17);
            this.checkBoxHeadline.TabIndex = 10;
            this.checkBoxHeadline.Text = "Übers&chrift";
            this.checkBoxHeadline.UseVisualStyleBackColor = true;
            // 
            // textBoxHeadline
            // 
            this.textBoxHeadline.Location = new System.Drawing.Point(150, 157);
            this.textBoxHeadline.Name = "textBoxHeadline";
            this.textBoxHeadline.Size = new System.Drawing.Size(322, 20);
            this.textBoxHeadline.TabIndex = 11;
            // 
            // buttonOK
            // 
            this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOK.Location = new System.Drawing.Point(316, 196);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(75, 23);
            this.buttonOK.TabIndex = 12;
            this.buttonOK.Text = "&OK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(397, 196);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 13;
            this.buttonCancel.Text = "Ab&brechen";
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // FormHtmlOptions
            // 
            this.AcceptButton = this.buttonOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(484, 231);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.checkBoxTitle);
            this.Controls.Add(this.textBoxTitle);
            this.Controls.Add(this.checkBoxMetaDescription);
            this.Controls.Add(this.textBoxMetaDescription);
            this.Controls.Add(this.checkBoxMetaKeywords);
            this.Controls.Add(this.textBoxMetaKeywords);
            this.Controls.Add(this.checkBoxMetaLanguage);
            this.Controls.Add(this.textBoxMetaLanguage);
            this.Controls.Add(this.checkBoxMetaRobots);
            this.Controls.Add(this.textBoxMetaRobots);
            this.Controls.Add(this.checkBoxHeadline);
            this.Controls.Add(this.textBoxHeadline);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormHtmlOptions";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "HTML-Optionen";
            this.Load += new System.EventHandler(this.FormHtmlOptions_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.CheckBox checkBoxTitle;
        private System.Windows.Forms.TextBox textBoxTitle;
        private System.Windows.Forms.CheckBox checkBoxMetaDescription;
        private System.Windows.Forms.TextBox textBoxMetaDescription;
        private System.Windows.Forms.CheckBox checkBoxMetaKeywords;
        private System.Windows.Forms.TextBox textBoxMetaKeywords;
        private System.Windows.Forms.CheckBox checkBoxMetaLanguage;
        private System.Windows.Forms.TextBox textBoxMetaLanguage;
        private System.Windows.Forms.CheckBox checkBoxMetaRobots;
        private System.Windows.Forms.TextBox textBoxMetaRobots;
        private System.Windows.Forms.CheckBox checkBoxHeadline;
        private System.Windows.Forms.TextBox textBoxHeadline;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Button buttonCancel;
    }
}
