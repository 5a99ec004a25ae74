/*
 * Declares the statement nodes of the Dom graph, together with switch sections, catch and finally
 * clauses and source comments. Each statement class reports its own GraphTypes value and holds its
 * parts in properties marked CodeElement for a single child or CodeCollection for a list. Every
 * collection is created with its owner and exposed without a setter, so it is never null and is
 * filled in place. Single children and names stay null until set. Catch alone also implements
 * IDeclaration and carries a Definition for the caught exception's local name.
 */
using System;
using GARVILIO.CSharp.SymbolTable;

namespace Belvelio.Dom
{
	[Serializable]
	public abstract class Statement : CSharpGraph
	{
	}

	[Serializable]
	public class ExprStmt : Statement
	{
		/// <summary>
		/// Wraps an expression evaluated as a statement, such as a call or an assignment.
		/// </summary>
		private Expression p_expression;

		public override GraphTypes GraphType { get { return GraphTypes.ExprStmt; } }
		[CodeElement]
		public Expression Expression { get { return p_expression; } set { p_expression = value; } }
	}

	[Serializable]
	public class VariableDeclStmt : Statement
	{
		/// <summary>
		/// ResolvedDeclaration.TypeOf reads Type from this node when it is a Declarator's
		/// grandparent, so this is the type that a reference to the local reports as
		/// DeclaratorType.
		/// </summary>
		private TypeRef p_type;
		/// <summary>
		/// All declarators in Delcarators share the single Type above.
		/// </summary>
		private DeclaratorCollection p_declarators = new DeclaratorCollection();
		/// <summary>
		/// Modifiers flags for the declaration; Empty (zero) unless set.
		/// </summary>
		private Modifiers p_attributes;

		public override GraphTypes GraphType { get { return GraphTypes.VariableDeclStmt; } }
		[CodeElement]
		public TypeRef Type { get { return p_type; } set { p_type = value; } }
		[CodeCollection]
		public DeclaratorCollection Delcarators { get { return p_declarators; } }
		public Modifiers Attributes { get { return p_attributes; } set { p_attributes = value; } }
	}

	[Serializable]
	public class ConstantDeclStmt : Statement
	{
		/// <summary>
		/// Same shape as VariableDeclStmt, and TypeOf reads this Type too when the node is a
		/// Declarator's grandparent.
		/// </summary>
		private TypeRef p_type;
		private DeclaratorCollection p_declarators = new DeclaratorCollection();
		private Modifiers p_attributes;

		public override GraphTypes GraphType { get { return GraphTypes.ConstantDeclStmt; } }
		[CodeElement]
		public TypeRef Type { get { return p_type; } set { p_type = value; } }
		[CodeCollection]
		public DeclaratorCollection Delcarators { get { return p_declarators; } }
		public Modifiers Attributes { get { return p_attributes; } set { p_attributes = value; } }
	}

	[Serializable]
	public class IfStmt : Statement
	{
		private Expression p_condition;
		/// <summary>
		/// Both branches are created with the node, so an if with no else has an empty
		/// FalseStatements rather than null and can be iterated without a check.
		/// </summary>
		private StatementCollection p_trueStatements = new StatementCollection();
		private StatementCollection p_falseStatements = new StatementCollection();

		public override GraphTypes GraphType { get { return GraphTypes.IfStmt; } }
		[CodeElement]
		public Expression Condition { get { return p_condition; } set { p_condition = value; } }
		[CodeCollection]
		public StatementCollection TrueStatements { get { return p_trueStatements; } }
		[CodeCollection]
		public StatementCollection FalseStatements { get { return p_falseStatements; } }
	}

	[Serializable]
	public class SwitchStmt : Statement
	{
		private Expression p_condition;
		/// <summary>
		/// Cases starts empty and is filled in place.
		/// </summary>
		private CaseCollection p_cases = new CaseCollection();

		public override GraphTypes GraphType { get { return GraphTypes.SwitchStmt; } }
		[CodeElement]
		public Expression Condition { get { return p_condition; } set { p_condition = value; } }
		[CodeCollection]
		public CaseCollection Cases { get { return p_cases; } }
	}

	/// <summary>A switch section: its label (none when IsDefault) and statements.</summary>
	[Serializable]
	public class Case : CSharpGraph
	{
		private Expression p_condition;
		/// <summary>
		/// IsDefault is false until set, so a Case counts as labelled unless marked.
		/// </summary>
		private bool p_isDefault;
		private StatementCollection p_statements = new StatementCollection();

		public override GraphTypes GraphType { get { return GraphTypes.Case; } }
		[CodeElement]
		public Expression Condition { get { return p_condition; } set { p_condition = value; } }
		public bool IsDefault { get { return p_isDefault; } set { p_isDefault = value; } }
		[CodeCollection]
		public StatementCollection Statements { get { return p_statements; } }
	}

