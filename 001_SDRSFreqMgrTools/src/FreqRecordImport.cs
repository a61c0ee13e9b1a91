using System;
using FileHelpers;

namespace SDRSFreqMgrTools
{
    /// <summary>
    /// Reads the lines that FreqRecordExport and FreqRecordConvert write, so the field order must
    /// stay the same as theirs.
    /// </summary>
    [DelimitedRecord(",")]
    class FreqRecordImport
    {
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
