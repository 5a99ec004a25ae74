using System;
using System.Collections;
using Belvelio.Dom;

namespace GARVILIO.CSharp.SymbolTable
{
	/// <summary>
	/// A named entity of the analysed code: the declaration (or reference) it comes from, the scope it
	/// was entered in, and the id lists the resolve passes fill in.
	/// </summary>
	public interface IDefinition
	{
		int Id { get; set; }
		string Name { get; set; }
		string FullName { get; }
		Scope Scope { get; set; }
		IDeclaration SourceGraph { get; set; }
		IDeclaration Type { get; set; }
		ArrayList Definition_Id { get; set; }
		ArrayList Instance_Id { get; set; }
		ArrayList MembersDefinition_id { get; set; }
		ArrayList MembersInstance_id { get; set; }
		void AddNewDefinitionID(int id);
		void AddNewInstanceID(int id);
		void AddMemberDefinitionRange(ArrayList ids);
		void AddMemberInstanceRange(ArrayList ids);
	}

	/// <summary>
	/// A DOM node that refers to a definition (type, variable, member references).
	/// </summary>
	public interface ISymbolRef : IDeclaration
	{
		new IDefinition Definition { get; set; }
	}

	/// <summary>
	/// A scope that belongs to a declaration (namespace, type, member).
	/// </summary>
	public interface INamedScope
	{
		IDefinition Definition { get; set; }
	}

	[Serializable]
	public class Definition : IDefinition
	{
		/// <summary>Number of full names computed since the last reset.</summary>
		public static int fullNameCnt;

		private int p_id;
		private string p_name;
		private string p_fullName;
		private Scope p_scope;
		private IDeclaration p_sourceGraph;
		private IDeclaration p_type;
		private ArrayList p_definitionId;
		private ArrayList p_instanceId;
		private ArrayList p_membersDefinitionId;
		private ArrayList p_membersInstanceId;

		public Definition()
		{
			p_name = "";
			p_definitionId = new ArrayList();
			p_instanceId = new ArrayList();
			p_membersDefinitionId = new ArrayList();
			p_membersInstanceId = new ArrayList();
		}

		public int Id { get { return p_id; } set { p_id = value; } }
		public string Name { get { return p_name; } set { p_name = value; } }
		public Scope Scope { get { return p_scope; } set { p_scope = value; } }
		public IDeclaration SourceGraph { get { return p_sourceGraph; } set { p_sourceGraph = value; } }
		public IDeclaration Type { get { return p_type; } set { p_type = value; } }
		public ArrayList Definition_Id { get { return p_definitionId; } set { p_definitionId = value; } }
		public ArrayList Instance_Id { get { return p_instanceId; } set { p_instanceId = value; } }
		public ArrayList MembersDefinition_id { get { return p_membersDefinitionId; } set { p_membersDefinitionId = value; } }
		public ArrayList MembersInstance_id { get { return p_membersInstanceId; } set { p_membersInstanceId = value; } }

		/// <summary>
		/// The name prefixed by the names of the declarations whose scopes enclose this definition;
		/// computed on first read and again by computeFullName.
		/// </summary>
		public string FullName
		{
			get
			{
				if (p_fullName == null)
					computeFullName();
				return p_fullName;
			}
			set { p_fullName = value; }
		}

		public void computeFullName()
		{
			fullNameCnt++;
			string fullName = p_name;
			for (Scope s = p_scope; s != null; s = s.EnclosingScope)
			{
				INamedScope named = s as INamedScope;
				if (named == null || named.Definition == null || named.Definition == (IDefinition)this)
					continue;
				if (named.Definition.Name != null && named.Definition.Name != "")
					fullName = named.Definition.Name + "." + fullName;
			}
			p_fullName = fullName;
		}

		public void AddNewDefinitionID(int id)
		{
			p_definitionId.Add(id);
		}

		public void AddNewInstanceID(int id)
		{
			p_instanceId.Add(id);
		}

		public void AddMemberDefinitionRange(ArrayList ids)
		{
			foreach (object id in ids)
				if (!p_membersDefinitionId.Contains(id))
					p_membersDefinitionId.Add(id);
		}

		public void AddMemberInstanceRange(ArrayList ids)
		{
			foreach (object id in ids)
				if (!p_membersInstanceId.Contains(id))
					p_membersInstanceId.Add(id);
		}

