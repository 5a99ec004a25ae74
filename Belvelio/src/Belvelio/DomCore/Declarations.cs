/*
 * Declares the node classes for declarations: a CompileUnit at the root holds namespaces and
 * imports, type declarations hold base types and members, and members hold parameters, statements,
 * declarators and custom attributes. VisitorBase walks only properties marked [CodeElement] or
 * [CodeCollection]; Scope, Definition, the flags and the resolved definitions are plain properties
 * outside the walk. Named members, parameters and declarators keep their name inside their
 * IDefinition. Scopes are set from outside and stay null until assigned, and BaseClass and
 * Constructors only answer once resolution has filled them in.
 */
using System;
using System.Collections.Generic;
using GARVILIO.CSharp.SymbolTable;

namespace Belvelio.Dom
{
	/// <summary>
	/// The root of one parsed file (or of all files of a run, when a language keeps one shared
	/// compile unit): its namespaces, imports, file names and the scopes opened in it.
	/// </summary>
	[Serializable]
	public class CompileUnit : CSharpGraph, IScope
	{
		/// <summary>
		/// Field initializers run before the CSharpGraph constructor body, so the namespace
		/// collection takes its node number ahead of the CompileUnit that owns it.
		/// </summary>
		private NamespaceDeclCollection p_namespaces = new NamespaceDeclCollection();
		private ImportCollection p_imports = new ImportCollection();
		private List<string> p_fileName = new List<string>();
		private List<string> p_name = new List<string>();
		private ScopeCollection p_scopeTable = new ScopeCollection();
		private Scope p_scope;
		public int language;

		public override GraphTypes GraphType { get { return GraphTypes.CompileUnit; } }
		[CodeCollection]
		public NamespaceDeclCollection Namespaces { get { return p_namespaces; } }
		[CodeCollection]
		public ImportCollection Imports { get { return p_imports; } }
		public List<string> FileName { get { return p_fileName; } }
		public List<string> Name { get { return p_name; } }
		public ScopeCollection ScopeTable { get { return p_scopeTable; } }
		public Scope Scope { get { return p_scope; } set { p_scope = value; } }

		/// <summary>
		/// Puts the language field back to 0; nothing in this class sets it to anything else.
		/// </summary>
		public void resetLanguage()
		{
			language = 0;
		}

		public override string Text { get { return "Compile Unit"; } }
	}

	[Serializable]
	public abstract class MemberDecl : CSharpGraph
	{
		private Modifiers p_attributes;
		/// <summary>
		/// These two collections are built by the field initializers of every member, after those
		/// of the derived class and before the node's own number is taken: starting from counter
		/// 10, a new MethodDecl numbers its ParamDeclCollection 11, its StatementCollection 12,
		/// these two 13 and 14, and itself 15.
		/// </summary>
		private CustomAttributeCollection p_customAttributes = new CustomAttributeCollection();
		private CommentStmtCollection p_comments = new CommentStmtCollection();

		/// <summary>
		/// Walked as a child, whereas ParamDecl.Attributes further down is not marked and so is
		/// skipped by the visitors.
		/// </summary>
		[CodeElement]
		public Modifiers Attributes { get { return p_attributes; } set { p_attributes = value; } }
		[CodeCollection]
		public CustomAttributeCollection CustomAttributes { get { return p_customAttributes; } }
		[CodeCollection]
		public CommentStmtCollection Comments { get { return p_comments; } }
	}

	/// <summary>A member that declares a name: it owns a definition whose name is the member's name.</summary>
	[Serializable]
	public abstract class NamedMemberDecl : MemberDecl, IDeclaration
	{
		private IDefinition p_definition;

		protected NamedMemberDecl()
		{
			// The base constructor already sees the runtime type, so MethodDecl, ConstructorDecl,
			// OperatorDecl and IndexerDecl, the IOverloadable members here, get an
			// OverloadableDefinition and every other named member a plain Definition.
			p_definition = this is IOverloadable ? new OverloadableDefinition() : new Definition();
		}

