/*
 * Exposes the Scanner Metrics panel to the SDR# host as a plugin with a GUI. GuiControl returns
 * null until Initialize has built the panel, and Close does nothing.
 */
#region Using

using System.Windows.Forms;
using SDRSharp.Common;

#endregion

namespace SDRSharp.ScannerMetrics
{
    public class ScannerMetricsPlugin : ISharpPlugin
    {
        #region Declarations

        private const string Copyright = "Copyright © Alex Morgan 2012-2014";
        private const string displayName = "Scanner Metrics";

        private ISharpControl _controlInterface;
        private ScannerMetricsCollapsiblePanel _scannerMetricsPanel;

        #endregion

        public bool HasGui
        {
            get { return true; }
        }

        public UserControl GuiControl
        {
            get { return _scannerMetricsPanel; }
        }

        public string DisplayName
        {
            get { return displayName; }
        }

        public void Close()
        {
        }

        /// <summary>
        /// Creates the panel, whose constructor already runs the database check and may show
        /// message boxes.
        /// </summary>
        public void Initialize(ISharpControl control)
        {
            _controlInterface = control;          
            _scannerMetricsPanel = new ScannerMetricsCollapsiblePanel(_controlInterface);
        }
    }
}
