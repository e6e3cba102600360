using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Unarch5
{
    partial class FormGraph : Form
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

        #region Windows Form Designer

        private void InitializeComponent()
        {
            this.panelTop = new System.Windows.Forms.Panel();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.radioButtonMove = new System.Windows.Forms.RadioButton();
            this.radioButtonExpand = new System.Windows.Forms.RadioButton();
            this.buttonClear = new System.Windows.Forms.Button();
            this.textBoxAdd = new System.Windows.Forms.TextBox();
            this.buttonAdd = new System.Windows.Forms.Button();
            this.buttonClose = new System.Windows.Forms.Button();
            this.panelTop.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            //
            // panelTop
            //
            this.panelTop.BackColor = System.Drawing.SystemColors.Control;
            this.panelTop.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelTop.Controls.Add(this.groupBox1);
            this.panelTop.Controls.Add(this.buttonClear);
            this.panelTop.Controls.Add(this.textBoxAdd);
            this.panelTop.Controls.Add(this.buttonAdd);
            this.panelTop.Controls.Add(this.buttonClose);
            this.panelTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelTop.Location = new System.Drawing.Point(0, 0);
            this.panelTop.Name = "panelTop";
            this.panelTop.Size = new System.Drawing.Size(897, 51);
            this.panelTop.TabIndex = 1;
            //
            // groupBox1
            //
            this.groupBox1.Controls.Add(this.radioButtonMove);
            this.groupBox1.Controls.Add(this.radioButtonExpand);
            this.groupBox1.Location = new System.Drawing.Point(443, 7);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(305, 35);
            this.groupBox1.TabIndex = 5;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Modus";
            //
            // radioButtonMove
            //
            this.radioButtonMove.AutoSize = true;
            this.radioButtonMove.Location = new System.Drawing.Point(175, 12);
            this.radioButtonMove.Name = "radioButtonMove";
            this.radioButtonMove.Size = new System.Drawing.Size(84, 17);
            this.radioButtonMove.TabIndex = 1;
            this.radioButtonMove.Text = "Verschieben";
            this.radioButtonMove.UseVisualStyleBackColor = true;
            //
            // radioButtonExpand
            //
            this.radioButtonExpand.AutoSize = true;
            this.radioButtonExpand.Checked = true;
            this.radioButtonExpand.Location = new System.Drawing.Point(45, 12);
            this.radioButtonExpand.Name = "radioButtonExpand";
            this.radioButtonExpand.Size = new System.Drawing.Size(84, 17);
            this.radioButtonExpand.TabIndex = 0;
            this.radioButtonExpand.TabStop = true;
            this.radioButtonExpand.Text = "Expandieren";
            this.radioButtonExpand.UseVisualStyleBackColor = true;
            //
            // buttonClear
            //
            this.buttonClear.Location = new System.Drawing.Point(345, 14);
            this.buttonClear.Name = "buttonClear";
            this.buttonClear.Size = new System.Drawing.Size(75, 23);
            this.buttonClear.TabIndex = 3;
            this.buttonClear.Text = "&Leeren";
            this.buttonClear.UseVisualStyleBackColor = true;
            this.buttonClear.Click += new System.EventHandler(this.buttonClear_Click);
            //
            // textBoxAdd
            //
            this.textBoxAdd.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.textBoxAdd.Location = new System.Drawing.Point(11, 15);
            this.textBoxAdd.Name = "textBoxAdd";
            this.textBoxAdd.Size = new System.Drawing.Size(237, 20);
            this.textBoxAdd.TabIndex = 0;
            this.textBoxAdd.Enter += new System.EventHandler(this.textBoxAdd_Enter);
            //
            // buttonAdd
            //
            this.buttonAdd.Location = new System.Drawing.Point(254, 14);
            this.buttonAdd.Name = "buttonAdd";
            this.buttonAdd.Size = new System.Drawing.Size(75, 23);
            this.buttonAdd.TabIndex = 1;
            this.buttonAdd.Text = "&Hinzufügen";
            this.buttonAdd.UseVisualStyleBackColor = true;
            this.buttonAdd.Click += new System.EventHandler(this.buttonAdd_Click);
            //
            // buttonClose
            //
            this.buttonClose.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonClose.Location = new System.Drawing.Point(810, 13);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new System.Drawing.Size(75, 23);
            this.buttonClose.TabIndex = 2;
            this.buttonClose.Text = "S&chließen";
            this.buttonClose.UseVisualStyleBackColor = true;
            this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
            //
            // FormGraph
            //
            this.AcceptButton = this.buttonAdd;
            this.AllowDrop = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(897, 411);
            this.Controls.Add(this.panelTop);
            this.Name = "FormGraph";
            this.Text = "Semantisches Netz";
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.FormGraph_Paint);
            this.DragDrop += new System.Windows.Forms.DragEventHandler(this.FormGraph_DragDrop);
            this.DragEnter += new System.Windows.Forms.DragEventHandler(this.FormGraph_DragEnter);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormGraph_FormClosing);
            this.Load += new System.EventHandler(this.FormGraph_Load);
            this.panelTop.ResumeLayout(false);
            this.panelTop.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private Panel panelTop;
        private Button buttonClose;
        private TextBox textBoxAdd;
        private Button buttonAdd;
        private Button buttonClear;
        private GroupBox groupBox1;
        private RadioButton radioButtonMove;
        private RadioButton radioButtonExpand;
    }
}