		/// <summary>
		/// Name reads and writes through this object, so replacing the definition changes Name too,
		/// and a null definition makes Name throw NullReferenceException.
		/// </summary>
		public IDefinition Definition { get { return p_definition; } set { p_definition = value; } }

		/// <summary>
		/// Marked for the walk though it is a string: VisitorBase fires its callback for the
		/// property but does not descend, because strings are excluded from the IEnumerable case.
		/// </summary>
		[CodeElement]
		public string Name { get { return p_definition.Name; } set { p_definition.Name = value; } }

		/// <summary>
		/// For example, a MethodDecl named Main shows as "MethodDecl - Main".
		/// </summary>
		public override string Text { get { return GetType().Name + " - " + Name; } }
	}

	[Serializable]
	public abstract class TypeDecl : NamedMemberDecl, IScope
	{
		/// <summary>
		/// Keeps the base types in written order; BaseClass below reads only the entry at index 0.
		/// </summary>
		private TypeRefCollection p_baseTypes = new TypeRefCollection();
		private MemberDeclCollection p_members = new MemberDeclCollection();
		private TypeModifiers p_typeAttributes;
		private Scope p_scope;

		[CodeCollection]
		public TypeRefCollection BaseTypes { get { return p_baseTypes; } }
		[CodeCollection]
		public MemberDeclCollection Members { get { return p_members; } }
		/// <summary>
		/// Not marked, so the type modifiers stay outside the walk, unlike the member Attributes.
		/// </summary>
		public TypeModifiers TypeAttributes { get { return p_typeAttributes; } set { p_typeAttributes = value; } }
		public Scope Scope { get { return p_scope; } set { p_scope = value; } }

		/// <summary>
		/// Only structs and enums are told apart; InterfaceDecl and DelegateDecl fall through and
		/// report Class.
		/// </summary>
		public TypeKind TypeKind
		{
			get
			{
				if (this is StructDecl)
					return TypeKind.Struct;
				if (this is EnumDecl)
					return TypeKind.Enum;
				return TypeKind.Class;
			}
		}
	}

	[Serializable]
	public class ClassDecl : TypeDecl
	{
		public override GraphTypes GraphType { get { return GraphTypes.ClassDecl; } }

		/// <summary>The class the first base type resolves to, once the resolve passes ran; else null.</summary>
		public ClassDecl BaseClass
		{
			get
			{
				// Looks only at the first base type, and only after resolution has filled its
				// Definition_Id: the first id is looked up in GeneralAST.AllSymbols and that
				// symbol's SourceGraph is taken.
				if (BaseTypes.Count == 0 || BaseTypes[0].Definition == null)
					return null;
				Definition d = (Definition)BaseTypes[0].Definition;
				if (d.Definition_Id.Count == 0)
					return null;
				Definition target = Belvelio.ParserToDom.GeneralAST.AllSymbols[d.Definition_Id[0]];
				// The as cast gives null when the first base resolves to something other than a
				// class, e.g. class A : IFoo, whose first base is an interface.
				return target == null ? null : target.SourceGraph as ClassDecl;
			}
		}

		/// <summary>The overload set of this class's constructors (entered under the class name).</summary>
		public OverloadableDefinition Constructors
		{
			// Looks the class's own Name up in its scope; with no scope yet, or an entry that is
			// not an overload set, the result is null.
			get { return Scope == null ? null : Scope.DefinitionTable[Name] as OverloadableDefinition; }
		}
	}

	[Serializable]
	public class InterfaceDecl : TypeDecl
	{
		public override GraphTypes GraphType { get { return GraphTypes.InterfaceDecl; } }
	}

	[Serializable]
	public class StructDecl : TypeDecl
	{
		public override GraphTypes GraphType { get { return GraphTypes.StructDecl; } }
	}

	[Serializable]
	public class EnumDecl : TypeDecl
	{
		public override GraphTypes GraphType { get { return GraphTypes.EnumDecl; } }
	}

	[Serializable]
	public class DelegateDecl : TypeDecl
	{
		private TypeRef p_returnType;
		private ParamDeclCollection p_parameters = new ParamDeclCollection();

