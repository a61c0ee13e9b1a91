namespace SDRSFreqMgrTools
{
    partial class Export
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
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.label1 = new System.Windows.Forms.Label();
            this.dbFileTextBox = new System.Windows.Forms.TextBox();
            this.browseDatabase = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.csvFileTextBox = new System.Windows.Forms.TextBox();
            this.browseCSV = new System.Windows.Forms.Button();
            this.buttonStart = new System.Windows.Forms.Button();
            this.status = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(13, 22);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(56, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Database:";
            // 
            // dbFileTextBox
            // 
            this.dbFileTextBox.Location = new System.Drawing.Point(75, 19);
            this.dbFileTextBox.Name = "dbFileTextBox";
            this.dbFileTextBox.Size = new System.Drawing.Size(265, 20);
            this.dbFileTextBox.TabIndex = 1;
            this.dbFileTextBox.TextChanged += new System.EventHandler(this.DbFileTextBoxTextChanged);
            // 
            // browseDatabase
            // 
            this.browseDatabase.Location = new System.Drawing.Point(346, 17);
            this.browseDatabase.Name = "browseDatabase";
            this.browseDatabase.Size = new System.Drawing.Size(30, 23);
            this.browseDatabase.TabIndex = 2;
            this.browseDatabase.Text = "...";
            this.browseDatabase.UseVisualStyleBackColor = true;
            this.browseDatabase.Click += new System.EventHandler(this.BrowseDatabaseClick);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(16, 67);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(50, 13);
            this.label2.TabIndex = 3;
            this.label2.Text = "CSV File:";
            // 
            // csvFileTextBox
            // 
            this.csvFileTextBox.Location = new System.Drawing.Point(75, 64);
            this.csvFileTextBox.Name = "csvFileTextBox";
            this.csvFileTextBox.Size = new System.Drawing.Size(265, 20);
            this.csvFileTextBox.TabIndex = 4;
            this.csvFileTextBox.TextChanged += new System.EventHandler(this.CsvFileTextBoxTextChanged);
            // 
            // browseCSV
            // 
            this.browseCSV.Location = new System.Drawing.Point(346, 62);
            this.browseCSV.Name = "browseCSV";
            this.browseCSV.Size = new System.Drawing.Size(29, 23);
            this.browseCSV.TabIndex = 5;
            this.browseCSV.Text = "...";
            this.browseCSV.UseVisualStyleBackColor = true;
            this.browseCSV.Click += new System.EventHandler(this.BrowseCsvClick);
            // 
            // buttonStart
            // 
            this.buttonStart.Location = new System.Drawing.Point(157, 112);
            this.buttonStart.Name = "buttonStart";
            this.buttonStart.Size = new System.Drawing.Size(75, 23);
            this.buttonStart.TabIndex = 6;
            this.buttonStart.Text = "Start Export";
            this.buttonStart.UseVisualStyleBackColor = true;
            this.buttonStart.Click += new System.EventHandler(this.ButtonStartClick);
            // 
            // status
            // 
            this.status.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.status.Location = new System.Drawing.Point(19, 154);
            this.status.Name = "status";
            this.status.Size = new System.Drawing.Size(356, 28);
            this.status.TabIndex = 7;
            this.status.Text = "status";
            // 
            // Export
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(389, 187);
            this.Controls.Add(this.status);
            this.Controls.Add(this.buttonStart);
            this.Controls.Add(this.browseCSV);
            this.Controls.Add(this.csvFileTextBox);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.browseDatabase);
            this.Controls.Add(this.dbFileTextBox);
            this.Controls.Add(this.label1);
            this.Name = "Export";
            this.Text = "Export Data From Database";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.Windows.Forms.SaveFileDialog saveFileDialog1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox dbFileTextBox;
        private System.Windows.Forms.Button browseDatabase;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox csvFileTextBox;
        private System.Windows.Forms.Button browseCSV;
        private System.Windows.Forms.Button buttonStart;
        private System.Windows.Forms.Label status;
    }
}
