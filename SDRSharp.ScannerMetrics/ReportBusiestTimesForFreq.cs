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
            foreach (DataRow row in Common.GetTable("select distinct Frequency from Data order by Frequency").Rows)
            {
                frequencyDropDown.Items.Add(row[0]);
            }
        }

        private void FrequencyDropDownSelectedIndexChanged(object sender, EventArgs e)
        {
            // Start is stored in the "s" format, so strftime reads its hour.
            reportGrid.DataSource = Common.GetTable("select strftime('%H', Start) as Hour, count(*) as Records, total(Seconds) as Seconds from Data where Frequency = @frequency group by Hour order by Records desc, Seconds desc",
                new SQLiteParameter("@frequency", frequencyDropDown.SelectedItem));
        }
    }
}