		public override GraphTypes GraphType { get { return GraphTypes.DelegateDecl; } }
		[CodeElement]
		public TypeRef ReturnType { get { return p_returnType; } set { p_returnType = value; } }
		[CodeCollection]
		public ParamDeclCollection Parameters { get { return p_parameters; } }
	}

	/// <summary>
	/// Opens a scope and is overloadable, so it gets an OverloadableDefinition; ReturnType stays
	/// null until set.
	/// </summary>
	[Serializable]
	public class MethodDecl : NamedMemberDecl, IScope, IOverloadable
	{
		private TypeRef p_returnType;
		private ParamDeclCollection p_parameters = new ParamDeclCollection();
		private StatementCollection p_statements = new StatementCollection();
		private Scope p_scope;

		public override GraphTypes GraphType { get { return GraphTypes.MethodDecl; } }
		[CodeElement]
		public TypeRef ReturnType { get { return p_returnType; } set { p_returnType = value; } }
		[CodeCollection]
		public ParamDeclCollection Parameters { get { return p_parameters; } }
		[CodeCollection]
		public StatementCollection Statements { get { return p_statements; } }
		public Scope Scope { get { return p_scope; } set { p_scope = value; } }
	}

	[Serializable]
	public class ConstructorDecl : NamedMemberDecl, IScope, IOverloadable
	{
		private ParamDeclCollection p_parameters = new ParamDeclCollection();
		private StatementCollection p_statements = new StatementCollection();
		/// <summary>
		/// BaseParameters and ChainParameters are walked as collections, while the InvokeBase and
		/// InvokeChain flags and the two definitions below are plain properties the visitors skip.
		/// </summary>
		private ParamCollection p_baseParameters = new ParamCollection();
		private ParamCollection p_chainParameters = new ParamCollection();
		private bool p_invokeBase;
		private bool p_invokeChain;
		private Definition p_baseDefinition;
		private Definition p_chainDefinition;
		private Scope p_scope;

		public override GraphTypes GraphType { get { return GraphTypes.ConstructorDecl; } }
		[CodeCollection]
		public ParamDeclCollection Parameters { get { return p_parameters; } }
		[CodeCollection]
		public StatementCollection Statements { get { return p_statements; } }
		[CodeCollection]
		public ParamCollection BaseParameters { get { return p_baseParameters; } }
		[CodeCollection]
		public ParamCollection ChainParameters { get { return p_chainParameters; } }
		public bool InvokeBase { get { return p_invokeBase; } set { p_invokeBase = value; } }
		public bool InvokeChain { get { return p_invokeChain; } set { p_invokeChain = value; } }
		public Definition BaseDefinition { get { return p_baseDefinition; } set { p_baseDefinition = value; } }
		public Definition ChainDefinition { get { return p_chainDefinition; } set { p_chainDefinition = value; } }
		public Scope Scope { get { return p_scope; } set { p_scope = value; } }
	}

	/// <summary>
	/// Not IOverloadable, so a destructor gets a plain Definition; it has statements and a scope
	/// but no parameters.
	/// </summary>
	[Serializable]
	public class DestructorDecl : NamedMemberDecl, IScope
	{
		private StatementCollection p_statements = new StatementCollection();
		private Scope p_scope;

		public override GraphTypes GraphType { get { return GraphTypes.DestructorDecl; } }
		[CodeCollection]
		public StatementCollection Statements { get { return p_statements; } }
		public Scope Scope { get { return p_scope; } set { p_scope = value; } }
	}

	[Serializable]
	public class OperatorDecl : NamedMemberDecl, IScope, IOverloadable
	{
		/// <summary>
		/// Operator, Type and both parameters are walked as single children; ConversionName is a
		/// plain string outside the walk.
		/// </summary>
		private Operator p_operator;
		private string p_conversionName;
		private TypeRef p_type;
		private ParamDecl p_firstParameter;
		private ParamDecl p_secondParameter;
		private StatementCollection p_statements = new StatementCollection();
		private Scope p_scope;

