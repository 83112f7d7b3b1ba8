/*
 * Shows a small dialog whose label takes the main window's title when the form loads. The OK
 * button is both the accept button and carries DialogResult.OK, so Enter or a click closes the
 * dialog with OK.
 */
using System;
using System.Windows.Forms;

namespace DBMeasure
{
    public class About : Form
    {
        public About()
        {
            InitializeComponent();
        }

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Shows the program's name, the title of the main window.
        /// </summary>
        private void About_Load(object sender, EventArgs e)
        {
            // The title is read at Load, so the label shows whatever title the main window has
            // when the dialog opens.
            nameLabel.Text = MainForm.Instance().Text;
        }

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
            this.nameLabel = new System.Windows.Forms.Label();
            this.okButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // nameLabel
            // 
            this.nameLabel.AutoSize = true;
            this.nameLabel.Location = new System.Drawing.Point(30, 30);
            this.nameLabel.Name = "nameLabel";
            this.nameLabel.TabIndex = 0;
            // 
            // okButton
            // 
            this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.okButton.Location = new System.Drawing.Point(100, 70);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(60, 27);
            this.okButton.TabIndex = 1;
            this.okButton.Text = "OK";
            this.okButton.UseVisualStyleBackColor = true;
            // 
            // About
            // 
            this.AcceptButton = this.okButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(260, 115);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.nameLabel);
            this.Name = "About";
            this.Text = "Programmist";
            this.Load += About_Load;
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.Label nameLabel;
        private System.Windows.Forms.Button okButton;
    }
}
