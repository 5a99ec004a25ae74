/*
 * Declares the expression nodes of the Dom graph: literals that carry a value and report it
 * through FullName, name references, assignment, unary, object and array creation, and call
 * arguments. Each node overrides GraphType with its own GraphTypes value, and the properties
 * marked CodeElement or CodeCollection hold its parts. Reference nodes find what they name through
 * ResolvedDeclaration. It follows the reference's Definition into GeneralAST.AllSymbols, then
 * climbs the declarator's parents to read the declared type. The two OperatorFromString methods
 * turn an operator token into the matching enum value.
 */
using System;
using GARVILIO.CSharp.SymbolTable;
using Belvelio.ParserToDom;

namespace Belvelio.Dom
{
	[Serializable]
	public abstract class Expression : CSharpGraph
	{
	}

	[Serializable]
	public abstract class PrimitiveExpr : Expression
	{
		private IDefinition p_resultType;

		public IDefinition ResultType { get { return p_resultType; } set { p_resultType = value; } }
		/// <summary>
		/// Text joins the runtime class name and FullName, so an IntegerLiteral with Value 42 gives
		/// "IntegerLiteral - 42"; each literal supplies its own FullName.
		/// </summary>
		public override string Text { get { return GetType().Name + " - " + FullName; } }
	}

	[Serializable]
	public class BooleanLiteral : PrimitiveExpr
	{
		private bool p_value;

		public override GraphTypes GraphType { get { return GraphTypes.BooleanLiteral; } }
		[CodeElement]
		public bool Value { get { return p_value; } set { p_value = value; } }
		/// <summary>
		/// Lower-case keyword text, not bool.ToString's "True" or "False".
		/// </summary>
		public override string FullName { get { return p_value ? "true" : "false"; } }
	}

	[Serializable]
	public class IntegerLiteral : PrimitiveExpr
	{
		private long p_value;
		private string p_extendedType;

		public override GraphTypes GraphType { get { return GraphTypes.IntegerLiteral; } }
		[CodeElement]
		public long Value { get { return p_value; } set { p_value = value; } }
		public string ExtendedType { get { return p_extendedType; } set { p_extendedType = value; } }
		public override string FullName { get { return p_value.ToString(); } }
	}

	[Serializable]
	public class RealLiteral : PrimitiveExpr
	{
		private double p_value;

		public override GraphTypes GraphType { get { return GraphTypes.RealLiteral; } }
		[CodeElement]
		public double Value { get { return p_value; } set { p_value = value; } }
		/// <summary>
		/// Invariant culture keeps the dot as decimal separator, so 1.5 prints "1.5" whatever the
		/// machine's culture.
		/// </summary>
		public override string FullName { get { return p_value.ToString(System.Globalization.CultureInfo.InvariantCulture); } }
	}

	[Serializable]
	public class CharLiteral : PrimitiveExpr
	{
		private char p_value;

		public override GraphTypes GraphType { get { return GraphTypes.CharLiteral; } }
		[CodeElement]
		public char Value { get { return p_value; } set { p_value = value; } }
		public override string FullName { get { return p_value.ToString(); } }
	}

	[Serializable]
	public class StringLiteral : PrimitiveExpr
	{
		private string p_value;

		public override GraphTypes GraphType { get { return GraphTypes.StringLiteral; } }
		[CodeElement]
		public string Value { get { return p_value; } set { p_value = value; } }
		/// <summary>
		/// FullName and Text both give the raw value, so a string literal's Text has no
		/// "StringLiteral - " prefix and is null while Value is unset.
		/// </summary>
		public override string FullName { get { return p_value; } }
		public override string Text { get { return p_value; } }
	}

	[Serializable]
	public class NullLiteral : PrimitiveExpr
	{
		private object p_value;

		public override GraphTypes GraphType { get { return GraphTypes.NullLiteral; } }
		public object Value { get { return p_value; } set { p_value = value; } }
		/// <summary>
		/// Always "null", whatever Value holds.
		/// </summary>
		public override string FullName { get { return "null"; } }
	}

	/// <summary>What a reference resolved to: the declarator (or parameter) and its declared type.</summary>
	internal static class ResolvedDeclaration
	{
		/// <summary>
		/// Takes only the first id in the reference's Definition_Id list, looks it up in
		/// GeneralAST.AllSymbols and returns that symbol's SourceGraph. Yields null when the
		/// reference's Definition is not a Definition, when it has no ids, or when the looked-up
		/// entry is null.
		/// </summary>
		internal static IDeclaration Of(Reference reference)
		{
			Definition definition = reference.Definition as Definition;
			if (definition == null || definition.Definition_Id.Count == 0)
				return null;
			Definition target = GeneralAST.AllSymbols[definition.Definition_Id[0]];
			return target == null ? null : target.SourceGraph;
		}

