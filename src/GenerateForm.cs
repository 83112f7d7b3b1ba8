/*
 * A modal dialog that collects insert settings and writes them onto the shared MainForm instance.
 * ShowForm is the only way to open it, since the constructor is private, and it disposes the
 * dialog once ShowDialog returns. The load handler switches between two layouts depending on
 * whether MainForm has a child table, and the two check boxes disable each other so block
 * insertion and bind variables are never both chosen. OK copies the field values to MainForm and,
 * unless bind variables are chosen, starts the insert at once.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace DBMeasure
{
    public partial class GenerateForm : Form
    {
        private GenerateForm()
        {
            InitializeComponent();
        }

        private System.ComponentModel.IContainer components = null;

        private void okButton_Click(object sender, EventArgs e)
        {
            // The decimal-to-int casts cannot overflow, because every field's Maximum of
            // 1000000000 fits in an int.
            MainForm.Instance().RecordCount = (int)recordCountField.Value;
            MainForm.Instance().BlockSize = (int)blockCountField.Value;
            MainForm.Instance().WriteOutStep = (int)outStepField.Value;
            // The sub-record range is copied only when a child table is set, which is the layout
            // where those fields are visible.
            if (MainForm.Instance().ChildTable != "")
            {
                MainForm.Instance().SubRecMin = (int)subRecCountMin.Value;
                MainForm.Instance().SubRecMax = (int)subRecCountMax.Value;
                MainForm.Instance().UseBindVariable = false;

            }
            // The dialog is ended and hidden before any insert starts, so it does not sit over the
            // main window while the insert runs.
            this.DialogResult = DialogResult.OK;
            this.Hide();
            // With bind variables chosen, only the flag is set and no insert is started from this
            // dialog.
            if (bindVariableCheckBox.Checked)
            {
                MainForm.Instance().UseBindVariable = true;
            }
            else
            {
                MainForm.Instance().UseBindVariable = false;
                MainForm.Instance().createInsertTableSql(MainForm.Instance().RecordCount);
                MainForm.Instance().Focus();
            }
        }

        public static void ShowForm()
        {
            GenerateForm ts = new GenerateForm();
            ts.ShowDialog();
            ts.Dispose();
        }

        private void GenerateForm_Load(object sender, EventArgs e)
        {
            if (MainForm.Instance().ChildTable != "")
            {
                blockPanel.Hide();
                bindVariableCheckBox.Hide();
            }
            else
            {
                subRecCountMin.Hide();
                subRecCountMax.Hide();
                subRecLabel1.Hide();
                subRecLabel2.Hide();
                // Without a child table the sub-record fields are hidden, so the block panel is
                // moved into the gap they leave and brought in front of mainPanel.
                mainPanel.Left = 20;
                mainPanel.Top = 20;
                blockPanel.Left = 35;
                blockPanel.Top = 49;
                blockPanel.BringToFront();
                this.Height = 260;

                this.Width = 270;
            }
        }

        private void blockCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            if(blockCheckBox.Checked==false){
                blockCountField.Enabled = false;
                // Resetting to 1 means BlockSize is sent as 1 whenever block insertion is
                // unchecked, whatever value was typed before.
                blockCountField.Value = 1;
                bindVariableCheckBox.Enabled = true;
            }
            else
            {
                blockCountField.Enabled = true;
                bindVariableCheckBox.Enabled = false;
            }
        }

        private void bindVariableCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            if (bindVariableCheckBox.Checked == false)
            {
                blockCheckBox.Enabled = true;
            }
            else
            {
                blockCheckBox.Enabled = false;
            }
        }

    }
}
