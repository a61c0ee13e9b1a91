#region Using

using System;
using System.Data;
using System.Data.SQLite;
using System.Windows.Forms;

#endregion

namespace SDRSharp.ScannerMetrics
{
    /// <summary>
    /// Each recorded frequency with its number of records, most first.
    /// </summary>
    public partial class ReportBusiestFreqsByCount : Form
    {
        public ReportBusiestFreqsByCount()
        {
            InitializeComponent();
        }

        private void ReportLoad(object sender, EventArgs e)
        {
            // Disposing the connection closes it.
            using (var conn = Common.GetSqlConnection())
            {
                var table = new DataTable();
                new SQLiteDataAdapter("select Frequency, count(*) as Records from Data group by Frequency order by Records desc", conn).Fill(table);
                reportGrid.DataSource = table;
            }
        }
    }
}