	[Serializable]
	public class IterationStmt : Statement
	{
		/// <summary>
		/// One node type covers the loop kinds of IterationType; an unset kind reads as While. Init
		/// and Increment are statement lists, not single expressions, and start empty like the
		/// body.
		/// </summary>
		private IterationType p_iterationType;
		private Expression p_test;
		private StatementCollection p_init = new StatementCollection();
		private StatementCollection p_increment = new StatementCollection();
		private StatementCollection p_statements = new StatementCollection();

		public override GraphTypes GraphType { get { return GraphTypes.IterationStmt; } }
		public IterationType IterationType { get { return p_iterationType; } set { p_iterationType = value; } }
		[CodeElement]
		public Expression Test { get { return p_test; } set { p_test = value; } }
		[CodeCollection]
		public StatementCollection Init { get { return p_init; } }
		[CodeCollection]
		public StatementCollection Increment { get { return p_increment; } }
		[CodeCollection]
		public StatementCollection Statements { get { return p_statements; } }
	}

	[Serializable]
	public class ForEachStmt : Statement
	{
		/// <summary>
		/// The loop variable can be given as Type and Name, or as a VariableDeclarator statement;
		/// each is a separate field and null until set.
		/// </summary>
		private TypeRef p_type;
		private string p_name;
		private VariableDeclStmt p_variableDeclarator;
		private Expression p_collection;
		private StatementCollection p_statements = new StatementCollection();

		public override GraphTypes GraphType { get { return GraphTypes.ForEachStmt; } }
		[CodeElement]
		public TypeRef Type { get { return p_type; } set { p_type = value; } }
		[CodeElement]
		public string Name { get { return p_name; } set { p_name = value; } }
		[CodeElement]
		public VariableDeclStmt VariableDeclarator { get { return p_variableDeclarator; } set { p_variableDeclarator = value; } }
		[CodeElement]
		public Expression Collection { get { return p_collection; } set { p_collection = value; } }
		[CodeCollection]
		public StatementCollection Statements { get { return p_statements; } }
	}

	[Serializable]
	public class ReturnStmt : Statement
	{
		private Expression p_expression;

		public override GraphTypes GraphType { get { return GraphTypes.ReturnStmt; } }
		[CodeElement]
		public Expression Expression { get { return p_expression; } set { p_expression = value; } }
	}

	[Serializable]
	public class BreakStmt : Statement
	{
		public override GraphTypes GraphType { get { return GraphTypes.BreakStmt; } }
	}

	[Serializable]
	public class ContinueStmt : Statement
	{
		public override GraphTypes GraphType { get { return GraphTypes.ContinueStmt; } }
	}

	[Serializable]
	public class GotoStmt : Statement
	{
		private string p_label;
		/// <summary>
		/// Label holds a target name as text and CaseLabel a target expression; both are null until
		/// set.
		/// </summary>
		private Expression p_caseLabel;

		public override GraphTypes GraphType { get { return GraphTypes.GotoStmt; } }
		[CodeElement]
		public string Label { get { return p_label; } set { p_label = value; } }
		[CodeElement]
		public Expression CaseLabel { get { return p_caseLabel; } set { p_caseLabel = value; } }
	}

	[Serializable]
	public class ThrowStmt : Statement
	{
		private Expression p_toThrow;

		public override GraphTypes GraphType { get { return GraphTypes.ThrowStmt; } }
		[CodeElement]
		public Expression ToThrow { get { return p_toThrow; } set { p_toThrow = value; } }
	}

	[Serializable]
	public class TryCatchFinallyStmt : Statement
	{
		/// <summary>
		/// Try and Finally hold the protected and finally blocks as plain statement lists, while
		/// Finallies holds Finally nodes with their own statement lists. All start empty and are
		/// independent of each other.
		/// </summary>
		private StatementCollection p_try = new StatementCollection();
		private CatchCollection p_catchClauses = new CatchCollection();
		private StatementCollection p_finally = new StatementCollection();
		private FinallyCollection p_finallies = new FinallyCollection();

		public override GraphTypes GraphType { get { return GraphTypes.TryCatchFinallyStmt; } }
		[CodeCollection]
		public StatementCollection Try { get { return p_try; } }
		/// <summary>
		/// Catches below returns this same collection object, so a clause added through either name
		/// is seen through both.
		/// </summary>
		[CodeCollection]
		public CatchCollection CatchClauses { get { return p_catchClauses; } }
		/// <summary>The catch clauses under the name the JavaScript walker uses.</summary>
		public CatchCollection Catches { get { return p_catchClauses; } }
		[CodeCollection]
		public StatementCollection Finally { get { return p_finally; } }
		[CodeCollection]
		public FinallyCollection Finallies { get { return p_finallies; } }
	}

