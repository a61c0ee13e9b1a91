/*
 * Records Frequency Manager activity into a SQLite table and offers reports and a full purge over
 * that data. The constructor builds the UI and runs CheckDb, which creates the Data table when the
 * schema lists fewer than two tables. On Load the panel finds the Frequency Manager panel in its
 * parent form and subscribes to its activity event. While recording, each event is queued on the
 * UI thread; a five-second one-shot timer then starts a background worker that drains the queue
 * into Data, and the worker's completion restarts the timer. Stopping halts the timer and runs a
 * final drain if no worker is busy.
 */
#region Using

using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Data.SQLite;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Timers;
using System.Windows.Forms;
using SDRSharp.Common;
using SDRSharp.FreqMgr;
using Timer = System.Timers.Timer;

#endregion

namespace SDRSharp.ScannerMetrics
{
    [DesignTimeVisible(true)]
    [Category("SDRSharp")]
    [Description("ScannerMetrics Panel")]
    public partial class ScannerMetricsCollapsiblePanel : UserControl
    {
        #region Declarations

        private const string Copyright = "Copyright © Alex Morgan 2012-2014";
        /// <summary>
        /// Windows message codes for key-down and system key-down; the second is needed because Alt
        /// combinations such as Ctrl-Alt-I arrive as system keys.
        /// </summary>
        private const int WmKeydown = 0x0100;
        private const int WmSyskeydown = 0x0104;
        /// <summary>
        /// Filled on the UI thread by FmFrequencyActivity and drained by the background worker,
        /// which is handed this same queue rather than a copy, so each of its calls takes a lock.
        /// </summary>
        private readonly Queue _activities = Queue.Synchronized(new Queue());
        /// <summary>
        /// Runs QueueMgrDoWork off the UI thread; its handlers are attached only in the Load
        /// handler, not here.
        /// </summary>
        private readonly BackgroundWorker _queueMgr = new BackgroundWorker();
        /// <summary>
        /// AutoReset is false, so it fires once per Start; QueueMgrRunWorkerCompleted restarts it,
        /// so each drain is followed by a five-second pause before the next.
        /// </summary>
        private readonly Timer _queueTimer = new Timer
                                                 {
                                                     Enabled = false,
                                                     AutoReset = false,
                                                     Interval = 5000
                                                 };
        /// <summary>
        /// Tooltip raised by Ctrl-Alt-I; replaced on each press and disposed by _appInfoReset.
        /// </summary>
        private ToolTip _appInfo;
        private Timer _appInfoReset;
        /// <summary>
        /// Parent form captured on Load; its icon is copied into _mfIcon and given to every report
        /// window.
        /// </summary>
        private Form _mf;
        private Icon _mfIcon;

        #endregion

        #region Constructors

        public ScannerMetricsCollapsiblePanel(ISharpControl control)
        {
            // Any failure here, including a missing SQLite assembly, is shown in a message box and
            // disables all three groups instead of propagating, so the host still receives a
            // panel.
            try
            {               
                InitializeComponent();

                Load += ScannerMetricsPanelLoad;

                // Clicking any of these controls moves focus onto the panel itself, so keystrokes
                // such as Ctrl-Alt-I reach this control's ProcessCmdKey.
                groupMetrics.Click += ForceFocus;
                recordButton.Click += ForceFocus;
                recordingIndicator.Click += ForceFocus;
                label1.Click += ForceFocus;
                queueDepth.Click += ForceFocus;
                label3.Click += ForceFocus;
                nbrProcessed.Click += ForceFocus;
                groupReports.Click += ForceFocus;
                label2.Click += ForceFocus;
                reportButton.Click += ForceFocus;
                groupUtilities.Click += ForceFocus;
                deleteButton.Click += ForceFocus;

                reportDropDown.Items.Add("Busiest Frequencies By Count");
                reportDropDown.Items.Add("Busiest Frequencies By Duration");
                reportDropDown.Items.Add("Busiest Times For A Frequency");

                // With DropDownList style the user cannot clear the choice, so Run Report always
                // has an index from 0 to 2.
                reportDropDown.SelectedIndex = 0;

                CheckDb();
            }
            catch (Exception ex)
            {
                var msg = string.Format("An error occurred.  The error was: \n\r{0}",
                    ex.Message + "\n\r" + ex.StackTrace.Trim());

                // The SQLite load failure is recognised only by its message text; any other
                // exception keeps the generic text with the stack trace.
                if (ex.Message.Contains("Could not load file or assembly 'System.Data.SQLite"))
                {
                    msg = "Required file System.Data.SQLite.dll could not be opened.  Your installation may be corrupted."
                          + "\n\r\n\r" + "Scanner Metrics will be disabled.";
                }

                MessageBox.Show(msg, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);

                groupMetrics.Enabled = false;
                groupReports.Enabled = false;
                groupUtilities.Enabled = false;
            }
        }

