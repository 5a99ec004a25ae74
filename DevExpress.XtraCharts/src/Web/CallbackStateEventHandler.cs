/*
 * Declares handler delegates for callback-state load and save events, and a base event-args class
 * that carries the web chart control. Its constructor is internal, so only this assembly creates
 * instances.
 */
using System;

namespace DevExpress.XtraCharts.Web {
	public delegate void CallbackStateLoadEventHandler(object sender, CallbackStateLoadEventArgs e);
	public delegate void CallbackStateSaveEventHandler(object sender, CallbackStateSaveEventArgs e);

	public class CallbackStateEventArgs : EventArgs {
		private WebChartControl chart;
		public WebChartControl Chart {
			get {
				return chart;
			}
		}
		internal CallbackStateEventArgs(WebChartControl chart) {
			this.chart = chart;
		}
	}
}
