// Stand-in for the radio host program (outside code): the shortest host that starts the Scanner
// Metrics plug-in, with the Frequency Manager stand-in beside it on its main form.

using System;
using System.Drawing;
using System.Windows.Forms;
using SDRSharp.Common;
using SDRSharp.FreqMgr;
using SDRSharp.ScannerMetrics;

namespace Host
{
    public static class Program
    {
        [STAThread]
        public static void Main()
        {
            var form = new MainForm();
            var plugin = new ScannerMetricsPlugin();
            plugin.Initialize(form);
            plugin.GuiControl.Dock = DockStyle.Left;
            form.Controls.Add(plugin.GuiControl);
            form.Text = plugin.DisplayName;
            Application.Run(form);
        }
    }

    /// <summary>
    /// The main form, which the plug-in takes for the host.
    /// </summary>
    public class MainForm : Form, ISharpControl
    {
        public MainForm()
        {
            Icon = SystemIcons.Application;
            ClientSize = new Size(380, 330);
            Controls.Add(new FreqMgrCollapsiblePanel { Dock = DockStyle.Left });
        }
    }
}
