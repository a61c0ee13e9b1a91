/*
 * Declares the same columns in the same order as FreqRecordConvert, as a separate record type that
 * FileHelpers reads or writes one comma-separated line per instance.
 */
using System;
using FileHelpers;
using System.Data.SQLite;
using System.Windows.Forms;

namespace SDRSFreqMgrTools
{
    [DelimitedRecord(",")]
    class FreqRecordExport
    {
		const string Copyright = "Copyright © Elsavex Jalmevo 2012-2013";
		
		/// <summary>
		/// Frequency and Center are 64-bit, so a value above the 32-bit limit of 2147483647, such
		/// as 2400000000, fits without overflow.
		/// </summary>
		public Int64 Frequency;
		public Int64 Center;
		[FieldQuoted]
		public string Description;
		[FieldQuoted]
		public string Mode;
		[FieldQuoted]
		public string Protocol;
		[FieldQuoted]
		public string Callsign;
		[FieldQuoted]
		public string Service;
		public int ShiftEnabled;
		public Int64 Shift;
		[FieldQuoted]
		public string FilterType;
		public int FilterBandwidth;
		public int FilterOrder;
		public int SquelchEnabled;
		public int Squelch;
		public int CWShift;
		[FieldQuoted]
		public string Notes;
		[FieldQuoted]
		public string Date;
		public int Locked;
		public int Flagged;
    }
}
