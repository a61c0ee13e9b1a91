namespace SDRSFreqMgrTools
{
    partial class Converter
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.status = new System.Windows.Forms.Label();
            this.buttonStart = new System.Windows.Forms.Button();
            this.browseCSV = new System.Windows.Forms.Button();
            this.csvFileTextBox = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.browseXML = new System.Windows.Forms.Button();
            this.xmlFileTextBox = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.SuspendLayout();
            // 
            // status
            // 
            this.status.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.status.Location = new System.Drawing.Point(17, 152);
            this.status.Name = "status";
            this.status.Size = new System.Drawing.Size(356, 28);
            this.status.TabIndex = 8;
            // 
            // buttonStart
            // 
            this.buttonStart.AutoSize = true;
            this.buttonStart.Location = new System.Drawing.Point(155, 116);
            this.buttonStart.Name = "buttonStart";
            this.buttonStart.Size = new System.Drawing.Size(95, 23);
            this.buttonStart.TabIndex = 7;
            this.buttonStart.Text = "Start Conversion";
            this.buttonStart.UseVisualStyleBackColor = true;
            this.buttonStart.Click += new System.EventHandler(this.ButtonStartClick);
            // 
            // browseCSV
            // 
            this.browseCSV.Location = new System.Drawing.Point(345, 81);
            this.browseCSV.Name = "browseCSV";
            this.browseCSV.Size = new System.Drawing.Size(29, 23);
            this.browseCSV.TabIndex = 6;
            this.browseCSV.Text = "...";
            this.browseCSV.UseVisualStyleBackColor = true;
            this.browseCSV.Click += new System.EventHandler(this.BrowseCsvClick);
            // 
            // csvFileTextBox
            // 
            this.csvFileTextBox.Location = new System.Drawing.Point(74, 83);
            this.csvFileTextBox.Name = "csvFileTextBox";
            this.csvFileTextBox.Size = new System.Drawing.Size(265, 20);
            this.csvFileTextBox.TabIndex = 5;
            this.csvFileTextBox.TextChanged += new System.EventHandler(this.CsvFileTextBoxTextChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(15, 86);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(50, 13);
            this.label2.TabIndex = 4;
            this.label2.Text = "CSV File:";
            // 
            // browseXML
            // 
            this.browseXML.Location = new System.Drawing.Point(345, 36);
            this.browseXML.Name = "browseXML";
            this.browseXML.Size = new System.Drawing.Size(30, 23);
            this.browseXML.TabIndex = 3;
            this.browseXML.Text = "...";
            this.browseXML.UseVisualStyleBackColor = true;
            this.browseXML.Click += new System.EventHandler(this.BrowseXmlClick);
            // 
            // xmlFileTextBox
            // 
            this.xmlFileTextBox.Location = new System.Drawing.Point(74, 38);
            this.xmlFileTextBox.Name = "xmlFileTextBox";
            this.xmlFileTextBox.Size = new System.Drawing.Size(265, 20);
            this.xmlFileTextBox.TabIndex = 2;
            this.xmlFileTextBox.TextChanged += new System.EventHandler(this.XmlFileTextBoxTextChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 41);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(48, 13);
            this.label1.TabIndex = 1;
            this.label1.Text = "XML file:";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(15, 13);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(251, 13);
            this.label3.TabIndex = 0;
            this.label3.Text = "This converts an XML frequency file to CSV format. ";
            // 
            // Converter
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(389, 187);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.status);
            this.Controls.Add(this.buttonStart);
            this.Controls.Add(this.browseCSV);
            this.Controls.Add(this.csvFileTextBox);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.browseXML);
            this.Controls.Add(this.xmlFileTextBox);
            this.Controls.Add(this.label1);
            this.Name = "Converter";
            this.Text = "Convert";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label status;
        private System.Windows.Forms.Button buttonStart;
        private System.Windows.Forms.Button browseCSV;
        private System.Windows.Forms.TextBox csvFileTextBox;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button browseXML;
        private System.Windows.Forms.TextBox xmlFileTextBox;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.Windows.Forms.SaveFileDialog saveFileDialog1;
    }
}
