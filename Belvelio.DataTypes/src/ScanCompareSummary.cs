/*
 * Counts from comparing scans: for the total and for each severity level, how many findings are
 * new, fixed or reoccurring.
 */
namespace Belvelio.DataTypes
{
    public class ScanCompareSummary
    {
        public ScanCompareCount Total { get; set; }
        public ScanCompareCount High { get; set; }
        public ScanCompareCount Medium { get; set; }
        public ScanCompareCount Low { get; set; }
        public ScanCompareCount Info { get; set; }
    }

    public class ScanCompareCount
    {
        public int New { get; set; }
        public int Fixed { get; set; }
        public int ReOccured { get; set; }
    }
}