		public override string ToString()
		{
			string fullName = FullName;
			return fullName == null || fullName == "" ? p_name : fullName;
		}
	}

	/// <summary>
	/// The definition of an overloadable member (method, operator, ...); it gathers the definitions
	/// of all overloads of one name, its own included.
	/// </summary>
	[Serializable]
	public class OverloadableDefinition : Definition
	{
		private DefinitionCollection p_definitions = new DefinitionCollection();

		public DefinitionCollection Definitions { get { return p_definitions; } }
	}

	/// <summary>
	/// Definition of a type the language provides (int, string, ...).
	/// </summary>
	[Serializable]
	public class BuiltInDefinition : Definition
	{
		/// <summary>The declaration standing for the built-in sbyte type; re-created at each solution start.</summary>
		public static StructDecl SbyteDecl;
	}

	/// <summary>
	/// A symbol-table scope: definitions by name, the enclosing scope and the scopes opened inside it.
	/// A name not found here is looked up through the enclosing scopes, so an inner definition
	/// shadows an outer one of the same name.
	/// </summary>
	[Serializable]
	public class Scope
	{
		private Scope p_enclosingScope;
		private ScopeCollection p_childScopes = new ScopeCollection();
		private Hashtable p_definitionTable = new Hashtable();

		public Scope()
		{
		}

		public Scope(Scope enclosingScope)
		{
			p_enclosingScope = enclosingScope;
		}

		public Scope EnclosingScope { get { return p_enclosingScope; } set { p_enclosingScope = value; } }
		public ScopeCollection ChildScopes { get { return p_childScopes; } }
		public Hashtable DefinitionTable { get { return p_definitionTable; } }

		public void Add(IDefinition definition, string name)
		{
			p_definitionTable[name] = definition;
		}

		public Definition Lookup(string name)
		{
			if (name == null)
				return null;
			for (Scope s = this; s != null; s = s.EnclosingScope)
			{
				Definition found = s.DefinitionTable[name] as Definition;
				if (found != null)
					return found;
			}
			return null;
		}
	}

	[Serializable]
	public class AssemblyScope : Scope
	{
	}

	[Serializable]
	public class NamespaceScope : Scope, INamedScope
	{
		private IDefinition p_definition;
		private ArrayList p_imports = new ArrayList();

		public IDefinition Definition { get { return p_definition; } set { p_definition = value; } }
		public ArrayList Imports { get { return p_imports; } }
	}

	[Serializable]
	public class TypeScope : Scope, INamedScope
	{
		private IDefinition p_definition;
		private ArrayList p_imports = new ArrayList();

		public IDefinition Definition { get { return p_definition; } set { p_definition = value; } }
		public ArrayList Imports { get { return p_imports; } }
	}

	[Serializable]
	public class MemberScope : Scope, INamedScope
	{
		private IDefinition p_definition;
		private ArrayList p_parameters = new ArrayList();

		public IDefinition Definition { get { return p_definition; } set { p_definition = value; } }
		public ArrayList Parameters { get { return p_parameters; } }
	}

	[Serializable]
	public class BlockScope : Scope
	{
	}

	[Serializable]
	public class ScopeCollection : ArrayList
	{
	}

	[Serializable]
	public class DefinitionCollection : ArrayList
	{
		public new Definition this[int index]
		{
			get { return (Definition)base[index]; }
			set { base[index] = value; }
		}
	}

	[Serializable]
	public class ExpressionRootCollection : ArrayList
	{
	}

	/// <summary>
	/// An expression queued for attribution, with the type and property it was found on.
	/// </summary>
	public class ExpressionRoot
	{
		private Expression p_expression;
		private Type p_instance;
		private string p_propertyName;

		public Expression Expression { get { return p_expression; } set { p_expression = value; } }
		public Type Instance { get { return p_instance; } set { p_instance = value; } }
		public string PropertyName { get { return p_propertyName; } set { p_propertyName = value; } }
	}

	public enum VariableKind { }

	public class NamespaceDef : Definition
	{
	}

	public class TypeDef : Definition
	{
	}
}

namespace GARVILIO.CSharp.SymbolTable.Compilation
{
}
