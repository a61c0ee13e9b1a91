using System;
using System.Data.SQLite;
using System.Linq;
using System.Windows.Forms;
using FileHelpers;


namespace SDRSFreqMgrTools
{
	internal class Common
	{
		/// <summary>
		/// Returns Db Version
		/// </summary>
		/// <param name="conn"></param>
		/// <returns></returns>
		internal static int GetDbVersion(SQLiteConnection conn)
		{
			try
			{
				var cmd = new SQLiteCommand("Select Rev from Version", conn);
				// ExecuteScalar returns the first column of the first row; a missing table, no
				// rows or a non-numeric Rev throws and falls back to 1.
				var i = Convert.ToInt32(cmd.ExecuteScalar());               
				return i;
			}
			catch (Exception)
			{
			}

			// Any failure, including a missing Version table, is reported as revision 1.
			return 1;
		}
	}
}
