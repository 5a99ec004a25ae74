/*
 * A LINQ query over persistent objects of type T that acts as its own query provider. Non-generic
 * CreateQuery calls are routed through a per-type cache of delegates to the generic
 * QueryProviderEx.CreateQuery, and the results end up in the private CreateQuery. That method
 * either records the operator on a new XPQuery sharing this Session and Dictionary, or runs it in
 * memory over this query's loaded objects. Execution and enumeration go through the base class's
 * Execute and Enumerate.
 */
using System;
using System.Reflection;
using System.Collections.Generic;
using System.Collections;
using System.Xml.Serialization;
using DevExpress.Data;
using DevExpress.Data.Filtering;
using DevExpress.Xpo;
using DevExpress.Xpo.DB;
using DevExpress.Xpo.Metadata;
using DevExpress.Xpo.DB.Helpers;
using DevExpress.Xpo.Helpers;
using System.Linq;
using System.Linq.Expressions;

namespace DevExpress.Xpo {
	public class XPQuery<T> : XPQueryBase, IOrderedQueryable<T>, IQueryProvider {
		public XPQuery(Session session) : base(session, typeof(T)) {
		}
		public XPQuery(XPDictionary dictionary) : base(dictionary, typeof(T)) {
		}
		XPQuery(Session session, XPDictionary dictionary) : base(session, dictionary) {
		}
		XPQuery(Session session, string data) : base(session, data) {
		}
		XPQuery(XPDictionary dictionary, string data) : base(dictionary, data) {
		}
		public static XPQuery<T> Deserialize(Session session, string data) {
			XmlSerializer ser = new XmlSerializer(typeof(XPQueryData));
			return new XPQuery<T>(session, data);
		}
		public static XPQuery<T> Deserialize(XPDictionary dictionary, string data) {
			XmlSerializer ser = new XmlSerializer(typeof(XPQueryData));
			return new XPQuery<T>(dictionary, data);
		}
		/// <summary>
		/// The single null entry is passed as the parameter values for ParseExpression.
		/// </summary>
		static CriteriaOperator[] NullParams = new CriteriaOperator[] { null };
		public CriteriaOperator TransformExpression(Expression<Func<T, bool>> expression) {
			return TransformExpression(Session, expression);
		}
		/// <summary>
		/// The session must not be null, since its Dictionary supplies the class info for T and its
		/// TypesManager goes to the parser.
		/// </summary>
		public static CriteriaOperator TransformExpression(Session session, Expression<Func<T, bool>> expression) {
			Parser parser = new Parser(session.Dictionary.GetClassInfo(typeof(T)), session.TypesManager);
			return parser.ParseExpression(expression, NullParams);
		}

		static Dictionary<Type, QueryProviderEx.CreateQueryHandler> createQueryMethods = new Dictionary<Type, QueryProviderEx.CreateQueryHandler>();
		
		IQueryable IQueryProvider.CreateQuery(System.Linq.Expressions.Expression expression) {
			// Picks the element type from the called method's return type: a Where over
			// IQueryable<Customer> returns IQueryable<Customer>, so types[0] is Customer.
			if(expression.NodeType != ExpressionType.Call) throw new NotSupportedException();
			MethodCallExpression exp = (MethodCallExpression)expression;
			Type type = exp.Method.ReturnType;
			if(type == null) throw new NotSupportedException();
			Type[] types = type.GetGenericArguments();
			if(types.Length == 0) throw new NotSupportedException();
			return GetCreateQueryMethod(types[0]).Invoke(this, expression);
		}
		static QueryProviderEx.CreateQueryHandler GetCreateQueryMethod(Type type) {
			// Each element type's delegate is built by reflection on first use and then reused.
			QueryProviderEx.CreateQueryHandler handler;
			// The static cache is read and written under a lock, so each element type's handler
			// is created once.
			lock(createQueryMethods) {
				if(!createQueryMethods.TryGetValue(type, out handler)) {
					MethodInfo method = typeof(QueryProviderEx).GetMethod("CreateQuery");
					method = method.MakeGenericMethod(type);
					handler = (QueryProviderEx.CreateQueryHandler)Delegate.CreateDelegate(typeof(QueryProviderEx.CreateQueryHandler), method);
					createQueryMethods[type] = handler;
				}
			}
			return handler;
		}
		IQueryable<S> IQueryProvider.CreateQuery<S>(Expression expression) {
			// The new query shares this Session and Dictionary and then receives the recorded
			// call.
			return (IQueryable<S>)CreateQuery(expression, new XPQuery<S>(Session, Dictionary));
		}
		object CreateQuery(Expression expression, XPQueryBase col) {
			if(expression.NodeType == ExpressionType.Call) {
				MethodCallExpression call = (MethodCallExpression)expression;
				// Arguments[0] must be the constant made by the Expression property of an
				// XPQuery<T>; any other source throws.
				XPQuery<T> arg0 = ((ConstantExpression)call.Arguments[0]).Value as XPQuery<T>;
				if(arg0 == null) throw new ArgumentException();
				switch(call.Method.Name) {
					case "Union":
					case "Except":
					case "Intersect":
					case "Concat":
						// Set operators are evaluated in memory rather than recorded.
						return arg0.CallGeneric(call);
					case "Cast":
						Type type = call.Method.GetGenericArguments()[0];
						XPClassInfo ci = Dictionary.QueryClassInfo(type);
						// A Cast to a type without class info, or to one the source class is not
						// assignable to, also runs in memory; any other Cast falls through to
						// Call.
						if(ci == null || !arg0.ObjectClassInfo.IsAssignableTo(ci)) return arg0.CallGeneric(call);
						break;
				}
				Call(col, call, arg0);
				return col;
			}
			throw new NotSupportedException();
		}
		object CallGeneric(MethodCallExpression e) {
			// Wraps this query as a LINQ-to-Objects source and puts it in place of the first
			// argument, so the same Queryable method runs over the enumerated objects.
			IQueryable q = ((IEnumerable<T>)new EnumerableWrapper<T>(this)).AsQueryable();
			List<Expression> args = new List<Expression>(e.Arguments);
			args[0] = Expression.Constant(q);
			return q.Provider.CreateQuery(Expression.Call(e.Method, args.ToArray()));
		}
		object IQueryProvider.Execute(Expression expression) {
			return Execute(expression);
		}
		S IQueryProvider.Execute<S>(Expression expression) {
			object res = Execute(expression);
			// A null result becomes default(S) instead of being cast.
			return res == null ? default(S) : (S)res;
		}

		Type IQueryable.ElementType {
			get { return typeof(T); }
		}
		Expression IQueryable.Expression {
			// Supplies the constant that CreateQuery later reads back from Arguments[0].
			get { return Expression.Constant(this); }
		}
		IQueryProvider IQueryable.Provider {
			get { return this; }
		}
		IEnumerator<T> IEnumerable<T>.GetEnumerator() {
			return GetEnumerator();
		}
		IEnumerator IEnumerable.GetEnumerator() {
			return GetEnumerator();
		}
		IEnumerator<T> GetEnumerator() {
			// Loads every result into a list sized from the collection's Count, casting each item
			// to T.
			ICollection objects = Enumerate(typeof(T));
			List<T> list = new List<T>(objects.Count);
			foreach(T o in objects) {
				list.Add(o);
			}
			return list.GetEnumerator();
		}
	}
}
