/*
 * Converts an XML frequency file into a CSV file, one FileHelpers record of type FreqRecordConvert
 * per row of the first table the XML yields. The two text boxes' TextChanged handlers copy their
 * text into _xmlFile and _csvFile. The browse buttons only set the text boxes, so a chosen path
 * reaches the fields by that same route. The Start handler checks that both paths are set and that
 * the XML's first line has content. It then replaces the CSV with appended records, counts them in
 * _recs and reports the count in the status label, while any failure shows a message box and ends
 * the run.
 */
using System;
using System.Data.SqlClient;
using System.Data.SQLite;
using System.IO;
using System.Windows.Forms;
using System.Data;
using FileHelpers;
namespace SDRSFreqMgrTools
{
    public partial class Converter : Form
    {
        /// <summary>
        /// Output path, kept in step with csvFileTextBox by its TextChanged handler; null until
        /// that box first changes, which the Start handler treats the same as empty.
        /// </summary>
        private string _csvFile;
        /// <summary>
        /// Number of records written in the current run, reset at each start and shown in the final
        /// status message.
        /// </summary>
        private int _recs;
        /// <summary>
        /// Input path mirrored from xmlFileTextBox in the same way as _csvFile.
        /// </summary>
        private string _xmlFile;

        public Converter()
        {
            InitializeComponent();
        }

        private void XmlFileTextBoxTextChanged(object sender, EventArgs e)
        {
            _xmlFile = xmlFileTextBox.Text;

        }

        /// <summary>
        /// Sets only the text box; its TextChanged handler then updates _xmlFile. Cancelling the
        /// dialog leaves the previous path in place.
        /// </summary>
        private void BrowseXmlClick(object sender, EventArgs e)
        {
            openFileDialog1.Multiselect = false;
            openFileDialog1.Title = "Select the XML file";
            openFileDialog1.Filter = "XML Files | *.xml";
            DialogResult result = openFileDialog1.ShowDialog();
            if (result == DialogResult.OK)
            {
                xmlFileTextBox.Text = openFileDialog1.FileName;
            }
        }

        private void CsvFileTextBoxTextChanged(object sender, EventArgs e)
        {
            _csvFile = csvFileTextBox.Text;
        }

        /// <summary>
        /// The save dialog only picks a name; nothing is written until Start is clicked.
        /// </summary>
        private void BrowseCsvClick(object sender, EventArgs e)
        {
            saveFileDialog1.Title = "Select the CSV file";
            saveFileDialog1.Filter = "CSV Files | *.csv";
            DialogResult result = saveFileDialog1.ShowDialog();
            if (result == DialogResult.OK)
            {
                csvFileTextBox.Text = saveFileDialog1.FileName;
            }
        }

        private void ButtonStartClick(object sender, EventArgs e)
        {
            _recs = 0;
            status.Text = string.Empty;

            // verify xml file
            if (string.IsNullOrEmpty(_xmlFile) || string.IsNullOrEmpty(_csvFile))
            {
                MessageBox.Show(
                    "You must supply the XML filename and the csv filename",
                    "Error",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
                return;
            }
           

            try
            {
                // Only the first line is read, to prove the file opens and has content. A
                // zero-length file gives null and a file whose first line is blank gives an empty
                // string, and both are reported as empty. The reader is closed before the check.
                StreamReader srXml = new StreamReader(_xmlFile);

                var firstline = srXml.ReadLine();

                srXml.Close();
                if (string.IsNullOrEmpty(firstline))
                {
                    MessageBox.Show(
                        "The XML file appears to be empty",
                        "Error",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Error);
                    return;
                }
            }
            catch (Exception exc)
            {
                // Reached for a missing file, a bad path or denied access; the run stops before
                // the CSV is touched.
                MessageBox.Show(string.Format("The XML file could not be opened: {0}",exc.Message),
                     "Error",
                     MessageBoxButtons.OK,
                     MessageBoxIcon.Error);
                return;
            }


            status.Text = "Working...";
            // The conversion below runs on the UI thread, so the label is repainted now or
            // "Working..." would not appear until the end.
            Refresh();
            Cursor = Cursors.WaitCursor;
            try
            {
                var ds = new DataSet("freqdata");
                 // ReadXml infers the tables from the XML and only the first is used; if none is
                 // inferred, Tables[0] throws and the catch below reports it.
                 ds.ReadXml(_xmlFile);
                // Any file already there is replaced, so the appends below start from an empty file.
                File.Delete(_csvFile);

                var engine = new FileHelperEngine(typeof(FreqRecordConvert));
                foreach (DataRow row in ds.Tables[0].Rows)
                {
                    // Columns are taken by position: 1 description, 2 service, 3 both frequency
                    // and center, 4 mode, 5 shift, 6 filter bandwidth. The remaining fields get
                    // fixed values. An empty or non-numeric cell in a numeric column makes Convert
                    // throw and ends the run in the catch.
                    var freqConv = new FreqRecordConvert
                                       {
                                           Frequency = Convert.ToInt64(row.ItemArray[3]),
                                           Center = Convert.ToInt64(row.ItemArray[3]),
                                           Description = row.ItemArray[1].ToString(),
                                           Mode = row.ItemArray[4].ToString(),
                                           Protocol = string.Empty,
                                           Callsign = string.Empty,
                                           Service = row.ItemArray[2].ToString(),
                                           Shift = Convert.ToInt64(row.ItemArray[5]),
                                           ShiftEnabled = 0,
                                           FilterType = "Blackman-Harris",
                                           FilterBandwidth = Convert.ToInt32(row.ItemArray[6]),
                                           FilterOrder = 400,
                                           SquelchEnabled = 0,
                                           Squelch = 50,
                                           CWShift = 600,
                                           Notes = string.Empty,
                                           Date = string.Empty,
                                           Locked = 0,
                                           Flagged = 0


                                       };
                    // For example, a shift of 600 sets ShiftEnabled to 1, while 0 or a negative
                    // shift leaves it at 0.
                    if (freqConv.Shift > 0)
                    {
                        freqConv.ShiftEnabled = 1;
                    }
                    // Each call appends one record to the file emptied above.
                    engine.AppendToFile(_csvFile, freqConv);
                    _recs++;
                }
            }
            catch (Exception exc)
            {
                // Records appended before the failing row stay in the CSV file.
                status.Text = string.Empty;
                Cursor = Cursors.Default;
                MessageBox.Show(string.Format("An error occurred: {0}",exc.Message+"\n\r" + exc.StackTrace),
                    "Error",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
                return;
            }
            status.Text = string.Format("Exported {0} records.\n\rEdit the CSV file to provide missing information.", _recs);
            Cursor = Cursors.Default;
            // Brings the form back to the front once the work is done.
            Activate();
        }
    }
}
