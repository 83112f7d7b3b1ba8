/*
 * A modal dialog that lists every table except MainForm's selected one as a target for copying its
 * data. The load handler fills the list from MainForm's indexer over TableCount entries. The
 * button checks that exactly one target is chosen, that it has the same columns as the source, and
 * that it holds no rows. Only then does it close the dialog and hand the table name to
 * insertToAnotherTable. ShowForm creates, shows and disposes the dialog, since the constructor is
 * private.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DBMeasure
{
    public class TableSelectForm : Form
    {
        private TableSelectForm()
        {
            InitializeComponent();
        }

        private System.ComponentModel.IContainer components = null;

        private void insertDataButton_Click(object sender, EventArgs e)
        {
            // The empty case and the single-selection case are tested separately, so any other
            // count produces neither a message nor a copy.
            if(tableSelectListBox.SelectedItems.Count==0)
                MessageBox.Show("Palun valige tabel, kuhu andmed sisestada");
            if (tableSelectListBox.SelectedItems.Count == 1)
            {
                // The copy runs only when the target has the source table's columns and is empty;
                // otherwise the user sees why.
                if (MainForm.Instance().checkTableIdentity(tableSelectListBox.SelectedItems[0].ToString()))
                {
                    if(MainForm.Instance().checkTableEmpty(tableSelectListBox.SelectedItems[0].ToString())==true)
                    {    
                        this.DialogResult = DialogResult.OK;
                        // The dialog is hidden and the main window focused before
                        // insertToAnotherTable runs.
                        this.Hide();
                        MainForm.Instance().Focus();
                        MainForm.Instance().insertToAnotherTable(tableSelectListBox.SelectedItems[0].ToString());
                    }
                    else
                        MessageBox.Show("Valitud tabel peab olema tühi");
                }
                    
                else
                    MessageBox.Show("Valitud tabelite väljad on erinevad.");
            }

        }

        private void TableSelectForm_Load(object sender, EventArgs e)
        {
            string tableName = MainForm.Instance().SelectedTable;
            for (int i = 0; i < MainForm.Instance().TableCount; i++)
            {
                // The source table is left out, so a table cannot be picked as a copy target for
                // itself.
                if (MainForm.Instance()[i].tableName != tableName)
                {
                    tableSelectListBox.Items.Add(MainForm.Instance()[i].tableName);
                }
            }
        }

        public static void ShowForm()
        {
            TableSelectForm ts = new TableSelectForm();
            ts.ShowDialog();
            ts.Dispose();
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
            this.tableSelectListBox = new System.Windows.Forms.ListBox();
            this.tableSelectLabel = new System.Windows.Forms.Label();
            this.insertDataButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // tableSelectListBox
            // 
            this.tableSelectListBox.FormattingEnabled = true;
            this.tableSelectListBox.Location = new System.Drawing.Point(45, 68);
            this.tableSelectListBox.Name = "tableSelectListBox";
            this.tableSelectListBox.Size = new System.Drawing.Size(180, 121);
            this.tableSelectListBox.TabIndex = 0;
            // 
            // tableSelectLabel
            // 
            this.tableSelectLabel.AutoSize = true;
            this.tableSelectLabel.Location = new System.Drawing.Point(42, 41);
            this.tableSelectLabel.Name = "tableSelectLabel";
            this.tableSelectLabel.Size = new System.Drawing.Size(183, 13);
            this.tableSelectLabel.TabIndex = 1;
            this.tableSelectLabel.Text = "Valige tabel, kuhu andmed sisestada:";
            // 
            // insertDataButton
            // 
            this.insertDataButton.Location = new System.Drawing.Point(87, 213);
            this.insertDataButton.Name = "insertDataButton";
            this.insertDataButton.Size = new System.Drawing.Size(93, 33);
            this.insertDataButton.TabIndex = 2;
            this.insertDataButton.Text = "Sisesta andmed";
            this.insertDataButton.UseVisualStyleBackColor = true;
            this.insertDataButton.Click += insertDataButton_Click;
            // 
            // TableSelectForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(269, 272);
            this.Controls.Add(this.insertDataButton);
            this.Controls.Add(this.tableSelectLabel);
            this.Controls.Add(this.tableSelectListBox);
            this.Name = "TableSelectForm";
            this.Text = "Tabeli valimine";
            this.Load += TableSelectForm_Load;
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.ListBox tableSelectListBox;
        private System.Windows.Forms.Label tableSelectLabel;
        private System.Windows.Forms.Button insertDataButton;


    }
}
