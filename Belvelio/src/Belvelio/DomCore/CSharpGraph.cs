using System;
using System.Collections;
using System.Reflection;
using GARVILIO.CSharp.SymbolTable;

namespace Belvelio.Dom
{
	/// <summary>
	/// What every node of the DOM carries: its parent, its number in walk order and its source
	/// position.
	/// </summary>
	public interface IGraph
	{
		CSharpGraph _father { get; set; }
		int _no { get; set; }
		LinePragma LinePragma { get; set; }
	}

	/// <summary>A node that declares a name and so owns a definition.</summary>
	public interface IDeclaration
	{
		IDefinition Definition { get; }
		string FullName { get; }
	}

	/// <summary>A node that opens a symbol-table scope.</summary>
	public interface IScope
	{
		GraphTypes GraphType { get; }
		Scope Scope { get; set; }
	}

	/// <summary>Marks declarations whose name may be declared several times (overloads).</summary>
	public interface IOverloadable
	{
	}

	/// <summary>Marks a property that holds a child node; the visitors walk these.</summary>
	[AttributeUsage(AttributeTargets.Property)]
	public class CodeElementAttribute : Attribute
	{
	}

	/// <summary>Marks a property that holds a collection of child nodes; the visitors walk these.</summary>
	[AttributeUsage(AttributeTargets.Property)]
	public class CodeCollectionAttribute : Attribute
	{
	}

	/// <summary>Switches of the resolve passes.</summary>
	public struct EfficiencyFlags
	{
		public int SolveAllReferences;
	}

	/// <summary>
	/// Source position of a node.
	/// </summary>
	[Serializable]
	public class LinePragma
	{
		private string p_fileName;
		private int p_line;
		private int p_column;
		private int p_length;

		public LinePragma()
		{
			p_fileName = "";
		}

		public LinePragma(LinePragma other)
		{
			p_fileName = other.p_fileName;
			p_line = other.p_line;
			p_column = other.p_column;
			p_length = other.p_length;
		}

		public string FileName { get { return p_fileName; } set { p_fileName = value; } }
		public int Line { get { return p_line; } set { p_line = value; } }
		public int Column { get { return p_column; } set { p_column = value; } }
		public int Length { get { return p_length; } set { p_length = value; } }

		public override string ToString()
		{
			return p_fileName + " (" + p_line + "," + p_column + ")";
		}
	}

	/// <summary>
	/// Base of every DOM node and collection. Each node takes the next number of the static
	/// counter nodeId, which the solutions save and restore per language.
	/// </summary>
	[Serializable]
	public abstract class CSharpGraph : IGraph
	{
		public static int nodeId;
		public static bool FullnameResolved;
		public static ArrayList problemPoints = new ArrayList();
		public static ArrayList problemPoints2 = new ArrayList();
		public static EfficiencyFlags _efficiencyFlags;

		public CSharpGraph p_father;
		private int p_no;
		private int p_nodeId;
		private LinePragma p_linePragma;
		protected string _fullName;
		/// <summary>Cached full name of references and calls; empty until resolved.</summary>
		protected string cachedFullName = string.Empty;

		protected CSharpGraph()
		{
			p_nodeId = ++nodeId;
			p_linePragma = new LinePragma();
		}

		public abstract GraphTypes GraphType { get; }

		public CSharpGraph _father { get { return p_father; } set { p_father = value; } }
		public int _no { get { return p_no; } set { p_no = value; } }
		public int NodeId { get { return p_nodeId; } set { p_nodeId = value; } }
		public LinePragma LinePragma { get { return p_linePragma; } set { p_linePragma = value; } }

		public virtual string FullName
		{
			get { return _fullName; }
			set { _fullName = value; }
		}

		/// <summary>The last dotted part of FullName.</summary>
		public string ShortName
		{
			get
			{
				string fullName = FullName;
				if (fullName == null)
					return "";
				return fullName.Substring(fullName.LastIndexOf('.') + 1);
			}
		}

		public virtual string Text
		{
			get { return GetType().Name; }
		}

		/// <summary>The nearest ancestor that is an instance of type, or null.</summary>
		public CSharpGraph GetAncOfType(Type type)
		{
			for (CSharpGraph g = p_father; g != null; g = g.p_father)
			{
				if (type.IsInstanceOfType(g))
					return g;
			}
			return null;
		}

		/// <summary>True when node is this node or lies below it.</summary>
		public bool IsAncOf(CSharpGraph node)
		{
			for (CSharpGraph g = node; g != null; g = g.p_father)
			{
				if (g == this)
					return true;
			}
			return false;
		}

		/// <summary>The type declaration this node belongs to (the node itself if it is one).</summary>
		public TypeDecl Class
		{
			get
			{
				if (this is TypeDecl)
					return (TypeDecl)this;
				return (TypeDecl)GetAncOfType(typeof(TypeDecl));
			}
		}

		/// <summary>The namespace declaration enclosing this node.</summary>
		public NamespaceDecl Namespace
		{
			get { return (NamespaceDecl)GetAncOfType(typeof(NamespaceDecl)); }
		}
	}

	/// <summary>
	/// Walks a DOM graph through its [CodeElement] and [CodeCollection] properties and calls
	/// VisitCallback once per node (PropertyInfo null, BaseElement the node) and once per walked
	/// property of that node (PropertyInfo the property, BaseElement the node owning it).
	/// </summary>
	public abstract class VisitorBase
	{
		private object p_baseElement;
		private PropertyInfo p_propertyInfo;
		private Hashtable p_visited;

		public object BaseElement { get { return p_baseElement; } }
		public PropertyInfo PropertyInfo { get { return p_propertyInfo; } }

		public virtual void VisitCallback()
		{
		}

		public void Visit(object element)
		{
			p_visited = new Hashtable(new IdentityComparer());
			VisitElement(element);
			p_visited = null;
		}

		private void VisitElement(object element)
		{
			if (element == null || p_visited.ContainsKey(element))
				return;
			p_visited[element] = true;

			p_baseElement = element;
			p_propertyInfo = null;
			VisitCallback();

			foreach (PropertyInfo property in element.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance))
			{
				if (property.GetIndexParameters().Length > 0 ||
					(!property.IsDefined(typeof(CodeElementAttribute), true) && !property.IsDefined(typeof(CodeCollectionAttribute), true)))
					continue;
				p_baseElement = element;
				p_propertyInfo = property;
				VisitCallback();
				VisitValue(property.GetValue(element, null));
			}

			if (element is CSharpGraph && element is IEnumerable)
				VisitItems((IEnumerable)element);
		}

		private class IdentityComparer : IEqualityComparer
		{
			public new bool Equals(object x, object y) { return ReferenceEquals(x, y); }
			public int GetHashCode(object obj) { return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(obj); }
		}

		private void VisitValue(object value)
		{
			if (value is CSharpGraph)
				VisitElement(value);
			else if (value is IEnumerable && !(value is string))
				VisitItems((IEnumerable)value);
		}

		private void VisitItems(IEnumerable items)
		{
			ArrayList snapshot = new ArrayList();
			foreach (object item in items)
				snapshot.Add(item);
			foreach (object item in snapshot)
				if (item is CSharpGraph)
					VisitElement(item);
		}
	}
}
