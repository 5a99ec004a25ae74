/*
 * Exposes another sequence only as IEnumerable<T>, sending both the generic and non-generic
 * GetEnumerator calls to the wrapped parent, so the wrapper cannot be cast to the parent's
 * concrete type.
 */
namespace DevExpress.Xpo.Helpers {
	using System.Collections;
	using System.Collections.Generic;
	using System.Linq.Expressions;
	using DevExpress.Data.Filtering;

	class EnumerableWrapper<T> : IEnumerable<T> {
		private IEnumerable<T> parent;
		public EnumerableWrapper(IEnumerable<T> parent) {
			this.parent = parent;
		}
		#region IEnumerable Members

		IEnumerator IEnumerable.GetEnumerator() {
			return parent.GetEnumerator();
		}

		#endregion

		#region IEnumerable<T> Members

		IEnumerator<T> IEnumerable<T>.GetEnumerator() {
			return parent.GetEnumerator();
		}
		#endregion
	}
}
