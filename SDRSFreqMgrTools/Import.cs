/*
 * Imports frequency records from a CSV file into an existing SQLite FreqMgr database once the user
 * has picked both paths. The start handler checks the paths, opens the database and requires
 * schema version 2. It rejects a CSV whose first line is empty and asks for confirmation before
 * any rows are deleted. It then parses the whole CSV with FileHelpers. Inside one transaction it
 * inserts each record into Data, finds or creates a group named by the record's Service, and links
 * the two through GroupFreq, so any failure rolls everything back, including the delete.
 */
using System;
using System.Data;
using System.Data.SQLite;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using FileHelpers;

namespace SDRSFreqMgrTools
{
		
	/// <summary>
	/// Import data from a CSV file into a SDRS FreqMgr database
	/// </summary>
	public class Import : Form
	{
		/// <summary>
		/// These paths follow the text boxes through their TextChanged handlers, so typed paths and
		/// browsed paths both reach the import.
		/// </summary>
		string _csvFile;
		string _dbFile;
		/// <summary>
		/// The record count reported by the parser, shown in the status label after a successful
		/// commit.
		/// </summary>
		int _recs = 0;
		/// <summary>
		/// One connection is shared by the start handler and both insert helpers, and the helpers
		/// run on it while the start handler's transaction is open.
		/// </summary>
		SQLiteConnection _cn;
		private string _groupName = String.Empty;
		/// <summary>
		/// These queries are used by InsertGroup and InsertGroupFreq to look up groups and link
		/// them.
		/// </summary>
		private const string GroupInsertQuery = @"insert into Groups (name) values (@groupName)";
		private const string SelectGroupQuery = @"select Id from Groups where Name = @groupName";
		private const string GroupFreqInsertQuery = @"insert into GroupFreq (GroupId, FreqId) values (@groupId, @freqId)";

		private System.ComponentModel.IContainer components = null;
		private Label status;
		private Button buttonStart;
		private Button browseCSV;
		private TextBox csvFileTextBox;
		private Label label2;
		private Button browseDatabase;
		private TextBox dbFileTextBox;
		private Label label1;
		private OpenFileDialog openFileDialog1;
		private SaveFileDialog saveFileDialog1;
		
		public Import()
		{
			InitializeComponent();
			// Clears the placeholder text that the layout code puts in the status label.
			status.Text = String.Empty;
		}

		#region GUI event handlers
		void BrowseDatabaseClick(object sender, EventArgs e)
		{
			// Both browse buttons share one dialog, so each sets its own title and filter before
			// showing it.
			openFileDialog1.Title = "Select the database file";
			openFileDialog1.Filter = "All Files | *.*";
			DialogResult dr = openFileDialog1.ShowDialog();
			if (dr == DialogResult.OK)
			{
				dbFileTextBox.Text = openFileDialog1.FileName;
			}
		}
		
		void BrowseCsvClick(object sender, EventArgs e)
		{
			openFileDialog1.Title = "Select the CSV file";
			openFileDialog1.Filter = "CSV Files | *.csv";
			DialogResult dr = openFileDialog1.ShowDialog();
			if (dr == DialogResult.OK)
			{
				csvFileTextBox.Text = openFileDialog1.FileName;
			}
		}

		void CsvFileTextBoxTextChanged(object sender, EventArgs e)
		{
			_csvFile = csvFileTextBox.Text;
		}
		
		void DbFileTextBoxTextChanged(object sender, EventArgs e)
		{
			_dbFile = dbFileTextBox.Text;
		}

