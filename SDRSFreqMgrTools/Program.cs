/*
 * Starts the tool by showing the main menu form with visual styles enabled.
 */
using System;
using System.Windows.Forms;

namespace SDRSFreqMgrTools
{
	static class Program
	{
		/// <summary>
		/// Main entry point
		/// </summary>
		[STAThread]
		static void Main()
		{
			Application.EnableVisualStyles();
			Application.SetCompatibleTextRenderingDefault(false);
			Application.Run(new SdrsFreqMgrTools());
		}
	}
}
