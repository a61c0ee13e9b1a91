#region Using

using System;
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
            reportGrid.DataSource = Common.GetTable("select Frequency, count(*) as Records from Data group by Frequency order by Records desc");
        }
    }
}