		void ButtonStartClick(object sender, EventArgs e)
		{
			_recs = 0;
			status.Text = String.Empty;

			// If either path is missing, the handler stops before touching any file or the
			// database.
			if (String.IsNullOrEmpty(_dbFile) || String.IsNullOrEmpty(_csvFile))
			{
				MessageBox.Show("You must supply the database filename and the csv filename", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}
			
			if (!File.Exists(_dbFile))
			{
				MessageBox.Show(String.Format("Database {0} does not exist", _dbFile), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}
			
			try
			{
				_cn = new SQLiteConnection(String.Format("Data Source={0};Version=3;New=True;", _dbFile));
				_cn.Open();
			}
			catch (Exception ex)
			{
				MessageBox.Show(String.Format("The database could not be opened: {0}", ex.Message), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}
			
			// The version returned by Common.GetDbVersion must be exactly 2; any other value
			// closes the connection and stops.
			int dbVersion = Common.GetDbVersion(_cn);
			if (dbVersion != 2)
			{
				_cn.Close();
				MessageBox.Show("The database is not at version 2.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}
			
			try	
			{
				//	Read the CSV file's first line to check that it is not blank
				StreamReader sr = new StreamReader(_csvFile);
				// Only the first line is read, so an empty file or one that starts with a blank
				// line is refused before the destructive prompt.
				string s = sr.ReadLine();
				sr.Close();
				if (String.IsNullOrEmpty(s))
				{
					_cn.Close();
					MessageBox.Show("The CSV file appears to be empty, or the first line is blank","Error",MessageBoxButtons.OK,MessageBoxIcon.Error);
					return;
				}
			}
			catch (Exception ex)
			{
				_cn.Close();
				MessageBox.Show(string.Format("The CSV file could not be opened: {0}", ex.Message), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}
			
			// Only Yes continues; No closes the connection and leaves the database untouched.
			DialogResult dr = MessageBox.Show("This operation will delete any frequencies currently in the database.  Are you sure?", "Warning", MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
			if (dr == DialogResult.No)
			{
				_cn.Close();
				return;
			}

			status.Text = "Working...";
			// Repaints so that "Working..." shows before the import blocks the UI thread.
			Refresh();
			this.Cursor = Cursors.WaitCursor;
				
			try
			{
				// Create a FileHelperEngine object to 
				// handle records of type FreqRecordExport
				FileHelperEngine engine = new FileHelperEngine(typeof(FreqRecordExport));
				FreqRecordExport[] res = null;
				
				//	Read the CSV file
				try
				{
					// The whole file is parsed up front, so a parse error stops the import before
					// the database is changed.
					res = (FreqRecordExport[])engine.ReadFile(_csvFile);
				}
				catch (Exception ex)
				{
					// A parse failure whose message contains this text is reported as rows with
					// too few columns. Any other exception is rethrown to the outer handler, which
					// shows it and closes the connection.
					if (ex.Message.Contains("Index was out of range"))
					{
						this.Cursor = Cursors.Default;
						status.Text = String.Empty;
						MessageBox.Show("One or more rows of the CSV contain too few columns of information.  Please check the User's Guide for the required columns and fix the CSV.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
						return;
					}
					else
					{
						this.Cursor = Cursors.Default;
						status.Text = String.Empty;
						throw;
					}
				}
				_recs = engine.TotalRecords;
				
				// Reopens the connection if it has been closed since the checks, because
				// BeginTransaction needs an open connection.
				if (_cn.State == ConnectionState.Closed)
				{
					_cn.Open();
				}
				
				//	The entire database update should succeed or fail, better be grouped in a transaction
				using (SQLiteTransaction transaction = _cn.BeginTransaction())
				{
					SQLiteCommand cmd;
					
					try
					{
						//	Blow away any existing data
						cmd = new SQLiteCommand("delete from Data", _cn);
						cmd.ExecuteNonQuery();
						
						// For each record, the loop inserts the Data row, reads its new rowid,
						// then finds or creates the record's group and links the two.
						foreach (FreqRecordExport r in res)
						{
							_groupName = r.Service;
							cmd = new SQLiteCommand("insert into Data ([Call Sign],Center,[CW Shift],Date,Description,[Filter Bandwidth],[Filter Order],[Filter Type],Frequency,Mode,Notes,Protocol,Service,[Shift Enabled],Shift,[Squelch Enabled],Squelch,Locked,Flagged) values (@callsign,@center,@cwshift,@date,@description,@filterbandwidth,@filterorder,@filtertype,@frequency,@mode,@notes,@protocol,@service,@shiftenabled,@shift,@squelchenabled,@squelch,@locked,@flagged)", _cn);
							
							cmd.Parameters.AddWithValue("@callsign", r.Callsign);
							cmd.Parameters.AddWithValue("@center", r.Center);
							cmd.Parameters.AddWithValue("@cwshift", r.CWShift);
							cmd.Parameters.AddWithValue("@date", r.Date);
							cmd.Parameters.AddWithValue("@description", r.Description);
							cmd.Parameters.AddWithValue("@filterbandwidth", r.FilterBandwidth);
							cmd.Parameters.AddWithValue("@filterorder", r.FilterOrder);
							cmd.Parameters.AddWithValue("@filtertype", r.FilterType);
							cmd.Parameters.AddWithValue("@frequency", r.Frequency);
							cmd.Parameters.AddWithValue("@mode", r.Mode);
							cmd.Parameters.AddWithValue("@notes", r.Notes);
							cmd.Parameters.AddWithValue("@protocol", r.Protocol);
							cmd.Parameters.AddWithValue("@service", r.Service);
							cmd.Parameters.AddWithValue("@shiftenabled", r.ShiftEnabled);
							cmd.Parameters.AddWithValue("@shift", r.Shift);
							cmd.Parameters.AddWithValue("@squelchenabled", r.SquelchEnabled);
							cmd.Parameters.AddWithValue("@squelch", r.Squelch);
							cmd.Parameters.AddWithValue("@locked", r.Locked);
							cmd.Parameters.AddWithValue("@flagged", r.Flagged);
							
							cmd.ExecuteNonQuery();
							
							long freqId = 0;
	
							// last_insert_rowid returns the rowid of the most recent insert on
							// this connection, which here is the Data row just added.
							cmd= new SQLiteCommand("select last_insert_rowid()", _cn);
							using (SQLiteDataReader dr1 = cmd.ExecuteReader())
							{
								while (dr1.Read())
								{
									freqId = (long)dr1[0];
								}
							}
							// A zero id means the Data row was not stored; the exception is caught
							// below and rolls back the whole import.
							if (freqId > 0)
							{
								long groupId = InsertGroup( _groupName);
								if (groupId > 0)
								{
									InsertGroupFreq(_groupName, groupId, freqId);
								}
							}
							else
							{
								throw new Exception(string.Format("Failed to save data for {0}.  Cannot continue.",r.Description));
							}
						}
						// The commit happens only after every record is written, so until then the
						// delete and all inserts can still be undone.
						transaction.Commit();
						status.Text = String.Format("{0} records inserted into the database",_recs);
						this.Cursor = Cursors.Default;
					}
					catch (Exception ex)
					{
						// Rolls back the delete and every insert, so the database keeps the
						// frequencies it had before the import.
						transaction.Rollback();
						status.Text = String.Empty;
						this.Cursor = Cursors.Default;
						MessageBox.Show(String.Format("An error occurred: {0}", ex.Message + "\n\r" + ex.StackTrace), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
					}	
				}
			}
			catch (Exception ex)
			{
				status.Text = String.Empty;
				this.Cursor = Cursors.Default;
				MessageBox.Show(String.Format("An error occurred: {0}", ex.Message + "\n\r" + ex.StackTrace), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			finally
			{
				// Closes the connection on every exit from the outer try, including the
				// too-few-columns return and the rethrown parse error.
				_cn.Close();
			}
		}

		/// <summary>
		/// Returns the Id of the group with this name, creating the group first if none exists. For
		/// example, two records with Service "Air" create the group once, and both link to its Id.
		/// </summary>
		long InsertGroup(string groupName)
		{
			//	First try to retrieve the id of an existing group with the supplied name
			SQLiteCommand cmd = new SQLiteCommand(SelectGroupQuery, _cn);
			cmd.Parameters.AddWithValue("@groupName", groupName);
			// ExecuteScalar returns null when no group matches, and Convert.ToInt32 turns null
			// into 0, which the next test treats as not found.
			long groupId = Convert.ToInt32(cmd.ExecuteScalar());
			
			if (groupId == 0)
			{
				//	Existing group with that name not found
				cmd = new SQLiteCommand(GroupInsertQuery, _cn);
				cmd.Parameters.AddWithValue("@groupName", groupName);
				cmd.ExecuteNonQuery();
				
				cmd= new SQLiteCommand("select last_insert_rowid()", _cn);
				using (SQLiteDataReader dr = cmd.ExecuteReader())
				{
					while (dr.Read())
					{
						groupId = (long)dr[0];
					}
				}
				if (groupId == 0)
				{
					throw new Exception(string.Format("Failed to save Group {0}.  Cannot continue.",groupName));
				}
			}
			return groupId;
		}

		/// <summary>
		/// Adds the link row between a group and a frequency. groupName is used only in the error
		/// message, and a zero rowid afterwards throws so that the caller's transaction rolls back.
		/// </summary>
		void InsertGroupFreq(string groupName, long groupId, long freqId)
		{
			SQLiteCommand cmd = new SQLiteCommand(GroupFreqInsertQuery, _cn);
			cmd.Parameters.AddWithValue("@groupId", groupId);
			cmd.Parameters.AddWithValue("@freqId", freqId);
			cmd.ExecuteNonQuery();
			
			long groupFreqId = 0;

			cmd= new SQLiteCommand("select last_insert_rowid()", _cn);
			using (SQLiteDataReader dr = cmd.ExecuteReader())
			{
				while (dr.Read())
				{
					groupFreqId = (long)dr[0];
				}
			}
			if (groupFreqId == 0)
			{
				throw new Exception(string.Format("Failed to save GroupFreq record for {0}.  Cannot continue.",groupName));
			}
		}
		#endregion

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Creates and positions the controls, and wires the browse, path text-changed and start
		/// handlers used above.
		/// </summary>
		private void InitializeComponent()
		{
			this.status = new Label();
			this.buttonStart = new Button();
			this.browseCSV = new Button();
			this.csvFileTextBox = new TextBox();
			this.label2 = new Label();
			this.browseDatabase = new Button();
			this.dbFileTextBox = new TextBox();
			this.label1 = new Label();
			this.openFileDialog1 = new OpenFileDialog();
			this.saveFileDialog1 = new SaveFileDialog();
			this.SuspendLayout();
			// 
			// status
			// 
			this.status.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
			this.status.Location = new Point(21, 147);
			this.status.Name = "status";
			this.status.Size = new Size(356, 28);
			this.status.TabIndex = 7;
			this.status.Text = "status";
			// 
			// buttonStart
			// 
			this.buttonStart.Location = new Point(159, 105);
			this.buttonStart.Name = "buttonStart";
			this.buttonStart.Size = new Size(75, 23);
			this.buttonStart.TabIndex = 6;
			this.buttonStart.Text = "Start Import";
			this.buttonStart.UseVisualStyleBackColor = true;
			this.buttonStart.Click += new EventHandler(this.ButtonStartClick);
			// 
			// browseCSV
			// 
			this.browseCSV.Location = new Point(345, 10);
			this.browseCSV.Name = "browseCSV";
			this.browseCSV.Size = new Size(29, 23);
			this.browseCSV.TabIndex = 2;
			this.browseCSV.Text = "...";
			this.browseCSV.UseVisualStyleBackColor = true;
			this.browseCSV.Click += new EventHandler(this.BrowseCsvClick);
			// 
			// csvFileTextBox
			// 
			this.csvFileTextBox.Location = new Point(74, 12);
			this.csvFileTextBox.Name = "csvFileTextBox";
			this.csvFileTextBox.Size = new Size(265, 20);
			this.csvFileTextBox.TabIndex = 1;
			this.csvFileTextBox.TextChanged += new EventHandler(this.CsvFileTextBoxTextChanged);
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new Point(15, 15);
			this.label2.Name = "label2";
			this.label2.Size = new Size(50, 13);
			this.label2.TabIndex = 0;
			this.label2.Text = "CSV File:";
			// 
			// browseDatabase
			// 
			this.browseDatabase.Location = new Point(345, 48);
			this.browseDatabase.Name = "browseDatabase";
			this.browseDatabase.Size = new Size(30, 23);
			this.browseDatabase.TabIndex = 5;
			this.browseDatabase.Text = "...";
			this.browseDatabase.UseVisualStyleBackColor = true;
			this.browseDatabase.Click += new EventHandler(this.BrowseDatabaseClick);
			// 
			// dbFileTextBox
			// 
			this.dbFileTextBox.Location = new Point(74, 50);
			this.dbFileTextBox.Name = "dbFileTextBox";
			this.dbFileTextBox.Size = new Size(265, 20);
			this.dbFileTextBox.TabIndex = 4;
			this.dbFileTextBox.TextChanged += new EventHandler(this.DbFileTextBoxTextChanged);
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new Point(12, 53);
			this.label1.Name = "label1";
			this.label1.Size = new Size(56, 13);
			this.label1.TabIndex = 3;
			this.label1.Text = "Database:";
			// 
			// openFileDialog1
			// 
			this.openFileDialog1.FileName = "";
			// 
			// Import
			// 
			this.AutoScaleDimensions = new SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.ClientSize = new Size(389, 187);
			this.Controls.Add(this.status);
			this.Controls.Add(this.buttonStart);
			this.Controls.Add(this.browseCSV);
			this.Controls.Add(this.csvFileTextBox);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.browseDatabase);
			this.Controls.Add(this.dbFileTextBox);
			this.Controls.Add(this.label1);
			this.Name = "Import";
			this.Text = "Import Data From CSV";
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
