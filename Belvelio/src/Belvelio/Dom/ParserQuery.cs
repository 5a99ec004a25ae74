using System.Collections;
using Belvelio.Dom;
using GARVILIO.CSharp.Parse.VB;
using QWhale.Common;
using QWhale.Syntax.Parsers;
using CxGeneral;

namespace Belvelio.Dom
{
	/// <summary>
	/// Used to query a specific phrase in the CST tree
	/// </summary>
	public class VisitorQuery : VisitorBase
	{
		private QueryPredicateBase _predicate;
		private System.Collections.ArrayList _result;

		public VisitorQuery(
			QueryPredicateBase predicate,
			System.Collections.ArrayList result)
		{
			_predicate = predicate;
			_result = result;
		}

		public override void VisitCallback()
		{
			// Property visits are skipped; only elements are tested.
			if( PropertyInfo != null )
				return;
			
			if( this._predicate.Query(this.BaseElement) )
			{
				// Matches are appended in visit order to the caller's list, which keeps its
				// earlier contents.
				this._result.Add(this.BaseElement);
			}
		}
	}

	/// <summary>
	/// Used to define a specific phrase of CST
	/// </summary>
	public class QueryPredicateBase
	{
		/// <summary>
		/// The base predicate matches nothing; subclasses override it to select nodes.
		/// </summary>
		public virtual bool Query(object o)
		{
			return false;
		}
	}

	/// <summary>
	/// Used to query the method declarations
	/// </summary>
	public class QueryPredicateClass : QueryPredicateBase
	{
		public override bool Query(object o)
		{
			if( o is MethodDecl)
				return true;
			return false;
		}
	}
}