		/// <summary>
		/// A ParamDecl carries its own Type. For a Declarator the type is read from the node two
		/// _father links up, so in "int x = 1;" a reference to x gets that VariableDeclStmt's Type.
		/// Any other declaration, a missing parent or an unresolved reference gives null.
		/// </summary>
		internal static TypeRef TypeOf(Reference reference)
		{
			IDeclaration declaration = Of(reference);
			if (declaration is ParamDecl)
				return ((ParamDecl)declaration).Type;
			Declarator declarator = declaration as Declarator;
			// Both null checks keep a declarator with no parent, or none at all, from throwing
			// here.
			CSharpGraph owner = declarator == null || declarator._father == null ? null : declarator._father._father;
			if (owner is VariableDeclStmt) return ((VariableDeclStmt)owner).Type;
			if (owner is FieldDecl) return ((FieldDecl)owner).Type;
			if (owner is ConstantDecl) return ((ConstantDecl)owner).Type;
			if (owner is ConstantDeclStmt) return ((ConstantDeclStmt)owner).Type;
			if (owner is EventDecl) return ((EventDecl)owner).Type;
			return null;
		}
	}

	/// <summary>A name not (yet) known to denote a local, field, type or member.</summary>
	[Serializable]
	public class UnknownReference : Reference
	{
		private string p_variableName;

		public override GraphTypes GraphType { get { return GraphTypes.UnknownReference; } }
		[CodeElement]
		public string VariableName { get { return p_variableName; } set { p_variableName = value; } }
		/// <summary>The reference's definition (always a Definition here; set by AddSymbol).</summary>
		public new Definition Definition
		{
			// The cast throws InvalidCastException when base.Definition holds some other
			// IDefinition; null passes through as null.
			get { return (Definition)base.Definition; }
			set { base.Definition = value; }
		}
		/// <summary>
		/// Null when the name resolved to a parameter or to anything but a Declarator;
		/// DeclaratorType still returns a parameter's type.
		/// </summary>
		public Declarator Declarator { get { return ResolvedDeclaration.Of(this) as Declarator; } }
		public TypeRef DeclaratorType { get { return ResolvedDeclaration.TypeOf(this); } }
		public override string Text { get { return "UnknownReference - " + p_variableName; } }
		/// <summary>An unresolved name is known by the name as written.</summary>
		public override string FullName { get { return p_variableName; } }
	}

	/// <summary>Target.MemberName.</summary>
	[Serializable]
	public class MemberAccess : Reference
	{
		private Expression p_target;
		private string p_memberName;

		public override GraphTypes GraphType { get { return GraphTypes.MemberAccess; } }
		[CodeElement]
		public Expression Target { get { return p_target; } set { p_target = value; } }
		[CodeElement]
		public string MemberName { get { return p_memberName; } set { p_memberName = value; } }
		/// <summary>The reference's definition (always a Definition here; set by AddSymbol).</summary>
		public new Definition Definition
		{
			get { return (Definition)base.Definition; }
			set { base.Definition = value; }
		}
		/// <summary>
		/// Same resolution as UnknownReference: the declarator and declared type of whatever this
		/// member access resolved to.
		/// </summary>
		public Declarator Declarator { get { return ResolvedDeclaration.Of(this) as Declarator; } }
		public TypeRef DeclaratorType { get { return ResolvedDeclaration.TypeOf(this); } }
		public override string Text { get { return "MemberAccess - " + p_memberName; } }
	}

	[Serializable]
	public class AssignExpr : Expression
	{
		private Expression p_left;
		private Expression p_right;
		private AssignOperator p_operator;

		public override GraphTypes GraphType { get { return GraphTypes.AssignExpr; } }
		[CodeElement]
		public Expression Left { get { return p_left; } set { p_left = value; } }
		[CodeElement]
		public AssignOperator Operator { get { return p_operator; } set { p_operator = value; } }
		[CodeElement]
		public Expression Right { get { return p_right; } set { p_right = value; } }

		/// <summary>The assignment operator an operator token names; Empty for any other text.</summary>
		public static AssignOperator OperatorFromString(string txt)
		{
			// Exact, case-sensitive match on the whole token. "~=" maps to BitwiseXorAssign as
			// "^=" does, and null or any other text, such as "**=", falls to default and gives
			// Empty.
			switch (txt)
			{
				case "=": return AssignOperator.Assign;
				case "+=": return AssignOperator.AddAssign;
				case "-=": return AssignOperator.SubtractAssign;
				case "*=": return AssignOperator.MultiplyAssign;
				case "/=": return AssignOperator.DivideAssign;
				case "%=": return AssignOperator.ModulusAssign;
				case "<<=": return AssignOperator.ShiftLeftAssign;
				case ">>=": return AssignOperator.ShiftRightAssign;
				case "&=": return AssignOperator.BitwiseAndAssign;
				case "|=": return AssignOperator.BitwiseOrAssign;
				case "^=":
				case "~=": return AssignOperator.BitwiseXorAssign;
				default: return AssignOperator.Empty;
			}
		}
	}

