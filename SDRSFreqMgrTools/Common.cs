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
				using (var cmd = new SQLiteCommand("Select Rev from Version", conn))
				{
					// ExecuteScalar returns the first column of the first row, or null when there
					// are no rows, which falls back to 1; a missing table or a non-numeric Rev
					// throws and falls back to 1.
					return Convert.ToInt32(cmd.ExecuteScalar() ?? 1);
				}
			}
			catch (Exception)
			{
			}

			// Any failure, including a missing Version table, is reported as revision 1.
			return 1;
		}
	}
}
