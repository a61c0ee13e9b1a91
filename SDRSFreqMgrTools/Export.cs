/*
 * Exports every row of the Data table in a SQLite database to a CSV file, one FileHelpers record
 * of type FreqRecordExport per row. As in the converter form, the text boxes' TextChanged handlers
 * mirror the paths into _dbFile and _csvFile, and the browse buttons only fill the text boxes. The
 * Start handler opens the connection, which it closes on every later exit, and reads the whole
 * table into a DataSet. It then maps each row by column position, appending records and counting
 * them in _recs.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Data.SQLite;
using System.Globalization;
using System.IO;
using System.Windows.Forms;
using FileHelpers;

namespace SDRSFreqMgrTools
{
    public partial class Export : Form
    {
        /// <summary>
        /// Sortable pattern yyyy-MM-ddTHH:mm:ss; used with InvariantCulture it gives the same text
        /// on any machine.
        /// </summary>
        private const string DateSaveFormat = "s";
        private string _csvFile;
        private string _dbFile;
        /// <summary>
        /// Records written in the current run, reset at each start and shown in the final status
        /// text.
        /// </summary>
        private int _recs;

        /// <summary>
        /// The constructor
        /// </summary>
        public Export()
        {
            InitializeComponent();
            // Clears the placeholder text the designer puts in the status label.
            status.Text = string.Empty;
        }

        /// <summary>
        /// No filter is set, so any file may be chosen as the database.
        /// </summary>
        private void BrowseDatabaseClick(object sender, EventArgs e)
        {
            openFileDialog1.Multiselect = false;
            openFileDialog1.Title = "Select the database file";
            DialogResult result = openFileDialog1.ShowDialog();
            if (result == DialogResult.OK)
            {
                dbFileTextBox.Text = openFileDialog1.FileName;
            }
        }

        private void DbFileTextBoxTextChanged(object sender, EventArgs e)
        {
            _dbFile = dbFileTextBox.Text;

        }

        private void BrowseCsvClick(object sender, EventArgs e)
        {
            saveFileDialog1.Title = "Select the CSV file";
            saveFileDialog1.Filter = "CSV Files | *.csv";
             DialogResult result =saveFileDialog1.ShowDialog();
            if (result == DialogResult.OK )
            {
                csvFileTextBox.Text = saveFileDialog1.FileName;
            }
        }

        private void CsvFileTextBoxTextChanged(object sender, EventArgs e)
        {
            _csvFile = csvFileTextBox.Text;
        }

        /// <summary>
        /// Exports every row of the Data table to the CSV file. Checks run in order: both paths
        /// set, database opens, CSV path writable, Data table read and not empty. Any failure shows a
        /// message and stops before anything is written.
        /// </summary>
        private void ButtonStartClick(object sender, EventArgs e)
        {
            _recs = 0;
            status.Text = string.Empty;

            // verify db file
            if (string.IsNullOrEmpty(_dbFile) || string.IsNullOrEmpty(_csvFile))
            {
                MessageBox.Show(
                    "You must supply the database filename and the csv filename",
                    "Error",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
                return;
            }
            SQLiteConnection conn;
            try
            {
                // An invalid path or a file that cannot be opened as a database lands in the
                // catch, before any CSV check.
                conn = new SQLiteConnection(string.Format("Data Source={0};Version=3;New=True;",_dbFile));
                conn.Open();
            }catch (Exception exc)
            {
                MessageBox.Show(string.Format("The database could not be opened: {0}",exc.Message),
                     "Error",
                     MessageBoxButtons.OK,
                     MessageBoxIcon.Error);
                return;
            }
            // verify the output csv file
            try
            {
                // Opening to append shows that the path can be written, and leaves a file already
                // there as it is. A file that this opening creates is deleted again.
                var existed = File.Exists(_csvFile);
                var sw = new StreamWriter(_csvFile, true);
                sw.Flush();   
                sw.Close();
                if (!existed)
                {
                    File.Delete(_csvFile);
                }

            }
            catch (Exception exc)
            {
                // The connection opened above would otherwise stay open after this return.
                conn.Close();
                MessageBox.Show(string.Format("The CSV file could not be opened: {0}", exc.Message),
                     "Error",
                     MessageBoxButtons.OK,
                     MessageBoxIcon.Error);
                return;
            }

            // Makes sure the connection is open before the table is read.
            if(conn.State == ConnectionState.Closed)
            {
                conn.Open();
            }
            // Selecting all columns keeps the table's own column order, which the positional
            // mapping below relies on.
            SQLiteCommand sqlCommand = new System.Data.SQLite.SQLiteCommand("select * from Data", conn);

            var adapter = new SQLiteDataAdapter(sqlCommand);
            var ds = new DataSet();
            try
            {
                adapter.Fill(ds);
            }
            catch (Exception exc)
            {
                MessageBox.Show(string.Format("The database could not be read: {0}", exc.Message),
                     "Error",
                     MessageBoxButtons.OK,
                     MessageBoxIcon.Error);
                return;
            }
            finally
            {
                // Runs on success and on failure, so the early return in the catch still releases
                // the command and connection.
                sqlCommand.Dispose();
                conn.Close();
            }
            // The single query fills one table; with no rows the run stops and no CSV is written.
            if (ds.Tables[0].Rows.Count == 0)
            {
                MessageBox.Show(
                  "The database has no frequencies to export",
                  "Error",
                  MessageBoxButtons.OK,
                  MessageBoxIcon.Error);
                return;
            }


            status.Text = "Working...";
            Refresh();
            Cursor = Cursors.WaitCursor;
            try
            {
                // Any file already there is replaced, so the appends below start from an empty file.
                File.Delete(_csvFile);
                var engine = new FileHelperEngine(typeof(FreqRecordExport));
                foreach (DataRow row in ds.Tables[0].Rows)
                {
                    // Index 0 is not read. The (long) casts succeed only when the value is stored
                    // as a 64-bit integer, and both they and Convert.ToInt32 throw on a null cell,
                    // ending the run in the catch below.
                    var freq = new FreqRecordExport
                                   {
                                       Frequency = (long) row.ItemArray[1],
                                       Center = (long) row.ItemArray[2],
                                       Description = row.ItemArray[3].ToString(),
                                       Mode = row.ItemArray[4].ToString(),
                                       Protocol = row.ItemArray[5].ToString(),
                                       Callsign = row.ItemArray[6].ToString(),
                                       Service = row.ItemArray[7].ToString(),
                                       ShiftEnabled = Convert.ToInt32(row.ItemArray[8]),
                                       Shift = (long) row.ItemArray[9],
                                       FilterType = row.ItemArray[10].ToString(),
                                       FilterBandwidth = Convert.ToInt32(row.ItemArray[11]),
                                       FilterOrder = Convert.ToInt32(row.ItemArray[12]),
                                       SquelchEnabled = Convert.ToInt32(row.ItemArray[13]),
                                       Squelch = Convert.ToInt32(row.ItemArray[14]),
                                       CWShift = Convert.ToInt32(row.ItemArray[15]),
                                       Notes = row.ItemArray[16].ToString()

                                   };
                    // A null date gives an empty string from ToString, so it also takes the empty
                    // branch. A filled date is parsed with the current culture's rules and
                    // rewritten in the fixed sortable form.
                    if (row.ItemArray[17].ToString().Length > 0)
                    {
                        // Parse the date.
                        DateTime save = Convert.ToDateTime(row.ItemArray[17].ToString());
                        freq.Date = save.ToString(DateSaveFormat, CultureInfo.InvariantCulture);
                    }
                    else
                    {
                        freq.Date = string.Empty;
                    }
                    // Only a row with exactly 20 columns supplies Locked and Flagged from indexes
                    // 18 and 19; an 18-column table, for example, writes 0 for both.
                    freq.Locked = row.ItemArray.Length == 20 ? Convert.ToInt32(row.ItemArray[18]) : 0;
                    freq.Flagged = row.ItemArray.Length == 20 ? Convert.ToInt32(row.ItemArray[19]) : 0; 
                    engine.AppendToFile(_csvFile, freq);
                    _recs ++;
                }
            }
            catch (Exception exc)
            {
                // Records appended before the failing row remain in the CSV file.
                status.Text = string.Empty;
                Cursor = Cursors.Default;
                MessageBox.Show(string.Format("An error occurred: {0}", exc.Message+"\n\r" + exc.StackTrace),
                                "Error",
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Error);
                return;
            }

            status.Text = string.Format("Exported {0} records.", _recs);
            Cursor = Cursors.Default;
            // Brings the form back to the front once the export finishes.
            Activate();
        }

       
    }
}
