/*
 * Describes one comma-separated frequency line for the FileHelpers library. The library maps the
 * public fields to columns in the order they are declared, so moving a field shifts every later
 * column.
 */
using System;
using FileHelpers;
using System.Data.SQLite;
using System.Windows.Forms;

namespace SDRSFreqMgrTools
{
    [DelimitedRecord(",")]
	class FreqRecordConvert
	{
		const string Copyright = "Copyright © Elsavex Jalmevo 2012-2013";
		
		public Int64 Frequency;
		public Int64 Center;
		/// <summary>
		/// Quoted text fields may hold commas, because the surrounding quotes keep those commas
		/// from splitting the column.
		/// </summary>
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
