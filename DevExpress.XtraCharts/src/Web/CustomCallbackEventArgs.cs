/*
 * Declares a custom-callback handler delegate and event args carrying a read-only parameter
 * string, set only by the internal constructor.
 */
using System;
using DevExpress.XtraCharts;
namespace DevExpress.XtraCharts.Web {
	public delegate void CustomCallbackEventHandler(object sender, CustomCallbackEventArgs e);
	public class CustomCallbackEventArgs : EventArgs {
		private string parameter;
		public string Parameter {
			get { return parameter; }
		}
		internal CustomCallbackEventArgs(string parameter) {
			this.parameter = parameter;
		}
	}
}
