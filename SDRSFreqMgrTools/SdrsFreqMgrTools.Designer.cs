namespace SDRSFreqMgrTools
{
	partial class SdrsFreqMgrTools
	{
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Button buttonExport;
		private System.Windows.Forms.Button buttonImport;
		private System.Windows.Forms.Button buttonConvert;

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.label1 = new System.Windows.Forms.Label();
			this.buttonExport = new System.Windows.Forms.Button();
			this.buttonImport = new System.Windows.Forms.Button();
			this.buttonConvert = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label1.Location = new System.Drawing.Point(13, 13);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(82, 20);
			this.label1.TabIndex = 0;
			this.label1.Text = "I want to...";
			// 
			// buttonExport
			// 
			this.buttonExport.Location = new System.Drawing.Point(17, 46);
			this.buttonExport.Name = "buttonExport";
			this.buttonExport.Size = new System.Drawing.Size(226, 23);
			this.buttonExport.TabIndex = 1;
			this.buttonExport.Text = "Export FreqMgr Data to CSV";
			this.buttonExport.UseVisualStyleBackColor = true;
			this.buttonExport.Click += new System.EventHandler(this.ButtonExportClick);
			// 
			// buttonImport
			// 
			this.buttonImport.Location = new System.Drawing.Point(17, 94);
			this.buttonImport.Name = "buttonImport";
			this.buttonImport.Size = new System.Drawing.Size(226, 23);
			this.buttonImport.TabIndex = 2;
			this.buttonImport.Text = "Import CSV to FreqMgr Data";
			this.buttonImport.UseVisualStyleBackColor = true;
			this.buttonImport.Click += new System.EventHandler(this.ButtonImportClick);
			// 
			// buttonConvert
			// 
			this.buttonConvert.Location = new System.Drawing.Point(17, 142);
			this.buttonConvert.Name = "buttonConvert";
			this.buttonConvert.Size = new System.Drawing.Size(226, 23);
			this.buttonConvert.TabIndex = 3;
			this.buttonConvert.Text = "Convert Frequency Manager  XML to CSV";
			this.buttonConvert.UseVisualStyleBackColor = true;
			this.buttonConvert.Click += new System.EventHandler(this.ButtonConvertClick);
			// 
			// SdrsFreqMgrTools
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(269, 196);
			this.Controls.Add(this.buttonConvert);
			this.Controls.Add(this.buttonImport);
			this.Controls.Add(this.buttonExport);
			this.Controls.Add(this.label1);
			this.Name = "SdrsFreqMgrTools";
			this.Text = "SDRS FreqMgr Tools";
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
