/*
 * Reports "BorderOptions" as the border tag name and RectangularBorder as the border type, exposed
 * only through the explicit IChartControlBuilder implementation.
 */
using System;
using System.Web.UI;
using DevExpress.Web.ASPxClasses;
using DevExpress.Utils;
namespace DevExpress.XtraCharts.Native {
	public class ChartControlBuilder : CustomControlBuilder, IChartControlBuilder {
		public ChartControlBuilder() {
		}
		#region IChartControlBuilder Members
		string IChartControlBuilder.BorderTagName { get { return "BorderOptions"; } }
		Type IChartControlBuilder.BorderType { get { return typeof(RectangularBorder); } }
		#endregion
	}
}
