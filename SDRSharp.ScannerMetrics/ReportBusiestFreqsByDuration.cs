#region Using

using System;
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
            reportGrid.DataSource = Common.GetTable("select Frequency, total(Seconds) as Seconds from Data group by Frequency order by Seconds desc");
        }
    }
}
