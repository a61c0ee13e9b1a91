/*
 * This main menu form has one button each for the export, import and conversion windows, and each
 * button opens its window modally.
 */
using System;
using System.Windows.Forms;

namespace SDRSFreqMgrTools
{
	/// <summary>
	/// SDRS FreqMgr Tools
	/// </summary>
	public partial class SdrsFreqMgrTools : Form
	{
		public SdrsFreqMgrTools()
		{
			InitializeComponent();
		}

		#region GUI event handlers
		void ButtonExportClick(object sender, EventArgs e)
		{
			// ShowDialog blocks this form until the user closes the opened window.
			Export x = new Export();
			x.ShowDialog();
		}
		
		void ButtonImportClick(object sender, EventArgs e)
		{
			Import x = new Import();
			x.ShowDialog();
		}
		
		void ButtonConvertClick(object sender, EventArgs e)
		{
			Converter x = new Converter();
			x.ShowDialog();
		}
		#endregion
	}
}
