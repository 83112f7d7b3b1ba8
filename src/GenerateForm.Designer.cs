namespace DBMeasure
{
    partial class GenerateForm
    {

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
            this.okButton = new System.Windows.Forms.Button();
            this.recordCountField = new System.Windows.Forms.NumericUpDown();
            this.recordLabel = new System.Windows.Forms.Label();
            this.subRecLabel1 = new System.Windows.Forms.Label();
            this.subRecCountMin = new System.Windows.Forms.NumericUpDown();
            this.subRecCountMax = new System.Windows.Forms.NumericUpDown();
            this.subRecLabel2 = new System.Windows.Forms.Label();
            this.blockCheckBox = new System.Windows.Forms.CheckBox();
            this.blockLabel = new System.Windows.Forms.Label();
            this.blockCountField = new System.Windows.Forms.NumericUpDown();
            this.outStepLabel = new System.Windows.Forms.Label();
            this.outStepField = new System.Windows.Forms.NumericUpDown();
            this.blockPanel = new System.Windows.Forms.Panel();
            this.mainPanel = new System.Windows.Forms.Panel();
            this.bindVariableCheckBox = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.recordCountField)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.subRecCountMin)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.subRecCountMax)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.blockCountField)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.outStepField)).BeginInit();
            this.blockPanel.SuspendLayout();
            this.mainPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // okButton
            // 
            this.okButton.Location = new System.Drawing.Point(90, 153);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(60, 27);
            this.okButton.TabIndex = 0;
            this.okButton.Text = "OK";
            this.okButton.UseVisualStyleBackColor = true;
            this.okButton.Click += okButton_Click;
            // 
            // recordCountField
            // 
            this.recordCountField.Location = new System.Drawing.Point(123, 9);
            this.recordCountField.Maximum = new decimal(new int[] {
            1000000000,
            0,
            0,
            0});
            this.recordCountField.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.recordCountField.Name = "recordCountField";
            this.recordCountField.Size = new System.Drawing.Size(78, 20);
            this.recordCountField.TabIndex = 1;
            this.recordCountField.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // recordLabel
            // 
            this.recordLabel.AutoSize = true;
            this.recordLabel.Location = new System.Drawing.Point(60, 11);
            this.recordLabel.Name = "recordLabel";
            this.recordLabel.Size = new System.Drawing.Size(57, 13);
            this.recordLabel.TabIndex = 2;
            this.recordLabel.Text = "Kirjete arv:";
            // 
            // subRecLabel1
            // 
            this.subRecLabel1.AutoSize = true;
            this.subRecLabel1.Location = new System.Drawing.Point(5, 39);
            this.subRecLabel1.Name = "subRecLabel1";
            this.subRecLabel1.Size = new System.Drawing.Size(112, 13);
            this.subRecLabel1.TabIndex = 5;
            this.subRecLabel1.Text = "Kirjete arv alamtabelis:";
            // 
            // subRecCountMin
            // 
            this.subRecCountMin.Location = new System.Drawing.Point(123, 35);
            this.subRecCountMin.Maximum = new decimal(new int[] {
            1000000000,
            0,
            0,
            0});
            this.subRecCountMin.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.subRecCountMin.Name = "subRecCountMin";
            this.subRecCountMin.Size = new System.Drawing.Size(78, 20);
            this.subRecCountMin.TabIndex = 6;
            this.subRecCountMin.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // subRecCountMax
            // 
            this.subRecCountMax.Location = new System.Drawing.Point(123, 61);
            this.subRecCountMax.Maximum = new decimal(new int[] {
            1000000000,
            0,
            0,
            0});
            this.subRecCountMax.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.subRecCountMax.Name = "subRecCountMax";
            this.subRecCountMax.Size = new System.Drawing.Size(78, 20);
            this.subRecCountMax.TabIndex = 7;
            this.subRecCountMax.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // subRecLabel2
            // 
            this.subRecLabel2.AutoSize = true;
            this.subRecLabel2.Location = new System.Drawing.Point(87, 63);
            this.subRecLabel2.Name = "subRecLabel2";
            this.subRecLabel2.Size = new System.Drawing.Size(30, 13);
            this.subRecLabel2.TabIndex = 8;
            this.subRecLabel2.Text = "kuni:";
            // 
            // blockCheckBox
            // 
            this.blockCheckBox.AutoSize = true;
            this.blockCheckBox.Location = new System.Drawing.Point(30, 7);
            this.blockCheckBox.Name = "blockCheckBox";
            this.blockCheckBox.Size = new System.Drawing.Size(115, 17);
            this.blockCheckBox.TabIndex = 9;
            this.blockCheckBox.Text = "Sisesta blokkidena";
            this.blockCheckBox.UseVisualStyleBackColor = true;
            this.blockCheckBox.CheckedChanged += blockCheckBox_CheckedChanged;
            // 
            // blockLabel
            // 
            this.blockLabel.AutoSize = true;
            this.blockLabel.Location = new System.Drawing.Point(15, 32);
            this.blockLabel.Name = "blockLabel";
            this.blockLabel.Size = new System.Drawing.Size(87, 13);
            this.blockLabel.TabIndex = 11;
            this.blockLabel.Text = "Kirjete arv blokis:";
            // 
            // blockCountField
            // 
            this.blockCountField.Enabled = false;
            this.blockCountField.Location = new System.Drawing.Point(108, 30);
            this.blockCountField.Maximum = new decimal(new int[] {
            1000000000,
            0,
            0,
            0});
            this.blockCountField.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.blockCountField.Name = "blockCountField";
            this.blockCountField.Size = new System.Drawing.Size(78, 20);
            this.blockCountField.TabIndex = 10;
            this.blockCountField.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // outStepLabel
            // 
            this.outStepLabel.AutoSize = true;
            this.outStepLabel.Location = new System.Drawing.Point(34, 116);
            this.outStepLabel.Name = "outStepLabel";
            this.outStepLabel.Size = new System.Drawing.Size(83, 13);
            this.outStepLabel.TabIndex = 13;
            this.outStepLabel.Text = "Väljatrüki samm:";
            // 
            // outStepField
            // 
            this.outStepField.Location = new System.Drawing.Point(123, 114);
            this.outStepField.Maximum = new decimal(new int[] {
            1000000000,
            0,
            0,
            0});
            this.outStepField.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.outStepField.Name = "outStepField";
            this.outStepField.Size = new System.Drawing.Size(78, 20);
            this.outStepField.TabIndex = 12;
            this.outStepField.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // blockPanel
            // 
            this.blockPanel.Controls.Add(this.blockCheckBox);
            this.blockPanel.Controls.Add(this.blockCountField);
            this.blockPanel.Controls.Add(this.blockLabel);
            this.blockPanel.Location = new System.Drawing.Point(277, 98);
            this.blockPanel.Name = "blockPanel";
            this.blockPanel.Size = new System.Drawing.Size(189, 51);
            this.blockPanel.TabIndex = 14;
            // 
            // mainPanel
            // 
            this.mainPanel.Controls.Add(this.bindVariableCheckBox);
            this.mainPanel.Controls.Add(this.subRecCountMin);
            this.mainPanel.Controls.Add(this.okButton);
            this.mainPanel.Controls.Add(this.outStepLabel);
            this.mainPanel.Controls.Add(this.recordCountField);
            this.mainPanel.Controls.Add(this.outStepField);
            this.mainPanel.Controls.Add(this.recordLabel);
            this.mainPanel.Controls.Add(this.subRecLabel2);
            this.mainPanel.Controls.Add(this.subRecLabel1);
            this.mainPanel.Controls.Add(this.subRecCountMax);
            this.mainPanel.Location = new System.Drawing.Point(12, 12);
            this.mainPanel.Name = "mainPanel";
            this.mainPanel.Size = new System.Drawing.Size(233, 202);
            this.mainPanel.TabIndex = 15;
            // 
            // bindVariableCheckBox
            // 
            this.bindVariableCheckBox.AutoSize = true;
            this.bindVariableCheckBox.Location = new System.Drawing.Point(45, 87);
            this.bindVariableCheckBox.Name = "bindVariableCheckBox";
            this.bindVariableCheckBox.Size = new System.Drawing.Size(130, 17);
            this.bindVariableCheckBox.TabIndex = 12;
            this.bindVariableCheckBox.Text = "Kasuta bind muutujaid";
            this.bindVariableCheckBox.UseVisualStyleBackColor = true;
            this.bindVariableCheckBox.CheckedChanged += bindVariableCheckBox_CheckedChanged;
            // 
            // GenerateForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(246, 228);
            this.Controls.Add(this.mainPanel);
            this.Controls.Add(this.blockPanel);
            this.Name = "GenerateForm";
            this.Text = "Andmete genereerimine";
            this.Load += GenerateForm_Load;
            ((System.ComponentModel.ISupportInitialize)(this.recordCountField)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.subRecCountMin)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.subRecCountMax)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.blockCountField)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.outStepField)).EndInit();
            this.blockPanel.ResumeLayout(false);
            this.blockPanel.PerformLayout();
            this.mainPanel.ResumeLayout(false);
            this.mainPanel.PerformLayout();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.Button okButton;
        private System.Windows.Forms.NumericUpDown recordCountField;
        private System.Windows.Forms.Label recordLabel;
        private System.Windows.Forms.Label subRecLabel1;
        private System.Windows.Forms.NumericUpDown subRecCountMin;
        private System.Windows.Forms.NumericUpDown subRecCountMax;
        private System.Windows.Forms.Label subRecLabel2;
        private System.Windows.Forms.CheckBox blockCheckBox;
        private System.Windows.Forms.Label blockLabel;
        private System.Windows.Forms.NumericUpDown blockCountField;
        private System.Windows.Forms.Label outStepLabel;
        private System.Windows.Forms.NumericUpDown outStepField;
        private System.Windows.Forms.Panel blockPanel;
        private System.Windows.Forms.Panel mainPanel;
        private System.Windows.Forms.CheckBox bindVariableCheckBox;
    }
}
