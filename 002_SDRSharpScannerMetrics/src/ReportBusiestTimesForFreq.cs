#region Using

using System;
using System.Data;
using System.Data.SQLite;
using System.Windows.Forms;

#endregion

namespace SDRSharp.ScannerMetrics
{
    /// <summary>
    /// For the frequency chosen in the drop-down, each hour of the day in which it was active, with
    /// its number of records and total active seconds, busiest first.
    /// </summary>
    public partial class ReportBusiestTimesForFreq : Form
    {
        public ReportBusiestTimesForFreq()
        {
            InitializeComponent();
        }

        private void ReportLoad(object sender, EventArgs e)
        {
            using (var conn = Common.GetSqlConnection())
            {
                var cmd = new SQLiteCommand("select distinct Frequency from Data order by Frequency", conn);
                using (var reader = cmd.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        frequencyDropDown.Items.Add(reader.GetString(0));
                    }
                }
            }
        }

        private void FrequencyDropDownSelectedIndexChanged(object sender, EventArgs e)
        {
            // Start is stored in the "s" format, so strftime reads its hour.
            using (var conn = Common.GetSqlConnection())
            {
                var adapter = new SQLiteDataAdapter("select strftime('%H', Start) as Hour, count(*) as Records, sum(Seconds) as Seconds from Data where Frequency = @frequency group by Hour order by Records desc, Seconds desc", conn);
                adapter.SelectCommand.Parameters.AddWithValue("@frequency", frequencyDropDown.SelectedItem);
                var table = new DataTable();
                adapter.Fill(table);
                reportGrid.DataSource = table;
            }
        }
    }
}
