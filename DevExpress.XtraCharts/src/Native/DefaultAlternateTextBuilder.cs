/*
 * Builds default alternate text from the chart's first title line and the names of its actual
 * series, for example "The Sales chart showing A series, B series." With no title and no series it
 * gives "The chart.", and a null chart gives an empty string.
 */
using DevExpress.XtraCharts;
using System.Text;
namespace DevExpress.XtraCharts.Native {
	public static class DefaultAlternateTextBuilder {
		static string BuildTextForSeries(Series series) {
			return series.Name + " series";
		}
		static string BuildTextForTitles(Chart chart) {
			// Only the first line of the first title is used; with no titles or no lines it
			// returns "", which the caller skips.
			if (chart.Titles.Count > 0) {
				ChartTitle title = chart.Titles[0];
				if (title.Lines.Length > 0)
					return title.Lines[0];
			}
			return "";
		}
		public static string BuildTextForChart(Chart chart) {
			if (chart == null)
				return string.Empty;
			StringBuilder builder = new StringBuilder();
			builder.Append("The");
			string title = BuildTextForTitles(chart);
			if (!string.IsNullOrEmpty(title)) {
				builder.Append(" ");
				builder.Append(title);
			}
			builder.Append(" chart");
			if (chart.ActualSeries.Length > 0) {
				builder.Append(" showing ");
				builder.Append(BuildTextForSeries(chart.ActualSeries[0]));
				// Starts at 1 because the first series was appended without a leading comma.
				for (int i = 1; i < chart.ActualSeries.Length; i++) {
					builder.Append(", ");
					builder.Append(BuildTextForSeries(chart.ActualSeries[i]));
				}
			}
			builder.Append(".");
			return builder.ToString();
		}
	}
}
