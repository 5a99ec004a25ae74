/*
 * Defines the value sets the Dom nodes store: the GraphTypes tag each node reports, the Modifiers
 * flags of a member, and the operator, direction, iteration, target and language kinds. Several
 * static classes repeat Modifiers or Operator values under other names. Each of those constants
 * equals an existing enum value, so a test through either name reads the same bits. Modifiers is
 * the only flags enum here, so it alone holds several values at once; the other enums hold one.
 */
using System;

namespace Belvelio.Dom
{
	/// <summary>One value per node class; returned by CSharpGraph.GraphType.</summary>
	public enum GraphTypes
	{
		/// <summary>
		/// Values number from zero in declaration order, so inserting a name anywhere shifts the
		/// number of every later one; CaseCollection and FinallyCollection come after
		/// TypeDeclCollection, outside alphabetical order.
		/// </summary>
		AccessorDecl, ArgumentRef, ArrayCreateExpr, ArrayElementRef, ArrayInitializer, AssignExpr, BaseRef, BinaryExpr,
		BooleanLiteral, BreakStmt, BuiltInType, Case, CastExpr, Catch, CatchCollection, CharLiteral, CheckedStmt, ClassDecl,
		CommentStmt, CommentStmtCollection, CompileUnit, CompileUnitCollection, ConstantDecl, ConstantDeclStmt,
		ConstructorDecl, ContinueStmt, CustomAttribute, CustomAttributeCollection, Declarator, DeclaratorCollection,
		DelegateDecl, DelegateInvokeExpr, DestructorDecl, EnumDecl, EnumMemberDecl, EventDecl, EventRef, ExprStmt,
		ExpressionCollection, FieldDecl, FieldRef, Finally, ForEachStmt, GotoStmt, IfStmt, Import, ImportCollection,
		IndexerDecl, IndexerRef, IntegerLiteral, InterfaceDecl, IterationStmt, LabeledStmt, LocalRef, LockStmt,
		MemberAccess, MemberDeclCollection, MethodDecl, MethodInvokeExpr, MethodRef, NamespaceDecl,
		NamespaceDeclCollection, NullLiteral, ObjectCreateExpr, OperatorDecl, Param, ParamCollection, ParamDecl,
		ParamDeclCollection, PostfixExpr, PropertyDecl, PropertyRef, PropertySetValueRef, RankSpecifier,
		RankSpecifierCollection, RealLiteral, ReturnStmt, StatementCollection, StringLiteral, StructDecl, SubExpr,
		SwitchStmt, TernaryExpr, ThisRef, ThrowStmt, TryCatchFinallyStmt, TypeDeclCollection, CaseCollection, FinallyCollection, TypeOfExpr, TypeRef,
		TypeRefCollection, UnaryExpr, UncheckedStmt, UnknownReference, UsingStmt, VariableDeclStmt
	}

	/// <summary>Modifiers of a member (MemberDecl.Attributes), combined as flags.</summary>
	[Flags]
	public enum Modifiers
	{
		/// <summary>
		/// Each value besides Empty is a distinct power of two, so modifiers combine with | and are
		/// tested with &amp;: Public | Static is 0x11, and (0x11 &amp; Static) != 0 is true.
		/// </summary>
		Empty = 0,
		Public = 0x1,
		Protected = 0x2,
		Internal = 0x4,
		Private = 0x8,
		Static = 0x10,
		Abstract = 0x20,
		Virtual = 0x40,
		Override = 0x80,
		Sealed = 0x100,
		New = 0x200,
		Readonly = 0x400,
		Extern = 0x800,
		Volatile = 0x1000,
		Unsafe = 0x2000,
		Explicit = 0x4000,
		Transient = 0x8000,
		Global = 0x10000,
		WebService = 0x20000,
		TestMethod = 0x40000
	}

	/// <summary>
	/// The member modifiers under the names the resolve passes test MemberDecl.Attributes by: each is
	/// its Modifiers value (Final is Sealed, Const is Readonly, Default is no modifier).
	/// </summary>
	public static class MemberAttributes
	{
		/// <summary>
		/// Default is zero, so (attributes &amp; Default) is always zero; a member with no
		/// modifiers is found by comparing attributes == Default, not by a bit test.
		/// </summary>
		public const Modifiers Default = Modifiers.Empty;
		public const Modifiers Public = Modifiers.Public;
		public const Modifiers Protected = Modifiers.Protected;
		public const Modifiers Internal = Modifiers.Internal;
		public const Modifiers Private = Modifiers.Private;
		public const Modifiers Static = Modifiers.Static;
		public const Modifiers Abstract = Modifiers.Abstract;
		public const Modifiers Virtual = Modifiers.Virtual;
		public const Modifiers Override = Modifiers.Override;
		public const Modifiers Final = Modifiers.Sealed;
		public const Modifiers New = Modifiers.New;
		public const Modifiers Const = Modifiers.Readonly;
	}