	[Serializable]
	public class UnaryExpr : Expression
	{
		private UnaryOperator p_operator;
		private Expression p_right;

		public override GraphTypes GraphType { get { return GraphTypes.UnaryExpr; } }
		[CodeElement]
		public UnaryOperator Operator { get { return p_operator; } set { p_operator = value; } }
		[CodeElement]
		public Expression Right { get { return p_right; } set { p_right = value; } }

		/// <summary>The prefix operator an operator token names; Empty for any other text.</summary>
		public static UnaryOperator OperatorFromString(string txt)
		{
			// Works from the token alone, so "*" always gives Indirection and "&" gives AddressOf.
			// "not" maps to BooleanNot like "!", and null or unknown text gives Empty.
			switch (txt)
			{
				case "+": return UnaryOperator.Plus;
				case "-": return UnaryOperator.Negate;
				case "!":
				case "not": return UnaryOperator.BooleanNot;
				case "~": return UnaryOperator.BitwiseNot;
				case "++": return UnaryOperator.PreIncrement;
				case "--": return UnaryOperator.PreDecrement;
				case "*": return UnaryOperator.Indirection;
				case "&": return UnaryOperator.AddressOf;
				default: return UnaryOperator.Empty;
			}
		}
	}

	[Serializable]
	public class ObjectCreateExpr : Expression
	{
		private TypeRef p_createType;
		/// <summary>
		/// Parameters is created with the node and has no setter, so it is never null and is filled
		/// in place; AnonymousBody stays null unless set.
		/// </summary>
		private ParamCollection p_parameters = new ParamCollection();
		private Definition p_constructorDefinition;
		private MemberDeclCollection p_anonymousBody;

		public override GraphTypes GraphType { get { return GraphTypes.ObjectCreateExpr; } }
		[CodeElement]
		public TypeRef CreateType { get { return p_createType; } set { p_createType = value; } }
		[CodeCollection]
		public ParamCollection Parameters { get { return p_parameters; } }
		/// <summary>
		/// Plain property without a CodeElement mark; null until set.
		/// </summary>
		public Definition ConstructorDefinition { get { return p_constructorDefinition; } set { p_constructorDefinition = value; } }
		[CodeCollection]
		public MemberDeclCollection AnonymousBody { get { return p_anonymousBody; } set { p_anonymousBody = value; } }
	}

	[Serializable]
	public class ArrayCreateExpr : Expression
	{
		private TypeRef p_createType;
		/// <summary>
		/// Sizes and RankSpecifiers start empty; DimensionCount is stored on its own and not
		/// computed from either, so it is 0 until set.
		/// </summary>
		private ExpressionCollection p_sizes = new ExpressionCollection();
		private RankSpecifierCollection p_rankSpecifiers = new RankSpecifierCollection();
		private int p_dimensionCount;
		private ArrayInitializer p_initializer;
		private IDefinition p_resultType;

		public override GraphTypes GraphType { get { return GraphTypes.ArrayCreateExpr; } }
		[CodeElement]
		public TypeRef CreateType { get { return p_createType; } set { p_createType = value; } }
		[CodeCollection]
		public ExpressionCollection Sizes { get { return p_sizes; } }
		[CodeCollection]
		public RankSpecifierCollection RankSpecifiers { get { return p_rankSpecifiers; } }
		public int DimensionCount { get { return p_dimensionCount; } set { p_dimensionCount = value; } }
		[CodeElement]
		public ArrayInitializer Initializer { get { return p_initializer; } set { p_initializer = value; } }
		/// <summary>
		/// Declared here as well because ArrayCreateExpr derives from Expression, not
		/// PrimitiveExpr.
		/// </summary>
		public IDefinition ResultType { get { return p_resultType; } set { p_resultType = value; } }
	}

	[Serializable]
	public class ArrayInitializer : Expression
	{
		/// <summary>
		/// Created with the node and exposed without a setter; values are added to it in place.
		/// </summary>
		private ExpressionCollection p_initialValues = new ExpressionCollection();

		public override GraphTypes GraphType { get { return GraphTypes.ArrayInitializer; } }
		[CodeCollection]
		public ExpressionCollection InitialValues { get { return p_initialValues; } }
	}

	/// <summary>An argument of a call or attribute.</summary>
	[Serializable]
	public class Param : Expression
	{
		private Expression p_value;
		/// <summary>
		/// Direction defaults to In, the zero value, unless set to Out or Ref.
		/// </summary>
		private ParamDirection p_direction;

		public override GraphTypes GraphType { get { return GraphTypes.Param; } }
		[CodeElement]
		public Expression Value { get { return p_value; } set { p_value = value; } }
		[CodeElement]
		public ParamDirection Direction { get { return p_direction; } set { p_direction = value; } }
	}
}
