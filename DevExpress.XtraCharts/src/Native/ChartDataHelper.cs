/*
 * Binds data to a web chart. The base DataHelper binds the enumerable first, and the same
 * enumerable then becomes the chart's data source. Selection is skipped at design time.
 */
using System.Collections;
using DevExpress.Web;
using DevExpress.Utils.Text;
using DevExpress.XtraCharts.Web;
using DevExpress.XtraCharts;
using DevExpress.Web.ASPxClasses.Internal;
using DevExpress.Web.ASPxClasses;
namespace DevExpress.XtraCharts.Native {
	public class ChartDataHelper : DataHelper {
		public new WebChartControl Control { get { return (WebChartControl)(object)base.Control; } }
		public ChartDataHelper(WebChartControl control, string name) : base((ASPxDataWebControl)control, name) {			
		}
		protected override void PerformDataBinding(IEnumerable data) {
			base.PerformDataBinding(data);
			// Hands the chart the same enumerable the base binding received, so the chart reads
			// the selected data directly.
			Control.Chart.DataSource = data;
		}
		public override void PerformSelect() {
			// At design time no select happens, so PerformDataBinding is not reached from here.
			if(!Control.DesignMode)
				base.PerformSelect();
		}
	}		
}
