/*
 * Public-field records for scan reporting: ScanEnvironmentData describes what was scanned and with
 * which preset, and ScanSummaryData adds timing, a comment, per-severity counts, risk scores and
 * an incremental flag.
 */
using System;

namespace Belvelio.DataTypes
{
    public class ScanEnvironmentData
    {
        public string RunId;
        public string ProjectName;
        public string PresetName;
        public string SourcePath;
        public long LOC;
        public long FilesCount;
        public bool ForceScan;
        public string TeamName;
        public long PresetId;
    }

    public class ScanSummaryData : ScanEnvironmentData
    {
        public DateTime Started;
        public DateTime Finished;
        public string Comment;
        
        /// <summary>
        /// Finding counts per severity level, from High down to Info.
        /// </summary>
        public int High;
        public int Medium;
        public int Low;
        public int Info;

        public int ScanRiskSeverity;
        public int ScanRiskQuantity;

        public bool IsIncremental;
    }
}