		public override GraphTypes GraphType { get { return GraphTypes.OperatorDecl; } }
		[CodeElement]
		public Operator Operator { get { return p_operator; } set { p_operator = value; } }
		public string ConversionName { get { return p_conversionName; } set { p_conversionName = value; } }
		[CodeElement]
		public TypeRef Type { get { return p_type; } set { p_type = value; } }
		[CodeElement]
		public ParamDecl FirstParameter { get { return p_firstParameter; } set { p_firstParameter = value; } }
		[CodeElement]
		public ParamDecl SecondParameter { get { return p_secondParameter; } set { p_secondParameter = value; } }
		[CodeCollection]
		public StatementCollection Statements { get { return p_statements; } }
		public Scope Scope { get { return p_scope; } set { p_scope = value; } }

		/// <summary>The operator an operator token names ("-u"/"+u" for the unary forms); Undef for any other text.</summary>
		public static Operator OperatorFromString(string txt)
		{
			// The match is exact and case-sensitive, so "True" gives Undef, and a null string
			// falls to the default case and also gives Undef; "+u" and "+" both give Plus, so the
			// result alone does not tell a unary operator from a binary one.
			switch (txt)
			{
				case "+": return Operator.Plus;
				case "-": return Operator.Minus;
				case "+u": return Operator.Plus;
				case "-u": return Operator.Minus;
				case "*": return Operator.Multiply;
				case "/": return Operator.Divide;
				case "%": return Operator.Modulus;
				case "&": return Operator.BitwiseAnd;
				case "|": return Operator.BitwiseOr;
				case "^": return Operator.BitwiseXor;
				case "!": return Operator.BooleanNot;
				case "~": return Operator.BitwiseNot;
				case "++": return Operator.Increment;
				case "--": return Operator.Decrement;
				case "true": return Operator.True;
				case "false": return Operator.False;
				case "<<": return Operator.ShiftLeft;
				case ">>": return Operator.ShiftRight;
				case "==": return Operator.Equality;
				case "!=": return Operator.Inequality;
				case "<": return Operator.LessThan;
				case "<=": return Operator.LessThanOrEqual;
				case ">": return Operator.GreaterThan;
				case ">=": return Operator.GreaterThanOrEqual;
				case "implicit": return Operator.Implicit;
				case "explicit": return Operator.Explicit;
				default: return Operator.Undef;
			}
		}
	}

	/// <summary>
	/// An accessor is itself a named member with a plain Definition and its own scope;
	/// PropertyDecl, IndexerDecl and EventDecl each hold up to two of them.
	/// </summary>
	[Serializable]
	public class AccessorDecl : NamedMemberDecl, IScope
	{
		private AccessorModifiers p_accessorModifier;
		private IDefinition p_valueDefinition;
		private StatementCollection p_statements = new StatementCollection();
		private Scope p_scope;

		public override GraphTypes GraphType { get { return GraphTypes.AccessorDecl; } }
		[CodeElement]
		public AccessorModifiers AccessorModifier { get { return p_accessorModifier; } set { p_accessorModifier = value; } }
		/// <summary>Definition of the implicit "value" parameter of a set accessor.</summary>
		public IDefinition ValueDefinition { get { return p_valueDefinition; } set { p_valueDefinition = value; } }
		[CodeCollection]
		public StatementCollection Statements { get { return p_statements; } }
		public Scope Scope { get { return p_scope; } set { p_scope = value; } }
	}

	[Serializable]
	public class PropertyDecl : NamedMemberDecl
	{
		private TypeRef p_type;
		private bool p_hasGet;
		private bool p_hasSet;
		private AccessorDecl p_getAccessor;
		private AccessorDecl p_setAccessor;

		public override GraphTypes GraphType { get { return GraphTypes.PropertyDecl; } }
		[CodeElement]
		public TypeRef Type { get { return p_type; } set { p_type = value; } }
		/// <summary>
		/// Plain flags, kept apart from GetAccessor and SetAccessor and not walked.
		/// </summary>
		public bool HasGet { get { return p_hasGet; } set { p_hasGet = value; } }
		public bool HasSet { get { return p_hasSet; } set { p_hasSet = value; } }
		[CodeElement]
		public AccessorDecl GetAccessor { get { return p_getAccessor; } set { p_getAccessor = value; } }
		[CodeElement]
		public AccessorDecl SetAccessor { get { return p_setAccessor; } set { p_setAccessor = value; } }
	}