	/// <summary>
	/// The four access bits alone; since they are the same bits as in Modifiers, a member whose
	/// Attributes are Public | Static still matches Public here.
	/// </summary>
	public static class MemberDeclAttribute
	{
		public const Modifiers Public = Modifiers.Public;
		public const Modifiers Protected = Modifiers.Protected;
		public const Modifiers Internal = Modifiers.Internal;
		public const Modifiers Private = Modifiers.Private;
	}

	/// <summary>
	/// PropertyBackingField is 0x80000, the power of two after TestMethod, which no Modifiers name
	/// uses, so it can be combined with and tested apart from every named flag.
	/// </summary>
	public static class PropertyDeclAttribute
	{
		public const Modifiers Static = Modifiers.Static;
		/// <summary>Marks the field a language synthesises to back a property.</summary>
		public const Modifiers PropertyBackingField = (Modifiers)0x80000;
	}

	public static class FieldDeclAttribute
	{
		public const Modifiers Static = Modifiers.Static;
	}

	public static class ConstantDeclAttribute
	{
		public const Modifiers Static = Modifiers.Static;
	}

	/// <summary>
	/// Empty is zero, so a TypeModifiers field never set reads as Empty rather than Class.
	/// </summary>
	public enum TypeModifiers { Empty, Class, Struct, Interface, Enum, Delegate }

	public enum TypeKind { Class, Struct, Enum }

	public enum AccessorModifiers { Get, Set, Add, Remove }

	public enum AttributeTarget
	{
		Empty, Assembly, Module, Class, Struct, Interface, Enum, Delegate, Type, Method, Return, Parameter, Field,
		Property, PropertyGetAccessor, PropertySetAccessor, PropertyIndexer, Event, EventAdd, EventRemove, EventField,
		EventProperty
	}

	/// <summary>
	/// In is zero, so a Param whose Direction was never set counts as In.
	/// </summary>
	public enum ParamDirection { In, Out, Ref }

	/// <summary>
	/// While is zero, so an IterationStmt whose IterationType was never set reads as While.
	/// </summary>
	public enum IterationType { While, Do, For, ForEach }

	public enum BinaryOperator
	{
		Empty, Add, Subtract, Multiply, Divide, Modulus, ShiftLeft, ShiftRight, BitwiseAnd, BitwiseOr, BitwiseXor,
		BooleanAnd, BooleanOr, IdentityEquality, IdentityInequality, LessThan, LessThanOrEqual, GreaterThan,
		GreaterThanOrEqual, Is, As
	}

	/// <summary>
	/// Only prefix forms; postfix ++ and -- use PostfixOperator. Empty is what
	/// UnaryExpr.OperatorFromString returns for unrecognised text.
	/// </summary>
	public enum UnaryOperator { Empty, Plus, Negate, BooleanNot, BitwiseNot, PreIncrement, PreDecrement, Indirection, AddressOf }

	/// <summary>
	/// Empty is what AssignExpr.OperatorFromString returns for unrecognised text.
	/// </summary>
	public enum AssignOperator { Empty, Assign, AddAssign, SubtractAssign, MultiplyAssign, DivideAssign, ModulusAssign, ShiftLeftAssign, ShiftRightAssign, BitwiseAndAssign, BitwiseOrAssign, BitwiseXorAssign }

	public enum PostfixOperator { Increment, Decrement }

	public enum ProjectType { CSharp, Java, CPP, JavaScript, Apex, VbNet, VbScript, ASP, VB6, PHP, Ruby, Perl, ObjC, PLSQL }

	/// <summary>
	/// The operator an OperatorDecl overloads; Undef (also named NotAnOperator, OpEnum.Unknown and
	/// OverLoad.InvalidOperator by the walkers) when the text names none.
	/// </summary>
	public enum Operator
	{
		/// <summary>
		/// NotAnOperator is declared equal to Undef, so both are zero, compare equal, and are what
		/// an unset Operator field holds.
		/// </summary>
		Undef, NotAnOperator = Undef, Plus, Minus, Multiply, Divide, Modulus, BitwiseAnd, BitwiseOr, BitwiseXor, BooleanNot,
		BitwiseNot, Increment, Decrement, True, False, ShiftLeft, ShiftRight, Equality, Inequality, LessThan,
		LessThanOrEqual, GreaterThan, GreaterThanOrEqual, Implicit, Explicit, External
	}

	/// <summary>The C++ walker's name for "no operator".</summary>
	public static class OpEnum
	{
		public const Operator Unknown = Operator.Undef;
	}

	/// <summary>The PHP walker's name for "no operator".</summary>
	public static class OverLoad
	{
		public const Operator InvalidOperator = Operator.Undef;
	}
}