        #endregion

        private void ScannerMetricsPanelLoad(object sender, EventArgs e)
        {
            try
            {
                // ParentForm exists only once the control sits in a form, which is why this lookup
                // runs on Load and not in the constructor.
                _mf = ParentForm;
                _mfIcon = _mf.Icon;

                // Can't configure source of events in the plugin?  Arghh!!!
                var controlFmAry = _mf.Controls.Find("FreqMgrCollapsiblePanel", true);

                // Exactly one match is required; none or several jump to the catch below, skipping
                // every line from here on, so the timer and worker get no handlers.
                if (controlFmAry.Length == 1)
                {
                    var fmPanel = (FreqMgrCollapsiblePanel) controlFmAry[0];
                    fmPanel.FrequencyActivity += FmFrequencyActivity;
                }
                else
                {
                    throw new SystemException("The Frequency Manager plugin could not be found.");
                }

                _queueTimer.Elapsed += QueueTimerElapsed;
                // Elapsed runs on the panel's thread, so the worker reports its records there, one
                // at a time.
                _queueTimer.SynchronizingObject = this;

                // ReportProgress inside DoWork throws unless this is set.
                _queueMgr.WorkerReportsProgress = true;
                _queueMgr.ProgressChanged += QueueMgrProgressChanged;

                _queueMgr.WorkerSupportsCancellation = true;
                _queueMgr.DoWork += QueueMgrDoWork;
                _queueMgr.RunWorkerCompleted += QueueMgrRunWorkerCompleted;

                // Six seconds, one second longer than the tooltip's own five-second display.
                _appInfoReset = new Timer
                {
                    Enabled = false,
                    AutoReset = false,
                    Interval = 6000,
                    // The tooltip is disposed on the thread that made it.
                    SynchronizingObject = this
                };

                _appInfoReset.Elapsed += AppInfoResetElapsed;
            }
            catch (Exception ex)
            {
                var msg = string.Format("An error occurred.  The error was: \n\r{0}",
                    ex.Message + "\n\r" + ex.StackTrace.Trim());

                MessageBox.Show(msg, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void ForceFocus(object sender, EventArgs e)
        {
            Focus();
        }

        /// <summary>
        /// Runs on the UI thread; if recording stopped in the meantime no drain starts and the
        /// timer stays off until recording resumes.
        /// </summary>
        private void QueueTimerElapsed(object sender, ElapsedEventArgs e)
        {
            if (!recordButton.Checked)
            {
                return;
            }

            _queueMgr.RunWorkerAsync(_activities);
        }

        /// <summary>
        /// After a stop, the final drain's completion lands here with the button unchecked, so the
        /// cycle ends.
        /// </summary>
        private void QueueMgrRunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (!recordButton.Checked)
            {
                return;
            }

            _queueTimer.Start();
        }

        /// <summary>
        /// Each call marks one record written: the queue depth shows what is still queued, and one
        /// is added to the processed count.
        /// </summary>
        private void QueueMgrProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            queueDepth.Text = _activities.Count.ToString(CultureInfo.InvariantCulture);

            // Parsed with AllowThousands because the label is written back with
            // Common.NumericFormat; for example "1,234" reads as 1234 and is rewritten as 1235 in
            // that format.
            var np = int.Parse(nbrProcessed.Text, NumberStyles.AllowThousands);
            nbrProcessed.Text = (++np).ToString(Common.NumericFormat);
        }

        /// <summary>
        /// Static, so it touches no controls, only the queue passed as its argument and
        /// Common.Conn. The loop re-checks Count each pass, so records queued during the drain are
        /// written in the same run. Any exception ends the run quietly, leaving what is still
        /// queued for the next drain.
        /// </summary>
        private static void QueueMgrDoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                var worker = sender as BackgroundWorker;
                var activities = (Queue)e.Argument;

                while (activities.Count > 0)
                {
                    var rec = (FrequencyActivityRecord)activities.Dequeue();

                    // Active time is the span minus Delay seconds, clamped at zero: start
                    // 10:00:00, end 10:00:12.5 and delay 3 give 9.5 seconds, while a 2-second span
                    // with delay 3 gives 0.
                    var tsDelay = TimeSpan.FromSeconds(rec.Delay);
                    var activeTime = rec.ActivityEnd.Subtract(rec.ActivityStart) - tsDelay;

                    if (activeTime < TimeSpan.Zero)
                    {
                        activeTime = TimeSpan.Zero;
                    }                  

                    // Created lazily because CheckDb closes and nulls Common.Conn in its finally
                    // block.
                    if (Common.Conn == null)
                    {
                        Common.Conn = Common.GetSqlConnection();
                    }
                    
                    using (var cmd = new SQLiteCommand("insert into Data (Frequency,Start,End,Seconds) values (@frequency,@start,@end,@seconds)",
                        Common.Conn))
                    {
                        cmd.Parameters.AddWithValue("@frequency", rec.Frequency);
                        // The "s" pattern drops fractions of a second and sorts chronologically as
                        // text.
                        cmd.Parameters.AddWithValue("@start", rec.ActivityStart.ToString("s"));
                        cmd.Parameters.AddWithValue("@end", rec.ActivityEnd.ToString("s"));
                        // Whole seconds plus the millisecond component as a decimal: 9.5 seconds
                        // gives 9 + 500/1000m = 9.5.
                        cmd.Parameters.AddWithValue("@seconds", (int)activeTime.TotalSeconds + activeTime.Milliseconds / 1000m);

                        cmd.ExecuteNonQuery();
                    }

                    // Signals one inserted row to QueueMgrProgressChanged, which runs on the UI
                    // thread.
                    worker.ReportProgress(0);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Ignored unless recording; the event's fields are copied into a new record, so the event
        /// args are not held in the queue.
        /// </summary>
        private void FmFrequencyActivity(object sender, FreqMgrCollapsiblePanel.FrequencyActivityEventArgs e)
        {
            if (!recordButton.Checked)
            {
                return;
            }

            _activities.Enqueue(new FrequencyActivityRecord
                                     {
                                         ActivityStart = e.ActivityStart,
                                         ActivityEnd = e.ActivityEnd,
                                         Frequency = e.Frequency,
                                         Delay = e.Delay
                                     });

            // Shows the depth at once, before the next drain updates it.
            queueDepth.Text = _activities.Count.ToString(CultureInfo.InvariantCulture);
        }


        /// <summary>
        /// Ensures the database folder exists and the Data table is present. Two or more tables
        /// count as a good database; one means damaged and, with the user's consent, the file is
        /// deleted and recreated; none means new. Every path closes and nulls Common.Conn in the
        /// finally block, so later callers must recreate it.
        /// </summary>
        private static void CheckDb()
        {
            DataTable dt = null;

            try
            {
                var fileName = string.Format("{0}\\{1}", Common.DbPath, Common.DbFileName);

                if (!Directory.Exists(Common.DbPath))
                {
                    Directory.CreateDirectory(Common.DbPath);
                }

                if (Common.Conn == null)
                {
                    Common.Conn = Common.GetSqlConnection();
                }

                dt = Common.Conn.GetSchema("Tables");
                Common.Conn.Close();

                if (dt.Rows.Count >= 2)
                {
                    // two tables exist, which is what we need for a GOOD db
                    return;
                }

                // If the user answers No, the damaged database is left as it is.
                if (dt.Rows.Count > 0)
                {
                    var rc = MessageBox.Show("The Scanner Metrics database exists but it is damaged." + "\n\r"
                                             + "Do you want to delete it and create a new database?", "Database Error",
                        MessageBoxButtons.YesNo,
                        MessageBoxIcon.Warning);

                    if (rc == DialogResult.No)
                    {
                        return;
                    }

                    File.Delete(fileName);
                    // Directory.Delete without the recursive flag throws if anything else remains
                    // in the folder, which the outer catch reports.
                    Directory.Delete(Common.DbPath);
                    Directory.CreateDirectory(Common.DbPath);
                }

                // No tables, this must be a new database

                if (Common.Conn == null)
                {
                    Common.Conn = Common.GetSqlConnection();
                }

                Common.Conn.Open();

                // On failure the transaction is rolled back, the file and folder are removed, and
                // the exception is rethrown to the outer catch.
                using (var transaction = Common.Conn.BeginTransaction())
                {
                    try
                    {
                        Common.Cmd = new SQLiteCommand("create table Data (Id INTEGER PRIMARY KEY AUTOINCREMENT, Frequency TEXT, Start TEXT, End TEXT, Seconds NUMERIC)", Common.Conn);
                        Common.Cmd.ExecuteNonQuery();

                        transaction.Commit();
                    }
                    catch (Exception)
                    {
                        transaction.Rollback();

                        if (File.Exists(fileName))
                        {
                            File.Delete(fileName);
                            Directory.Delete(Common.DbPath);
                        }

                        throw;
                    }
                }

                // Reached only when the table has just been created.
                MessageBox.Show("The Scanner Metrics database was created successfully", "Success",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Information);

            }
            catch (Exception ex)
            {
                var msg = string.Format("An error occurred.  The error was: \n\r{0}",
                    ex.Message + "\n\r" + ex.StackTrace.Trim());

                MessageBox.Show(msg, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                if (Common.Cmd != null)
                {
                    Common.Cmd.Dispose();
                    Common.Cmd = null;
                }

                if (dt != null)
                {
                    dt.Dispose();
                }

                if (Common.Conn != null)
                {
                    Common.Conn.Close();
                    Common.Conn = null;
                }
            }
        }

        #region Event Handlers

        private void RecordButtonCheckedChanged(object sender, EventArgs e)
        {
            // On stop, the timer halts and one last flush writes whatever is still queued. A flush
            // still running writes it instead.
            if (!recordButton.Checked)
            {
                _queueTimer.Stop();
                if (!_queueMgr.IsBusy)
                {
                    _queueMgr.RunWorkerAsync(_activities);
                }
                recordingIndicator.Visible = false;

                recordButton.Text = "Start Recording";
            }
            else
            {
                // Starting resets the per-session processed count but not the queue depth.
                nbrProcessed.Text = "0";

                _queueTimer.Start();
                recordButton.Text = "Stop Recording";
                recordingIndicator.Visible = true;                
            }
        }

        /// <summary>
        /// Removes every row of Data after an OK confirmation; the table itself stays, so CheckDb
        /// still finds it.
        /// </summary>
        private void DeleteButtonClick(object sender, EventArgs e)
        {
            var res = MessageBox.Show("Are you SURE you want to delete all Scanner Metrics data?", "Delete All Data", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning);

            if (res != DialogResult.OK)
            {
                return;
            }

            // Created lazily, as elsewhere, since CheckDb leaves Common.Conn null.
            if (Common.Conn == null)
            {
                Common.Conn = Common.GetSqlConnection();
            }

            using (var cmd = new SQLiteCommand("delete from Data", Common.Conn))
            {
                cmd.ExecuteNonQuery();
            }

            MessageBox.Show("All data has been deleted", "Finished", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// Each report opens as its own non-modal window; the case numbers follow the order in
        /// which the constructor added the items.
        /// </summary>
        private void ReportButtonClick(object sender, EventArgs e)
        {
            switch (reportDropDown.SelectedIndex)
            {
                case 0:     //Busiest Frequencies By Count
                    
                    var frmCount = new ReportBusiestFreqsByCount {Icon = _mfIcon};
                    frmCount.Show();

                    break;

                case 1:     //Busiest Frequencies By Duration
              
                    var frmDuration = new ReportBusiestFreqsByDuration {Icon = _mfIcon};
                    frmDuration.Show();

                    break;

                case 2:     //Busiest Times For A Frequency

                    var frmTime = new ReportBusiestTimesForFreq {Icon = _mfIcon};
                    frmTime.Show();

                    break;
            }
        }

        /// <summary>
        /// Returns false for every key, Ctrl-Alt-I included, so each key still goes on to normal
        /// processing.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (msg.Msg == WmKeydown || msg.Msg == WmSyskeydown)
            {
                // Ctrl-Alt-I
                if (keyData == (Keys.Control | Keys.Alt | Keys.I))
                {
                    var appInfoLines = new[]
                                           {
                                               "Version: " + ProductVersion,
                                               "Last Modified: " + new FileInfo(Assembly.GetExecutingAssembly().Location).LastWriteTime,
                                               string.Format("Database: {0}\\{1}", Common.DbPath, Common.DbFileName)
                                           };

                    // The three-element array fills the placeholders {0} to {2} as the params
                    // argument.
                    var appInfo = string.Format("Scanner Metrics © 2012-2014 Alex Morgan\n{0}\n{1}\n{2}", appInfoLines);

                    _appInfo?.Dispose();
                    _appInfo = new ToolTip();
                    // Placed at the right edge of the metrics group, 20 pixels down, for five
                    // seconds; the reset timer disposes it one second later.
                    _appInfo.Show(appInfo, this, new Point(groupMetrics.Width, 20), 5000);
                    _appInfoReset?.Start();
                }
            }

            return false;
        }

        /// <summary>
        /// Runs on the UI thread because _appInfoReset uses this panel as its SynchronizingObject.
        /// </summary>
        private void AppInfoResetElapsed(object sender, ElapsedEventArgs e)
        {
            _appInfo.Dispose();
        }

        #endregion

        /// <summary>
        /// One queued activity event; Delay is in seconds, as TimeSpan.FromSeconds in
        /// QueueMgrDoWork reads it.
        /// </summary>
        public class FrequencyActivityRecord
        {
            public DateTime ActivityStart { get; set; }
            public DateTime ActivityEnd { get; set; }
            public int Delay { get; set; }
            public string Frequency { get; set; }
        }
    }
}