	[Serializable]
	public class IndexerDecl : NamedMemberDecl, IScope, IOverloadable
	{
		/// <summary>
		/// Unlike PropertyDecl, an indexer opens its own scope and is overloadable, and it carries
		/// an InterfaceType beside its element Type.
		/// </summary>
		private TypeRef p_type;
		private TypeRef p_interfaceType;
		private ParamDeclCollection p_parameters = new ParamDeclCollection();
		private bool p_hasGet;
		private bool p_hasSet;
		private AccessorDecl p_getAccessor;
		private AccessorDecl p_setAccessor;
		private Scope p_scope;

		public override GraphTypes GraphType { get { return GraphTypes.IndexerDecl; } }
		[CodeElement]
		public TypeRef Type { get { return p_type; } set { p_type = value; } }
		[CodeElement]
		public TypeRef InterfaceType { get { return p_interfaceType; } set { p_interfaceType = value; } }
		[CodeCollection]
		public ParamDeclCollection Parameters { get { return p_parameters; } }
		public bool HasGet { get { return p_hasGet; } set { p_hasGet = value; } }
		public bool HasSet { get { return p_hasSet; } set { p_hasSet = value; } }
		[CodeElement]
		public AccessorDecl GetAccessor { get { return p_getAccessor; } set { p_getAccessor = value; } }
		[CodeElement]
		public AccessorDecl SetAccessor { get { return p_setAccessor; } set { p_setAccessor = value; } }
		public Scope Scope { get { return p_scope; } set { p_scope = value; } }
	}

	[Serializable]
	public class EventDecl : MemberDecl
	{
		/// <summary>
		/// EventDecl derives from MemberDecl, not NamedMemberDecl, so it owns no definition: each
		/// name it declares lives in its own Declarator and that declarator's Definition.
		/// </summary>
		private TypeRef p_type;
		private DeclaratorCollection p_declarators = new DeclaratorCollection();
		private bool p_usesAccessors;
		private AccessorDecl p_addAccessor;
		private AccessorDecl p_removeAccessor;

		public override GraphTypes GraphType { get { return GraphTypes.EventDecl; } }
		[CodeElement]
		public TypeRef Type { get { return p_type; } set { p_type = value; } }
		[CodeCollection]
		public DeclaratorCollection Delcarators { get { return p_declarators; } }
		public bool UsesAccessors { get { return p_usesAccessors; } set { p_usesAccessors = value; } }
		[CodeElement]
		public AccessorDecl AddAccessor { get { return p_addAccessor; } set { p_addAccessor = value; } }
		[CodeElement]
		public AccessorDecl RemoveAccessor { get { return p_removeAccessor; } set { p_removeAccessor = value; } }
	}

	[Serializable]
	public class FieldDecl : MemberDecl
	{
		/// <summary>
		/// Like events, fields have no name of their own; one FieldDecl with a Type can carry
		/// several declarators, each with its own name and initializer.
		/// </summary>
		private TypeRef p_type;
		private DeclaratorCollection p_declarators = new DeclaratorCollection();

		public override GraphTypes GraphType { get { return GraphTypes.FieldDecl; } }
		[CodeElement]
		public TypeRef Type { get { return p_type; } set { p_type = value; } }
		[CodeCollection]
		public DeclaratorCollection Delcarators { get { return p_declarators; } }
	}

	[Serializable]
	public class ConstantDecl : MemberDecl
	{
		/// <summary>
		/// Same shape as FieldDecl, kept as a separate class with its own GraphType.
		/// </summary>
		private TypeRef p_type;
		private DeclaratorCollection p_declarators = new DeclaratorCollection();

		public override GraphTypes GraphType { get { return GraphTypes.ConstantDecl; } }
		[CodeElement]
		public TypeRef Type { get { return p_type; } set { p_type = value; } }
		[CodeCollection]
		public DeclaratorCollection Delcarators { get { return p_declarators; } }
	}

