/*
 * Keeps the ordered child lists of the DOM. DomCollection<T> is itself a CSharpGraph, so every
 * collection takes a number from the shared node counter and has a parent and a position like any
 * node, and it holds its items in one private List<T>. The generic members do the work, and the
 * non-generic ICollection and IList members forward to them or to the list with casts. VisitorBase
 * reaches the items because these collections are both CSharpGraph and IEnumerable. Each concrete
 * subclass only fixes GraphType and the label Text returns.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace Belvelio.Dom
{
	/// <summary>
	/// The typed collections of the DOM: a node holding an ordered list of child nodes, enumerable
	/// by the visitors. Adding an item does not set its parent; the walkers do.
	/// </summary>
	[Serializable]
	public abstract class DomCollection<T> : CSharpGraph, ICollection, IList, ICloneable, IEnumerable<T> where T : class
	{
		/// <summary>
		/// The only item store; Clone gives each copy its own list, so a clone and its source can
		/// gain or lose items independently.
		/// </summary>
		private List<T> p_items;

		/// <summary>
		/// The implicit base call runs CSharpGraph's constructor first, so even an empty collection
		/// uses up one node number.
		/// </summary>
		protected DomCollection()
		{
			p_items = new List<T>();
		}

		protected DomCollection(int capacity)
		{
			p_items = new List<T>(capacity);
		}

		public int Count { get { return p_items.Count; } }

		public T this[int index]
		{
			get { return p_items[index]; }
			set { p_items[index] = value; }
		}

		public int Add(T item)
		{
			p_items.Add(item);
			// Returns the new item's index, as IList.Add expects: adding to an empty collection
			// returns 0, and adding to one of three items returns 3.
			return p_items.Count - 1;
		}

		/// <summary>Adds a node built by a walker's GetGraph(CSharpGraph), which returns it as IGraph.</summary>
		public int Add(IGraph item)
		{
			// The cast lets a null item through as null and throws InvalidCastException for a node
			// that is not a T.
			return Add((T)item);
		}

		public int AddRange(IEnumerable<T> items)
		{
			// The source is copied in full before the list grows, so a collection can be given its
			// own items; the result is the new Count, not an index as with Add, e.g. 2 items plus
			// 3 gives 5.
			p_items.AddRange(new List<T>(items));
			return p_items.Count;
		}

		public void Insert(int index, T item) { p_items.Insert(index, item); }
		public void Remove(T item) { p_items.Remove(item); }
		public void RemoveAt(int index) { p_items.RemoveAt(index); }
		public void Clear() { p_items.Clear(); }
		public bool Contains(T item) { return p_items.Contains(item); }
		public int IndexOf(T item) { return p_items.IndexOf(item); }
		/// <summary>
		/// Returns the list's struct enumerator, which foreach uses without boxing; changing the
		/// collection during a foreach makes the next MoveNext throw.
		/// </summary>
		public List<T>.Enumerator GetEnumerator() { return p_items.GetEnumerator(); }

		public object Clone()
		{
			// MemberwiseClone is shallow: the copy keeps this node's NodeId, father and LinePragma
			// object, and its items are the same node objects, not copies.
			DomCollection<T> clone = (DomCollection<T>)MemberwiseClone();
			clone.p_items = new List<T>(p_items);
			return clone;
		}

		IEnumerator<T> IEnumerable<T>.GetEnumerator() { return p_items.GetEnumerator(); }
		IEnumerator IEnumerable.GetEnumerator() { return p_items.GetEnumerator(); }
		bool ICollection.IsSynchronized { get { return false; } }
		object ICollection.SyncRoot { get { return ((ICollection)p_items).SyncRoot; } }
		void ICollection.CopyTo(Array array, int index) { ((ICollection)p_items).CopyTo(array, index); }
		bool IList.IsFixedSize { get { return false; } }
		bool IList.IsReadOnly { get { return false; } }
		object IList.this[int index] { get { return p_items[index]; } set { p_items[index] = (T)value; } }
		int IList.Add(object value) { return Add((T)value); }
		/// <summary>
		/// With as T an object of another type becomes null, so these three look for a null item
		/// instead of throwing, while the setter, Add and Insert above cast and throw.
		/// </summary>
		bool IList.Contains(object value) { return p_items.Contains(value as T); }
		int IList.IndexOf(object value) { return p_items.IndexOf(value as T); }
		void IList.Insert(int index, object value) { Insert(index, (T)value); }
		void IList.Remove(object value) { Remove(value as T); }
	}

	[Serializable]
	public class CompileUnitCollection : DomCollection<CompileUnit>
	{
		public override GraphTypes GraphType { get { return GraphTypes.CompileUnitCollection; } }
		public override string Text { get { return "Compile Units"; } }
	}

	[Serializable]
	public class NamespaceDeclCollection : DomCollection<NamespaceDecl>
	{
		public override GraphTypes GraphType { get { return GraphTypes.NamespaceDeclCollection; } }
		public override string Text { get { return "Namespaces"; } }

		/// <summary>
		/// The ref parameter is only read; the node added is the one passed, exactly as with
		/// Add(item).
		/// </summary>
		public int Add(ref NamespaceDecl item)
		{
			return Add(item);
		}
	}

	[Serializable]
	public class TypeDeclCollection : DomCollection<TypeDecl>
	{
		public override GraphTypes GraphType { get { return GraphTypes.TypeDeclCollection; } }
		public override string Text { get { return "Types"; } }
	}

	[Serializable]
	public class MemberDeclCollection : DomCollection<MemberDecl>
	{
		public override GraphTypes GraphType { get { return GraphTypes.MemberDeclCollection; } }
		public override string Text { get { return "Members"; } }
	}

	[Serializable]
	public class StatementCollection : DomCollection<Statement>
	{
		public override GraphTypes GraphType { get { return GraphTypes.StatementCollection; } }
		public override string Text { get { return "Statements"; } }
	}

	[Serializable]
	public class ExpressionCollection : DomCollection<Expression>
	{
		public override GraphTypes GraphType { get { return GraphTypes.ExpressionCollection; } }
		public override string Text { get { return "Expressions"; } }
	}

	[Serializable]
	public class ParamDeclCollection : DomCollection<ParamDecl>
	{
		public override GraphTypes GraphType { get { return GraphTypes.ParamDeclCollection; } }
		public override string Text { get { return "Parameters"; } }
	}

	[Serializable]
	public class DeclaratorCollection : DomCollection<Declarator>
	{
		public override GraphTypes GraphType { get { return GraphTypes.DeclaratorCollection; } }
		public override string Text { get { return "Declarators"; } }
	}

	[Serializable]
	public class CustomAttributeCollection : DomCollection<CustomAttribute>
	{
		public override GraphTypes GraphType { get { return GraphTypes.CustomAttributeCollection; } }
		public override string Text { get { return "Custom Attributes"; } }
	}

	[Serializable]
	public class CommentStmtCollection : DomCollection<CommentStmt>
	{
		public override GraphTypes GraphType { get { return GraphTypes.CommentStmtCollection; } }
		public override string Text { get { return "Comments"; } }
	}

	[Serializable]
	public class RankSpecifierCollection : DomCollection<RankSpecifier>
	{
		/// <summary>
		/// Only this collection can be presized; the capacity reserves room, but Count still starts
		/// at 0.
		/// </summary>
		public RankSpecifierCollection() { }
		public RankSpecifierCollection(int capacity) : base(capacity) { }
		public override GraphTypes GraphType { get { return GraphTypes.RankSpecifierCollection; } }
		public override string Text { get { return "Ranks"; } }
	}

	[Serializable]
	public class CaseCollection : DomCollection<Case>
	{
		public override GraphTypes GraphType { get { return GraphTypes.CaseCollection; } }
		public override string Text { get { return "Cases"; } }
	}

	[Serializable]
	public class FinallyCollection : DomCollection<Finally>
	{
		public override GraphTypes GraphType { get { return GraphTypes.FinallyCollection; } }
		public override string Text { get { return "Finally Clauses"; } }
	}
}
