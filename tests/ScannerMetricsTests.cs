/*
 * Tests that start the Scanner Metrics plug-in inside the host's main form and drive it through
 * its controls, the Frequency Manager panel's FrequencyActivity event and the database file under
 * Common.DbPath. Every test begins with no database folder. StartHost, Seed and Report run the
 * host and the report forms. Query and Seed read and write the same SQLite file on connections of
 * their own, beside the plug-in's. Expected results are worked out by hand from the rows each test
 * inserts or raises, such as active seconds after the delay, or per-hour counts and totals.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Host;
using SDRSharp.FreqMgr;
using SDRSharp.ScannerMetrics;
using Xunit;

namespace Tests
{
    public class ScannerMetricsTests
    {
        /// <summary>
        /// The text expected on the first start, and after a damaged database is rebuilt.
        /// </summary>
        private const string Created = "The Scanner Metrics database was created successfully";

        /// <summary>
        /// Common.DbPath is a static readonly value taken from the ApplicationData folder only
        /// once, so the variable has to be set here, before any test touches Common;
        /// ApplicationData follows XDG_CONFIG_HOME where that variable is honoured.
        /// </summary>
        static ScannerMetricsTests()
        {
            // The plug-in keeps its database under the user's application data; the tests keep
            // theirs apart from it.
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Path.Combine(Path.GetTempPath(), "ScannerMetricsTests"));
        }

        public ScannerMetricsTests()
        {
            // Each test starts as on a machine where the plug-in has never run.
            if (Common.Conn != null)
            {
                // Conn is static and outlives a test, so it is closed and cleared before its
                // folder goes.
                Common.Conn.Close();
                Common.Conn = null;
            }
            if (Directory.Exists(Common.DbPath))
            {
                Directory.Delete(Common.DbPath, true);
            }
        }

        /// <summary>
        /// Starts the host stand-in as its users do, runs the step on its window once it shows,
        /// then closes it.
        /// </summary>
        private static List<string> StartHost(Action<MainForm> step, params string[] answers)
        {
            // Step looks for the single open MainForm, runs the test's step on it, and then closes
            // it.
            void Step()
            {
                var form = Application.OpenForms.OfType<MainForm>().SingleOrDefault();
                if (form == null)
                {
                    // A message box of the first start may still hold the host back.
                    Ui.Later(100, Step);
                    // Step hands itself back with a delay of 100 and returns, so the search is
                    // tried again until the form exists.
                    return;
                }
                try
                {
                    step(form);
                }
                finally
                {
                    // Closing in finally means a failed assertion still closes the main form,
                    // which ends Application.Run and lets Program.Main return.
                    form.Close();
                }
            }

            return Ui.Run(() =>
            {
                // Step is set up before Program.Main because Main blocks in Application.Run until
                // the main form closes.
                Ui.Later(500, Step);
                Program.Main();
            }, answers);
        }

        /// <summary>
        /// Runs SQL on its own connection and gives column 0 of each row as a string. Statements
        /// that return no rows, such as inserts and creates, give an empty list.
        /// </summary>
        private static List<string> Query(string sql)
        {
            using (var conn = new SQLiteConnection("Data Source=" + Path.Combine(Common.DbPath, Common.DbFileName)))
            {
                conn.Open();
                using (var reader = new SQLiteCommand(sql, conn).ExecuteReader())
                {
                    var rows = new List<string>();
                    while (reader.Read())
                    {
                        rows.Add(Convert.ToString(reader.GetValue(0)));
                    }
                    return rows;
                }
            }
        }

        /// <summary>
        /// The database as the first start makes it, holding the given rows of Data.
        /// </summary>
        private static void Seed(string rows)
        {
            // An empty step is enough to make the host create the database and its Data table
            // before the insert. Messages from that start are not checked.
            StartHost(form => { });
            Query("insert into Data (Frequency, Start, End, Seconds) values " + rows);
        }

        private static void Record(Form form, bool on)
        {
            Ui.Find<CheckBox>(form, "recordButton").Checked = on;
        }

        private static string Shown(Form form, string label)
        {
            return Ui.Find<Label>(form, label).Text;
        }

        /// <summary>
        /// Raises FrequencyActivity on the Frequency Manager stand-in with times of the test's
        /// choosing.
        /// </summary>
        private static void Raise(Form form, DateTime start, double seconds, string frequency, int delay)
        {
            var panel = Ui.Find<FreqMgrCollapsiblePanel>(form, "FreqMgrCollapsiblePanel");
            // A field-like event keeps its delegate in a private field of the same name. Invoking
            // that delegate directly lets the test choose ActivityStart and ActivityEnd, where the
            // panel's own button would use DateTime.Now.
            var handler = (Delegate) typeof(FreqMgrCollapsiblePanel)
                .GetField("FrequencyActivity", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(panel);
            handler.DynamicInvoke(panel, new FreqMgrCollapsiblePanel.FrequencyActivityEventArgs
                                             {
                                                 ActivityStart = start,
                                                 ActivityEnd = start.AddSeconds(seconds),
                                                 Frequency = frequency,
                                                 Delay = delay
                                             });
        }

        /// <summary>
        /// Sends Ctrl-Alt-I to the panel, as it gets it, and gives the tooltip's window.
        /// </summary>
        private static Control InfoKeys(Control panel)
        {
            var keys = new object[] { Message.Create(panel.Handle, 0x0104, IntPtr.Zero, IntPtr.Zero), Keys.Control | Keys.Alt | Keys.I };
            typeof(Control).GetMethod("ProcessCmdKey", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(panel, keys);
            // _appInfo holds the panel's ToolTip; its private tooltip_window is the control whose
            // Visible and Text the tests read.
            var tip = typeof(ScannerMetricsCollapsiblePanel).GetField("_appInfo", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(panel);
            return (Control) typeof(ToolTip).GetField("tooltip_window", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(tip);
        }

        [Fact]
        public void HostStartsThePluginBesideTheFrequencyManager()
        {
            // The signal button's press and release raise one activity, with the box's default
            // frequency and a delay of 0.
            var messages = StartHost(form =>
            {
                Assert.Equal("Scanner Metrics", form.Text);
                Record(form, true);
                var signal = Ui.Find<FreqMgrCollapsiblePanel>(form, "FreqMgrCollapsiblePanel").Controls.OfType<CheckBox>().Single();
                signal.Checked = true;
                signal.Checked = false;
                // The activity waits in the queue while recording is on; it is counted as
                // processed only after recording stops.
                Assert.Equal("1", Shown(form, "queueDepth"));
                Record(form, false);
                Ui.WaitFor(() => Shown(form, "nbrProcessed") == "1");

                // Pressed again while it shows, the tooltip still goes when the first press's
                // six seconds end.
                var panel = form.Controls.OfType<ScannerMetricsCollapsiblePanel>().Single();
                InfoKeys(panel);
                var again = DateTime.Now.AddSeconds(2);
                Ui.WaitFor(() => DateTime.Now > again);
                var window = InfoKeys(panel);
                Ui.WaitFor(() => !window.Visible);
            });
            // Only the creation message appears, so a normal start asks nothing else.
            Assert.Equal(new[] { Created }, messages);
            Assert.Equal(new[] { "145500000" }, Query("select Frequency from Data"));
        }

        [Fact]
        public void PanelSaysSoWhenTheFrequencyManagerIsMissing()
        {
            var messages = Ui.Run(() =>
            {
                using (var form = new MainForm())
                {
                    // With the panel renamed, the plug-in does not find the Frequency Manager by
                    // its name.
                    Ui.Find<FreqMgrCollapsiblePanel>(form, "FreqMgrCollapsiblePanel").Name = "Elsewhere";
                    var plugin = new ScannerMetricsPlugin();
                    plugin.Initialize(form);
                    form.Controls.Add(plugin.GuiControl);
                    form.Show();

                    // Even after that error, the info keys still show the tooltip with the
                    // database details.
                    var window = InfoKeys(plugin.GuiControl);
                    Assert.True(window.Visible);
                    Assert.Contains("Database: ", window.Text);
                }
            });
            Assert.StartsWith("An error occurred.  The error was: \n\rThe Frequency Manager plugin could not be found.", messages.Last());
        }

        [Fact]
        public void StartCreatesTheDatabaseOnceAndRebuildsADamagedOne()
        {
            // The second start shows no message, because the database already exists.
            Assert.Equal(new[] { Created }, StartHost(form => { }));
            Assert.Empty(StartHost(form => { }));

            File.Delete(Path.Combine(Common.DbPath, Common.DbFileName));
            // Query's connection creates a new file holding a Data table with the wrong columns,
            // which the plug-in must treat as damaged.
            Query("create table Data (Id INTEGER)");
            // The answer Yes lets the plug-in rebuild the database, which gives the two messages
            // in the order checked.
            var messages = StartHost(form => { }, "Yes");
            Assert.StartsWith("The Scanner Metrics database exists but it is damaged.", messages[0]);
            Assert.Equal(Created, messages[1]);
            // Only the rebuilt tables remain. sqlite_sequence exists only when a table uses
            // AUTOINCREMENT, so the one-column table from the test has been replaced.
            Assert.Equal(new[] { "Data", "sqlite_sequence" }, Query("select name from sqlite_master order by name"));
        }

        [Fact]
        public void RecordingWritesEachActivityWithItsActiveSeconds()
        {
            var start = new DateTime(2026, 12, 14, 10, 0, 0);
            StartHost(form =>
            {
                // Raised before recording starts, so it is neither queued nor stored.
                Raise(form, start, 10, "118300000", 0);
                Assert.Equal("0", Shown(form, "queueDepth"));

                Record(form, true);
                // Seconds stored are the active time less the delay. 75 less 0 gives 75, 3 less 5
                // stops at 0 rather than going negative, and 12.5 less 2 gives 10.5.
                Raise(form, start, 75, "145500000", 0);
                Raise(form, start.AddMinutes(5), 3, "162400000", 5);
                Raise(form, start.AddMinutes(10), 12.5, "145500000", 2);
                Assert.Equal("3", Shown(form, "queueDepth"));

                Record(form, false);
                Ui.WaitFor(() => Shown(form, "nbrProcessed") == "3");
                Assert.Equal("0", Shown(form, "queueDepth"));
                // End loses its fraction, so 12.5 seconds after 10:10:00 is stored as 10:10:12.
                // Rows come back in insertion order by Id.
                Assert.Equal(new[]
                             {
                                 "145500000 2026-12-14T10:00:00 2026-12-14T10:01:15 75",
                                 "162400000 2026-12-14T10:05:00 2026-12-14T10:05:03 0",
                                 "145500000 2026-12-14T10:10:00 2026-12-14T10:10:12 10.5"
                             }, Query("select Frequency || ' ' || Start || ' ' || End || ' ' || Seconds from Data order by Id"));

                // The timer's flush is held until after recording stops, as a slow one would be.
                var panel = form.Controls.OfType<ScannerMetricsCollapsiblePanel>().Single();
                // _queueMgr is the BackgroundWorker that writes the queue. The added DoWork
                // handler blocks on the event, so the flush cannot finish until release is set
                // after recording has stopped.
                var worker = (BackgroundWorker) typeof(ScannerMetricsCollapsiblePanel)
                    .GetField("_queueMgr", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(panel);
                var release = new ManualResetEvent(false);
                worker.DoWork += (s, e) => release.WaitOne();
                Record(form, true);
                Raise(form, start.AddHours(1), 1, "145500000", 0);
                Ui.WaitFor(() => Shown(form, "nbrProcessed") == "1");
                Record(form, false);
                release.Set();
            });
            // Four rows are three from the first session and one from the held flush. The activity
            // raised before recording is not stored, and the held row is written once rather than
            // lost or doubled.
            Assert.Equal(new[] { "4" }, Query("select count(*) from Data"));
        }

        [Fact]
        public void DeleteAllDataEmptiesDataOnlyWhenAnsweredOk()
        {
            Seed("('145500000', '2026-12-14T10:00:00', '2026-12-14T10:00:10', 10)");
            var messages = StartHost(form =>
            {
                // This click is answered Cancel, so the seeded row is still there.
                Ui.Click(form, "deleteButton");
                Assert.Equal(new[] { "1" }, Query("select count(*) from Data"));
                // Answered OK this time, and OK again for the notice that follows, which gives the
                // last message checked below.
                Ui.Click(form, "deleteButton");
                Assert.Equal(new[] { "0" }, Query("select count(*) from Data"));
            }, "Cancel", "OK", "OK");
            Assert.Equal("All data has been deleted", messages.Last());
        }

        /// <summary>
        /// Runs the report chosen in the drop-down and reads its grid, a line a row.
        /// </summary>
        private static string[] Report(Form form, int index, string frequency = null)
        {
            // The index picks the report: 0 is by count, 1 by duration and 2 by hour, as the
            // assertions below show.
            Ui.Find<ComboBox>(form, "reportDropDown").SelectedIndex = index;
            Ui.Click(form, "reportButton");
            // The report is the newest open form, and using disposes it after its grid has been
            // read.
            using (var report = Application.OpenForms.Cast<Form>().Last())
            {
                Assert.Same(form.Icon, report.Icon);
                if (frequency != null)
                {
                    var frequencies = Ui.Find<ComboBox>(report, "frequencyDropDown");
                    // The drop-down lists each distinct frequency once, sorted, whatever order the
                    // rows were inserted in.
                    Assert.Equal(new[] { "118300000", "145500000", "162400000" }, frequencies.Items.Cast<string>());
                    // Setting SelectedItem raises SelectedIndexChanged, which fills the grid for
                    // that frequency.
                    frequencies.SelectedItem = frequency;
                }
                return Ui.Find<DataGridView>(report, "reportGrid").Rows.Cast<DataGridViewRow>()
                    .Select(row => string.Join(" ", row.Cells.Cast<DataGridViewCell>().Select(cell => cell.Value)))
                    .ToArray();
            }
        }

        [Fact]
        public void ReportsShowTheBusiestFrequenciesAndHours()
        {
            // Three rows for 145500000 (5.5, 10 and 20 seconds), two for 162400000 (100 and 50)
            // and one for 118300000 (60).
            Seed("('162400000', '2026-12-14T09:00:00', '2026-12-14T09:01:40', 100),"
                 + "('145500000', '2026-12-14T10:05:00', '2026-12-14T10:05:05', 5.5),"
                 + "('162400000', '2026-12-14T09:30:00', '2026-12-14T09:30:50', 50),"
                 + "('145500000', '2026-12-14T14:10:00', '2026-12-14T14:10:10', 10),"
                 + "('118300000', '2026-12-14T22:00:00', '2026-12-14T22:01:00', 60),"
                 + "('145500000', '2026-12-15T14:40:00', '2026-12-15T14:40:20', 20)");
            StartHost(form =>
            {
                // Ordered by number of records: 3, 2, 1.
                Assert.Equal(new[] { "145500000 3", "162400000 2", "118300000 1" }, Report(form, 0));
                // Totals are 100+50=150, 60, and 5.5+10+20=35.5, so the order differs from the
                // count report.
                Assert.Equal(new[] { "162400000 150", "118300000 60", "145500000 35.5" }, Report(form, 1));
                // For 145500000, hour 14 has two records (10+20=30 seconds, even though they fall
                // on different days) and hour 10 has one with 5.5. Ordering by records puts 14
                // first.
                Assert.Equal(new[] { "14 2 30", "10 1 5.5" }, Report(form, 2, "145500000"));
            });
        }
    }
}