	[Serializable]
	public class EnumMemberDecl : NamedMemberDecl
	{
		/// <summary>
		/// Stays null until assigned; a null value is skipped by the walk.
		/// </summary>
		private Expression p_value;

		public override GraphTypes GraphType { get { return GraphTypes.EnumMemberDecl; } }
		[CodeElement]
		public Expression Value { get { return p_value; } set { p_value = value; } }
	}

	/// <summary>
	/// A parameter is a CSharpGraph but not a MemberDecl, so it has no Comments collection, and its
	/// custom attributes are its own.
	/// </summary>
	[Serializable]
	public class ParamDecl : CSharpGraph, IDeclaration
	{
		/// <summary>
		/// Parameters always get a plain Definition, never an overload set.
		/// </summary>
		private IDefinition p_definition = new Definition();
		private TypeRef p_type;
		private bool p_isParams;
		private ParamDirection p_direction;
		private Modifiers p_attributes;
		private CustomAttributeCollection p_customAttributes = new CustomAttributeCollection();

		public override GraphTypes GraphType { get { return GraphTypes.ParamDecl; } }
		public IDefinition Definition { get { return p_definition; } set { p_definition = value; } }
		[CodeElement]
		public string Name { get { return p_definition.Name; } set { p_definition.Name = value; } }
		[CodeElement]
		public TypeRef Type { get { return p_type; } set { p_type = value; } }
		public bool IsParams { get { return p_isParams; } set { p_isParams = value; } }
		[CodeElement]
		public ParamDirection Direction { get { return p_direction; } set { p_direction = value; } }
		/// <summary>
		/// Not marked, so unlike MemberDecl.Attributes it is left out of the visitors' walk.
		/// </summary>
		public Modifiers Attributes { get { return p_attributes; } set { p_attributes = value; } }
		[CodeCollection]
		public CustomAttributeCollection CustomAttributes { get { return p_customAttributes; } }
		public override string Text { get { return "ParamDecl - " + Name; } }
	}

	[Serializable]
	public class Declarator : CSharpGraph, IDeclaration
	{
		/// <summary>
		/// Each declarator owns its own Definition, so one field or event declaration with several
		/// names gives several definitions.
		/// </summary>
		private IDefinition p_definition = new Definition();
		private Expression p_initExpression;

		public override GraphTypes GraphType { get { return GraphTypes.Declarator; } }
		public IDefinition Definition { get { return p_definition; } set { p_definition = value; } }
		[CodeElement]
		public string Name { get { return p_definition.Name; } set { p_definition.Name = value; } }
		/// <summary>
		/// Null when no initializer was assigned; VisitorBase returns at once on a null value.
		/// </summary>
		[CodeElement]
		public Expression InitExpression { get { return p_initExpression; } set { p_initExpression = value; } }
		public override string Text { get { return "Declarator - " + Name; } }
	}

	[Serializable]
	public class CustomAttribute : CSharpGraph
	{
		private string p_name;
		private ExpressionCollection p_parameters = new ExpressionCollection();
		private AttributeTarget p_attributeTarget;

		public override GraphTypes GraphType { get { return GraphTypes.CustomAttribute; } }
		[CodeElement]
		public string Name { get { return p_name; } set { p_name = value; } }
		[CodeCollection]
		public ExpressionCollection Parameters { get { return p_parameters; } }
		[CodeElement]
		public AttributeTarget AttributeTarget { get { return p_attributeTarget; } set { p_attributeTarget = value; } }
	}

	[Serializable]
	public class RankSpecifier : CSharpGraph
	{
		/// <summary>
		/// Starts at 1, so a new RankSpecifier counts one dimension until Dimensions is set.
		/// </summary>
		private int p_dimensions = 1;

		public override GraphTypes GraphType { get { return GraphTypes.RankSpecifier; } }
		/// <summary>
		/// An int marked for the walk: the visitor callback fires for it, but there is nothing to
		/// descend into.
		/// </summary>
		[CodeElement]
		public int Dimensions { get { return p_dimensions; } set { p_dimensions = value; } }
	}
}
