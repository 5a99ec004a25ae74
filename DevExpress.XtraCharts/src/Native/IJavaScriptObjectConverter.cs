/*
 * Declares one operation that turns any object value into a string.
 */
using System;

namespace DevExpress.XtraCharts.Native {
	public interface IJavaScriptObjectConverter {
		String ToString(object value);
	}
}
