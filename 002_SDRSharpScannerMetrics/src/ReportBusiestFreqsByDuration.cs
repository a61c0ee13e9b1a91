#region Using

using System;
using System.Data;
using System.Data.SQLite;
using System.Windows.Forms;

#endregion

namespace SDRSharp.ScannerMetrics
{
    /// <summary>
    /// Each recorded frequency with its total active seconds, most first.
    /// </summary>
    public partial class ReportBusiestFreqsByDuration : Form
    {
        public ReportBusiestFreqsByDuration()
        {
            InitializeComponent();
        }

        private void ReportLoad(object sender, EventArgs e)
        {
            // Disposing the connection closes it.
            using (var conn = Common.GetSqlConnection())
            {
                var table = new DataTable();
                new SQLiteDataAdapter("select Frequency, sum(Seconds) as Seconds from Data group by Frequency order by Seconds desc", conn).Fill(table);
                reportGrid.DataSource = table;
            }
        }
    }
}
