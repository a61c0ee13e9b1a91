namespace SDRSharp.ScannerMetrics
{
    partial class ReportBusiestTimesForFreq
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
            this.frequencyDropDown = new System.Windows.Forms.ComboBox();
            this.reportGrid = new System.Windows.Forms.DataGridView();
            ((System.ComponentModel.ISupportInitialize)(this.reportGrid)).BeginInit();
            this.SuspendLayout();
            // 
            // frequencyDropDown
            // 
            this.frequencyDropDown.Dock = System.Windows.Forms.DockStyle.Top;
            this.frequencyDropDown.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.frequencyDropDown.Name = "frequencyDropDown";
            this.frequencyDropDown.TabIndex = 0;
            this.frequencyDropDown.SelectedIndexChanged += new System.EventHandler(this.FrequencyDropDownSelectedIndexChanged);
            // 
            // reportGrid
            // 
            this.reportGrid.AllowUserToAddRows = false;
            this.reportGrid.AllowUserToDeleteRows = false;
            this.reportGrid.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.reportGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.reportGrid.Name = "reportGrid";
            this.reportGrid.ReadOnly = true;
            this.reportGrid.TabIndex = 1;
            // 
            // ReportBusiestTimesForFreq
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(320, 300);
            this.Controls.Add(this.reportGrid);
            this.Controls.Add(this.frequencyDropDown);
            this.Name = "ReportBusiestTimesForFreq";
            this.Text = "Busiest Times For A Frequency";
            this.Load += new System.EventHandler(this.ReportLoad);
            ((System.ComponentModel.ISupportInitialize)(this.reportGrid)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.ComboBox frequencyDropDown;
        private System.Windows.Forms.DataGridView reportGrid;
    }
}