	[Serializable]
	public class Catch : CSharpGraph, IDeclaration
	{
		/// <summary>
		/// Starts as a fresh Definition rather than null, so Definition is non-null unless set to
		/// null.
		/// </summary>
		private IDefinition p_definition = new Definition();
		private TypeRef p_catchExceptionType;
		/// <summary>
		/// LocalName is the caught exception's variable name and CatchExceptionType its type; both
		/// are null until set.
		/// </summary>
		private string p_localName;
		private StatementCollection p_statements = new StatementCollection();

		public override GraphTypes GraphType { get { return GraphTypes.Catch; } }
		/// <summary>Definition of the caught exception's local name.</summary>
		public IDefinition Definition { get { return p_definition; } set { p_definition = value; } }
		[CodeElement]
		public TypeRef CatchExceptionType { get { return p_catchExceptionType; } set { p_catchExceptionType = value; } }
		[CodeElement]
		public string LocalName { get { return p_localName; } set { p_localName = value; } }
		[CodeCollection]
		public StatementCollection Statements { get { return p_statements; } }
	}

	[Serializable]
	public class Finally : CSharpGraph
	{
		/// <summary>
		/// Holds a finally block's statements as a node, the form kept in
		/// TryCatchFinallyStmt.Finallies.
		/// </summary>
		private StatementCollection p_statements = new StatementCollection();

		public override GraphTypes GraphType { get { return GraphTypes.Finally; } }
		[CodeCollection]
		public StatementCollection Statements { get { return p_statements; } }
	}

	[Serializable]
	public class LabeledStmt : Statement
	{
		private string p_label;
		/// <summary>
		/// The single statement the label marks.
		/// </summary>
		private Statement p_statement;

		public override GraphTypes GraphType { get { return GraphTypes.LabeledStmt; } }
		[CodeElement]
		public string Label { get { return p_label; } set { p_label = value; } }
		[CodeElement]
		public Statement Statement { get { return p_statement; } set { p_statement = value; } }
	}

	[Serializable]
	public class LockStmt : Statement
	{
		/// <summary>
		/// Target is the expression locked on; the body is in Statements.
		/// </summary>
		private Expression p_target;
		private StatementCollection p_statements = new StatementCollection();

		public override GraphTypes GraphType { get { return GraphTypes.LockStmt; } }
		[CodeElement]
		public Expression Target { get { return p_target; } set { p_target = value; } }
		[CodeCollection]
		public StatementCollection Statements { get { return p_statements; } }
	}

	[Serializable]
	public class UsingStmt : Statement
	{
		/// <summary>
		/// The resource is held either as an expression in Target or as a declaration in
		/// Declaration; the two are separate and each is null until set.
		/// </summary>
		private Expression p_target;
		private VariableDeclStmt p_declaration;
		private StatementCollection p_statements = new StatementCollection();

		public override GraphTypes GraphType { get { return GraphTypes.UsingStmt; } }
		[CodeElement]
		public Expression Target { get { return p_target; } set { p_target = value; } }
		[CodeElement]
		public VariableDeclStmt Declaration { get { return p_declaration; } set { p_declaration = value; } }
		[CodeCollection]
		public StatementCollection Statements { get { return p_statements; } }
	}

	[Serializable]
	public class CheckedStmt : Statement
	{
		/// <summary>
		/// Only a statement list; the checked context itself is carried by the node type.
		/// </summary>
		private StatementCollection p_statements = new StatementCollection();

		public override GraphTypes GraphType { get { return GraphTypes.CheckedStmt; } }
		[CodeCollection]
		public StatementCollection Statements { get { return p_statements; } }
	}

	[Serializable]
	public class UncheckedStmt : Statement
	{
		/// <summary>
		/// As CheckedStmt, with the unchecked context carried by the node type.
		/// </summary>
		private StatementCollection p_statements = new StatementCollection();

		public override GraphTypes GraphType { get { return GraphTypes.UncheckedStmt; } }
		[CodeCollection]
		public StatementCollection Statements { get { return p_statements; } }
	}

	/// <summary>The text of a source comment.</summary>
	[Serializable]
	public class Comment
	{
		/// <summary>
		/// Plain data, not a CSharpGraph, so it has no GraphType.
		/// </summary>
		private string p_commentText;

		public string CommentText { get { return p_commentText; } set { p_commentText = value; } }
	}

	[Serializable]
	public class CommentStmt : Statement
	{
		/// <summary>
		/// Comment is created with the node and has no setter, so the text is changed through
		/// Comment.CommentText.
		/// </summary>
		private Comment p_comment = new Comment();

		public override GraphTypes GraphType { get { return GraphTypes.CommentStmt; } }
		public Comment Comment { get { return p_comment; } }
	}
}
