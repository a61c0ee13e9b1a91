namespace SDRSharp.ScannerMetrics
{
    partial class ScannerMetricsCollapsiblePanel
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

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.groupMetrics = new System.Windows.Forms.GroupBox();
            this.nbrProcessed = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.recordingIndicator = new System.Windows.Forms.PictureBox();
            this.label1 = new System.Windows.Forms.Label();
            this.recordButton = new System.Windows.Forms.CheckBox();
            this.queueDepth = new System.Windows.Forms.Label();
            this.groupReports = new System.Windows.Forms.GroupBox();
            this.label2 = new System.Windows.Forms.Label();
            this.reportDropDown = new System.Windows.Forms.ComboBox();
            this.reportButton = new System.Windows.Forms.Button();
            this.groupUtilities = new System.Windows.Forms.GroupBox();
            this.deleteButton = new System.Windows.Forms.Button();
            this.groupMetrics.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.recordingIndicator)).BeginInit();
            this.groupReports.SuspendLayout();
            this.groupUtilities.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupMetrics
            // 
            this.groupMetrics.Controls.Add(this.nbrProcessed);
            this.groupMetrics.Controls.Add(this.label3);
            this.groupMetrics.Controls.Add(this.recordingIndicator);
            this.groupMetrics.Controls.Add(this.label1);
            this.groupMetrics.Controls.Add(this.recordButton);
            this.groupMetrics.Controls.Add(this.queueDepth);
            this.groupMetrics.Location = new System.Drawing.Point(9, 4);
            this.groupMetrics.Name = "groupMetrics";
            this.groupMetrics.Size = new System.Drawing.Size(200, 108);
            this.groupMetrics.TabIndex = 0;
            this.groupMetrics.TabStop = false;
            this.groupMetrics.Text = "Record Metrics";
            // 
            // nbrProcessed
            // 
            this.nbrProcessed.Location = new System.Drawing.Point(143, 78);
            this.nbrProcessed.Name = "nbrProcessed";
            this.nbrProcessed.Size = new System.Drawing.Size(46, 13);
            this.nbrProcessed.TabIndex = 12;
            this.nbrProcessed.Text = "0";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(11, 78);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(116, 13);
            this.label3.TabIndex = 11;
            this.label3.Text = "Processed this Session";
            // 
            // recordingIndicator
            // 
            this.recordingIndicator.Image = global::SDRSharp.ScannerMetrics.Properties.Resources.squares;
            this.recordingIndicator.Location = new System.Drawing.Point(140, 33);
            this.recordingIndicator.Name = "recordingIndicator";
            this.recordingIndicator.Size = new System.Drawing.Size(51, 12);
            this.recordingIndicator.TabIndex = 10;
            this.recordingIndicator.TabStop = false;
            this.recordingIndicator.Visible = false;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(27, 61);
            this.label1.Margin = new System.Windows.Forms.Padding(0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(106, 13);
            this.label1.TabIndex = 1;
            this.label1.Text = "Records to Process";
            // 
            // recordButton
            // 
            this.recordButton.Appearance = System.Windows.Forms.Appearance.Button;
            this.recordButton.Location = new System.Drawing.Point(9, 25);
            this.recordButton.Margin = new System.Windows.Forms.Padding(0);
            this.recordButton.Name = "recordButton";
            this.recordButton.Size = new System.Drawing.Size(109, 25);
            this.recordButton.TabIndex = 0;
            this.recordButton.Text = "Start Recording";
            this.recordButton.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.recordButton.UseVisualStyleBackColor = true;
            this.recordButton.CheckedChanged += new System.EventHandler(this.RecordButtonCheckedChanged);
            // 
            // queueDepth
            // 
            this.queueDepth.Location = new System.Drawing.Point(143, 61);
            this.queueDepth.Margin = new System.Windows.Forms.Padding(0);
            this.queueDepth.Name = "queueDepth";
            this.queueDepth.Size = new System.Drawing.Size(28, 13);
            this.queueDepth.TabIndex = 2;
            this.queueDepth.Text = "0";
            // 
            // groupReports
            // 
            this.groupReports.Controls.Add(this.label2);
            this.groupReports.Controls.Add(this.reportDropDown);
            this.groupReports.Controls.Add(this.reportButton);
            this.groupReports.Location = new System.Drawing.Point(9, 115);
            this.groupReports.Name = "groupReports";
            this.groupReports.Size = new System.Drawing.Size(200, 115);
            this.groupReports.TabIndex = 1;
            this.groupReports.TabStop = false;
            this.groupReports.Text = "Report Metrics";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(6, 20);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(76, 13);
            this.label2.TabIndex = 0;
            this.label2.Text = "Select a report";
            // 
            // reportDropDown
            // 
            this.reportDropDown.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.reportDropDown.FormattingEnabled = true;
            this.reportDropDown.Location = new System.Drawing.Point(9, 42);
            this.reportDropDown.Name = "reportDropDown";
            this.reportDropDown.Size = new System.Drawing.Size(180, 21);
            this.reportDropDown.TabIndex = 1;
            // 
            // reportButton
            // 
            this.reportButton.Location = new System.Drawing.Point(46, 72);
            this.reportButton.Name = "reportButton";
            this.reportButton.Size = new System.Drawing.Size(109, 23);
            this.reportButton.TabIndex = 2;
            this.reportButton.Text = "Run Report";
            this.reportButton.UseVisualStyleBackColor = true;
            this.reportButton.Click += new System.EventHandler(this.ReportButtonClick);
            // 
            // groupUtilities
            // 
            this.groupUtilities.Controls.Add(this.deleteButton);
            this.groupUtilities.Location = new System.Drawing.Point(9, 233);
            this.groupUtilities.Name = "groupUtilities";
            this.groupUtilities.Size = new System.Drawing.Size(200, 70);
            this.groupUtilities.TabIndex = 2;
            this.groupUtilities.TabStop = false;
            this.groupUtilities.Text = "Utilities";
            // 
            // deleteButton
            // 
            this.deleteButton.Location = new System.Drawing.Point(46, 28);
            this.deleteButton.Name = "deleteButton";
            this.deleteButton.Size = new System.Drawing.Size(109, 23);
            this.deleteButton.TabIndex = 0;
            this.deleteButton.Text = "Delete All Data";
            this.deleteButton.UseVisualStyleBackColor = true;
            this.deleteButton.Click += new System.EventHandler(this.DeleteButtonClick);
            // 
            // ScannerMetricsCollapsiblePanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.groupUtilities);
            this.Controls.Add(this.groupReports);
            this.Controls.Add(this.groupMetrics);
            this.Margin = new System.Windows.Forms.Padding(2);
            this.Name = "ScannerMetricsCollapsiblePanel";
            this.Size = new System.Drawing.Size(217, 330);
            this.groupMetrics.ResumeLayout(false);
            this.groupMetrics.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.recordingIndicator)).EndInit();
            this.groupReports.ResumeLayout(false);
            this.groupReports.PerformLayout();
            this.groupUtilities.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.GroupBox groupMetrics;
        private System.Windows.Forms.PictureBox recordingIndicator;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.CheckBox recordButton;
        private System.Windows.Forms.Label queueDepth;
        private System.Windows.Forms.GroupBox groupReports;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox reportDropDown;
        private System.Windows.Forms.Button reportButton;
        private System.Windows.Forms.GroupBox groupUtilities;
        private System.Windows.Forms.Button deleteButton;
        private System.Windows.Forms.Label nbrProcessed;
        private System.Windows.Forms.Label label3;
    }
}
