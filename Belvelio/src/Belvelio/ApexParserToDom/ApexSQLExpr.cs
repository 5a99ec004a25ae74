/*
 * Rewrites an embedded query node into a method call. The query text becomes a string literal, and
 * each bound ':' expression is parsed and chained onto it with Add operators. The whole sum is
 * passed as the single argument of a select member on a synthetic Cx_VirtualDal reference. The
 * virtual class is registered as a definition in the chosen scope and select as a symbol. The
 * resulting MethodInvokeExpr is returned instead of the SubExpr created by the one-argument
 * GetGraph.
 */
using System;
using System.Text;
using GARVILIO.CSharp.SymbolTable;
using Belvelio.Parser.Apex;

namespace Belvelio.ApexParserToDom
{
	public class ApexSQLExpr : Belvelio.ApexParserToDom.ApexExpression,Belvelio.ParserToDom.ISubExpr
	{
		public ApexSQLExpr(antlr.BaseAST tok)
			: base(tok)
		{

		}

		public override Dom.IGraph GetGraph(Dom.CSharpGraph father)
		{
			Dom.SubExpr graph = new Belvelio.Dom.SubExpr();
			return GetGraph(graph, father);
		}

		public Belvelio.Dom.Expression GetGraph(Belvelio.Dom.SubExpr graph, Belvelio.Dom.CSharpGraph father)
		{
			base.GetGraph(graph, father);

			ApexAST t = getFirstChild();

			StringBuilder b = new StringBuilder();

			Belvelio.Dom.Expression bindVar = null;

			int count = 1;
            
            //concatenate the text of all the tokens to a string builder and collect the :variables
			for(; t != null; t = t.getNextSibling())
			{				
				// Every child's text is appended with a trailing space. For example, children
				// SELECT, Id, FROM produce "SELECT Id FROM ".
				b.Append(t.getText() + " ");

				// Only a ':' token with a child marks a bound expression. A bare ':' contributes
				// just its text.
				if (t.getText().Equals(":") && t.getFirstChild() != null)
				{
					ApexAST getFirstLevelApex = t.getFirstChild();

					ApexAST toParse = getFirstLevelApex;


                    if (getFirstLevelApex != null)
					{
                        
						// For a binding that starts with this or super, that token is skipped. If
						// its next sibling is a '.' node, that node's first child is parsed
						// instead; otherwise the sibling itself is parsed.
						if(getFirstLevelApex.getText().Equals("this") || getFirstLevelApex.getText().Equals("super"))
						{
							toParse = getFirstLevelApex.getNextSibling();
                                                        
							// May be a SQLExpr or MemberAccessExpr
                            if (toParse != null && toParse.getText().Equals("."))
								toParse = toParse.getFirstChild();
						}
					}

					// The bound expression is parsed with the outer father rather than the
					// SubExpr, then reparented to the new concatenation.
					Belvelio.Dom.Expression currentExpress = ApexExpression.Parse((ApexExpression)toParse, father);
					Belvelio.Dom.BinaryExpr concat = new Belvelio.Dom.BinaryExpr();
					concat.Operator = Belvelio.Dom.BinaryOperator.Add;
					concat.Left = currentExpress;
					currentExpress._father = concat;

					// Each new binding goes on the left, with the earlier chain on the right.
					// Bindings a then b therefore give b + (a + nothing), newest first.
					concat.Right = bindVar;
					if(bindVar != null)
						bindVar._father = concat;
					bindVar = concat;

					// Appends the text of the bound expression's first token after the ":".
					b.Append(getFirstLevelApex.getText() + " ");
					count++;

				}
			}

			Belvelio.Dom.StringLiteral literal = new Belvelio.Dom.StringLiteral();
			literal.Value = b.ToString();
			literal.LinePragma = this.LinePragma;
            // The literal takes this node's position, but its Length is overwritten with the built
            // text's length, trailing spaces included.
            literal.LinePragma.Length = b.ToString().Length;

			// Defaults to the current scope. Inside a MethodDecl named Apex_Method, that method's
			// own scope is used instead.
			Scope userScope = ApexAST.CurrentScope;

			if(father is Belvelio.Dom.MethodDecl && ((Belvelio.Dom.MethodDecl)father).Name == "Apex_Method" )
				userScope = ((Belvelio.Dom.MethodDecl)father).Scope;                        


			Belvelio.Dom.UnknownReference virtualClass = new Belvelio.Dom.UnknownReference();
			virtualClass.VariableName = "Cx_VirtualDal";
			// The synthetic class gets its own Definition, with the chosen scope, its own name and
			// itself as SourceGraph, before AddDefinition registers it.
			virtualClass.Definition = new GARVILIO.CSharp.SymbolTable.Definition();
			virtualClass.Definition.Scope = userScope;
		
			virtualClass.Definition.Name = virtualClass.VariableName;
			((GARVILIO.CSharp.SymbolTable.Definition)virtualClass.Definition).SourceGraph = virtualClass;
			AddDefinition(virtualClass, virtualClass.VariableName, null);


			Belvelio.Dom.MemberAccess dalFunction = new Belvelio.Dom.MemberAccess();
			dalFunction.MemberName = "select";
			AddSymbol(dalFunction, dalFunction.MemberName);
			
			dalFunction.Target = virtualClass;
			virtualClass._father = dalFunction;

			Belvelio.Dom.MethodRef method = new Belvelio.Dom.MethodRef();
			
			method.Target = dalFunction;
			dalFunction._father = method;

			Belvelio.Dom.MethodInvokeExpr invoke = new Belvelio.Dom.MethodInvokeExpr();
			method._father = invoke;

			invoke.Target = method;
			
			// The query literal is the left operand and the bind chain the right. With no
			// bindings, Right stays null and only the literal carries data.
			Belvelio.Dom.BinaryExpr concatParam = new Belvelio.Dom.BinaryExpr();

			concatParam.Left = literal;
			literal._father = concatParam;
			
			concatParam.Right = bindVar;
			if(bindVar != null)
				bindVar._father = concatParam;
			concatParam._father = father;
			
			
			Belvelio.Dom.Param para = new Belvelio.Dom.Param();
			para.Value = concatParam;
			invoke.Parameters.Add(para);
			para._father = invoke;
			invoke._father = father;


			invoke.LinePragma = LinePragma;
			para.LinePragma = LinePragma;

			// The caller gets the invocation, whose father is the given father, not the SubExpr
			// passed in.
			return invoke;
		}
	}
}
