/*
 * Converts Java parse-tree nodes for literals, postfix and follow chains, indexers, calls, member
 * access, array initializers, annotations and argument lists into Belvelio.Dom graph nodes. Most
 * classes pair a GetGraph(father) that creates an empty Dom node with a typed GetGraph overload
 * that fills it, sets its father through the base class and returns it. Classes whose result is a
 * collection throw from the untyped overload and are driven through the typed one, with the caller
 * supplying the collection. Follow expressions are built left to right: ParseFollow turns one
 * sibling into a Dom expression wrapping the previous result, then recurses into the next follow
 * sibling with that expression as the new target.
 */
namespace Belvelio.JavaParserToDom
{
	using System;

	public class JavaCharLiteral : JavaPrimitiveExpr, Belvelio.ParserToDom.ICharLiteral
	{
		public JavaCharLiteral(antlr.BaseAST tok) : base(tok)
		{
		}

		/// <summary>
		/// Creates an empty CharLiteral and defers to the typed overload, which fills in the value
		/// and type.
		/// </summary>
		public override Belvelio.Dom.IGraph GetGraph(Belvelio.Dom.CSharpGraph father)
		{
			Belvelio.Dom.CharLiteral graph = new Belvelio.Dom.CharLiteral();
			return this.GetGraph(graph, father);
		}

		/// <summary>
		/// Maps a two-character backslash escape to its char, e.g. "\n" becomes a newline and "\'"
		/// a single quote. An unknown escape letter returns '\0', and so does any text longer than
		/// two characters.
		/// </summary>
		private char string2Escape(string s)
		{
			char literal = '\0';
			if ((s.Length == 2) && s.ToCharArray()[0].ToString().Equals(@"\"))
			{
				switch (s.ToCharArray()[1].ToString())
				{
				case "a":
					return '\a';

				case @"\":
					return '\\';

				case "b":
					return '\b';

				case "f":
					return '\f';

				case "n":
					return '\n';

				case "r":
					return '\r';

				case "t":
					return '\t';

				case "v":
					return '\v';

				case "0":
					return '\0';

				case "'":
					return '\'';

				case "\"":
					return '"';
				}
				return literal;
			}
			// A single plain character is parsed directly, so "x" gives 'x'.
			if (s.Length == 1)
			{
				return char.Parse(s);
			}
			return literal;
		}

		/// <summary>
		/// Fills a caller-supplied CharLiteral: the base call attaches the father, then the node
		/// text is decoded and the result type is set to the built-in char definition.
		/// </summary>
		public Belvelio.Dom.CharLiteral GetGraph(Belvelio.Dom.CharLiteral graph, Belvelio.Dom.CSharpGraph father)
		{
			base.GetGraph(graph, father);
			graph.Value = this.string2Escape(this.getText());
			graph.ResultType = base.AddBuiltInDefinition("char");
			return graph;
		}
	}

	public class JavaStringLiteral : JavaPrimitiveExpr, Belvelio.ParserToDom.IStringLiteral
	{
		public JavaStringLiteral(antlr.BaseAST tok) : base(tok)
		{
		}

		public override Belvelio.Dom.IGraph GetGraph(Belvelio.Dom.CSharpGraph father)
		{
			Belvelio.Dom.StringLiteral graph = new Belvelio.Dom.StringLiteral();
			return this.GetGraph(graph, father);
		}
		/// <summary>
		/// The node text is stored unchanged as the value, with no escape decoding, and the result
		/// type is the built-in String definition.
		/// </summary>
		public Belvelio.Dom.StringLiteral GetGraph(Belvelio.Dom.StringLiteral graph, Belvelio.Dom.CSharpGraph father)
		{
			base.GetGraph(graph, father);
			graph.Value = this.getText();
			graph.ResultType = base.AddBuiltInDefinition("String");
			return graph;
		}
	}

	public class JavaNullLiteral : JavaPrimitiveExpr, Belvelio.ParserToDom.INullLiteral
	{
		public JavaNullLiteral(antlr.BaseAST tok) : base(tok)
		{
		}

		public override Belvelio.Dom.IGraph GetGraph(Belvelio.Dom.CSharpGraph father)
		{
			Belvelio.Dom.NullLiteral graph = new Belvelio.Dom.NullLiteral();
			return this.GetGraph(graph, father);
		}
		/// <summary>
		/// Value is always null and the result type comes from a built-in definition named "null".
		/// </summary>
		public Belvelio.Dom.NullLiteral GetGraph(Belvelio.Dom.NullLiteral graph, Belvelio.Dom.CSharpGraph father)
		{
			base.GetGraph(graph, father);
			graph.Value = null;
			graph.ResultType = base.AddBuiltInDefinition("null");
			return graph;
		}
	}

	public class JavaPrimaryFollowExpression : JavaExpression, Belvelio.ParserToDom.IPrimaryFollowExpression
	{
		public JavaPrimaryFollowExpression(antlr.BaseAST tok) : base(tok)
		{
		}

		/// <summary>
		/// Dispatches one follow node on its kind, wrapping target in the matching Dom expression,
		/// then recurses along the siblings. For example, with target x, a member access sibling
		/// "y" followed by a POST_INC sibling yields PostfixExpr(MemberAccess(x, y), Increment).
		/// Member access is detected by class; calls and postfix operators are detected by token
		/// type and then cast.
		/// </summary>
		public static Belvelio.Dom.Expression ParseFollow(JavaExpression tok, Belvelio.Dom.Expression target)
		{
			Belvelio.Dom.Expression result = null;
			if (tok is JavaMemberAccessExpr)
			{
				result = ((JavaMemberAccessExpr) tok).ParseMemberAccess(target);
			}
			else
			{
				// A token type matching none of these branches leaves result null, and that null is
				// then handed on as the target of the next follow expression.
				if (tok.Type == JavaTokenTypes.METHOD_CALL)
				{
					result = ((JavaInvokeExpr) tok).ParseInvoke(target);
				}
				else
				{
					if ((tok.Type == JavaTokenTypes.POST_DEC) || (tok.Type == JavaTokenTypes.POST_INC))
					{
						result = ((JavaPostfixExpr) tok).ParsePostfixExpr(target);
					}
				}
			}
			// Recursion stops at the first sibling that is not a follow expression, and that
			// sibling is left unparsed here.
			JavaAST nextSibling = tok.getNextSibling();
			if ((nextSibling != null) && (nextSibling is JavaPrimaryFollowExpression))
			{
				return JavaPrimaryFollowExpression.ParseFollow((JavaPrimaryFollowExpression) nextSibling, result);
			}
			
			return result;
		}
	}

	public class JavaPostfixExpr : JavaPrimaryFollowExpression, Belvelio.ParserToDom.IPostfixExpr
	{
		public JavaPostfixExpr(antlr.BaseAST tok) : base(tok)
		{
		}
		public override Belvelio.Dom.IGraph GetGraph(Belvelio.Dom.CSharpGraph father)
		{
			Belvelio.Dom.PostfixExpr graph = new Belvelio.Dom.PostfixExpr();
			return this.GetGraph(graph, father);
		}
		/// <summary>
		/// Builds a postfix node from this node's own subtree, unlike ParsePostfixExpr, which
		/// receives its operand from a follow chain.
		/// </summary>
		public Belvelio.Dom.PostfixExpr GetGraph(Belvelio.Dom.PostfixExpr graph, Belvelio.Dom.CSharpGraph father)
		{
			JavaAST firstChild = this.getFirstChild();
			// A qualified identifier operand is parsed with the new PostfixExpr as its father; any
			// other expression operand gets the outer father instead.
			if (firstChild is JavaQualIdent)
			{
				graph.Left = JavaPostfixExpr.Parse((JavaExpression) firstChild, graph);
			}
			else
			{
				if (firstChild is JavaExpression)
				{
					graph.Left = JavaPostfixExpr.Parse((JavaExpression) firstChild, father);
				}
			}
			// The operator comes from the token type; any other type leaves Operator at its
			// default.
			if (this._tok.Type == JavaTokenTypes.POST_INC)
			{
				graph.Operator = Belvelio.Dom.PostfixOperator.Increment;
			}
			else
			{
				if (this._tok.Type == JavaTokenTypes.POST_DEC)
				{
					graph.Operator = Belvelio.Dom.PostfixOperator.Decrement;
				}
			}
			graph._father = father;
			return graph;
		}
		/// <summary>
		/// Follow-chain form: targ becomes the operand, and the operator is chosen by the node text
		/// "++" or "--" rather than by token type.
		/// </summary>
		public Belvelio.Dom.PostfixExpr ParsePostfixExpr(Belvelio.Dom.Expression targ)
		{
			Belvelio.Dom.PostfixExpr expr = new Belvelio.Dom.PostfixExpr();
			expr.Left = targ;
			string text = this.getText();
			if (text == "++")
			{
				expr.Operator = Belvelio.Dom.PostfixOperator.Increment;
			}
			else
			{
				if (text == "--")
				{
					expr.Operator = Belvelio.Dom.PostfixOperator.Decrement;
				}
			}
			expr.LinePragma = this.LinePragma;
			return expr;
		}
	}

	public class JavaIndexerExpr : JavaPrimaryFollowExpression, Belvelio.ParserToDom.IIndexerExpr
	{
		public JavaIndexerExpr(antlr.BaseAST tok) : base(tok)
		{
		}
	
		/// <summary>
		/// Walks the children in order: identifier, call, cast, nested index and dot children all
		/// assign Target, so the last such child wins. EXPR children are appended to Indices in
		/// order.
		/// </summary>
		public Belvelio.Dom.IndexerRef ParseIndexerExpr(Belvelio.Dom.Expression targ)
		{
			Belvelio.Dom.IndexerRef expr = null;
			{
				expr = new Belvelio.Dom.IndexerRef();
				for (JavaAST ast = this.getFirstChild(); ast != null; ast = ast.getNextSibling())
				{
					if (ast.Type == JavaTokenTypes.IDENT)
					{
						expr.Target = JavaIndexerExpr.Parse((JavaExpression) ast, expr);
					}
					else if (ast.Type == JavaTokenTypes.METHOD_CALL)
					{
						expr.Target = JavaIndexerExpr.Parse((JavaExpression) ast, expr);
					}
					else if (ast.Type == JavaTokenTypes.TYPECAST)
					{
						expr.Target = JavaIndexerExpr.Parse((JavaExpression) ast, expr);
					}
					else if (ast.Type == JavaTokenTypes.INDEX_OP)
					{
						expr.Target = JavaIndexerExpr.Parse((JavaExpression) ast, expr);
					}
					else
					{
						if (ast.Type == JavaTokenTypes.EXPR)
						{
							// Each index child is wrapped in a new JavaExpression built from its
							// token before parsing.
							expr.Indices.Add(JavaIndexerExpr.Parse(new JavaExpression(ast._tok), expr));
						}
						else if (ast.Type == JavaTokenTypes.DOT)
						{
							expr.Target = JavaIndexerExpr.Parse((JavaExpression) ast, expr);
							// Only a dot target re-parents the indexer to targ; no other branch
							// uses targ.
							expr._father = targ;
						}
					}
				}
			}
			// A Session lookup with a single string-literal index renames the definition. For
			// example, if the literal text is "\"user\"", the name becomes "Session_user" once the
			// quotes are stripped.
			if ((expr.Target is Belvelio.Dom.UnknownReference) && (expr.Indices != null) && (expr.Indices.Count == 1) && (expr.Indices[0] is Belvelio.Dom.StringLiteral))
			{
				Belvelio.Dom.StringLiteral indexLiteral = expr.Indices[0] as Belvelio.Dom.StringLiteral;
				Belvelio.Dom.UnknownReference reference = expr.Target as Belvelio.Dom.UnknownReference;
				if (reference.VariableName == "Session")
				{
					reference.Definition.Name = reference.Definition.Name + @"_" + indexLiteral.Text.Replace("\"", "");
				}
			}
			else if (((expr.Target != null) && (expr.Target is Belvelio.Dom.MemberAccess)) && ((expr.Indices != null) && (expr.Indices.Count == 1) && (expr.Indices[0] is Belvelio.Dom.StringLiteral)))
			{
				Belvelio.Dom.StringLiteral literal2 = expr.Indices[0] as Belvelio.Dom.StringLiteral;
				Belvelio.Dom.MemberAccess access = expr.Target as Belvelio.Dom.MemberAccess;
				if (access.Definition.Name == "Session")
				{
					access.Definition.Name = access.Definition.Name + @"_" + literal2.Text.Replace("\"", "");
				}
			}
			return expr;
		}		

		/// <summary>
		/// Prepends the parsed size, so two calls made with sizes 2 and then 3 leave col as [3, 2].
		/// A first child that is not an expression, or one that parses to null, leaves col
		/// unchanged.
		/// </summary>
		public void ParseIndexerSizes(Belvelio.Dom.ExpressionCollection col)
		{
			JavaAST firstChild = this.getFirstChild();
			if (firstChild is JavaExpression)
			{
				Belvelio.Dom.Expression expr = JavaIndexerExpr.Parse((JavaExpression) firstChild, col);
				if (expr != null)
				{
					col.Insert(0, expr);
				}
			}
		}
	}

	public class JavaInvokeExpr : JavaPrimaryFollowExpression, Belvelio.ParserToDom.IInvokeExpr
	{
		public JavaInvokeExpr(antlr.BaseAST tok) : base(tok)
		{
		}

		/// <summary>
		/// Wraps targ in a MethodRef, which becomes the call's target, and links fathers in both
		/// directions. targ must not be null, because its father is assigned directly.
		/// </summary>
		public Belvelio.Dom.MethodInvokeExpr ParseInvoke(Belvelio.Dom.Expression targ)
		{
			Belvelio.Dom.MethodInvokeExpr expr = new Belvelio.Dom.MethodInvokeExpr();
			Belvelio.Dom.MethodRef ref2 = new Belvelio.Dom.MethodRef();
			targ._father = ref2;
			ref2._father = expr;
			ref2.Target = targ;
			expr.Target = ref2;
			for (JavaAST ast = this.getFirstChild(); ast != null; ast = ast.getNextSibling())
			{
				// Only argument-list children contribute; they fill expr.Parameters with expr as
				// their father.
				if (ast is JavaArgs)
				{
					((JavaArgs) ast).GetGraph(expr.Parameters, expr);
				}
			}
			expr.LinePragma = this.LinePragma;
			return expr;
		}
	}

	public class JavaMemberAccessExpr : JavaPrimaryFollowExpression, Belvelio.ParserToDom.IMemberAccessExpr
	{
		public JavaMemberAccessExpr(antlr.BaseAST tok) : base(tok)
		{
		}
		public Belvelio.Dom.MemberAccess ParseMemberAccess(Belvelio.Dom.Expression targ)
		{
			Belvelio.Dom.MemberAccess expr = new Belvelio.Dom.MemberAccess();
			expr.Target = targ;
			expr.MemberName = this.getText();
			base.AddSymbol(expr, expr.MemberName);
			expr.LinePragma = this.LinePragma;
			return expr;
		}
	}

	public class JavaArrayRankExpr : JavaExpression, Belvelio.ParserToDom.IArrayRankExpr
	{
		public JavaArrayRankExpr(antlr.BaseAST tok) : base(tok)
		{
		}
	}

	public class JavaArrayInitExpr : JavaPrimaryExpression, Belvelio.ParserToDom.IArrayInitExpr
	{
		public JavaArrayInitExpr(antlr.BaseAST tok) : base(tok)
		{

		}

		public override Belvelio.Dom.IGraph GetGraph(Belvelio.Dom.CSharpGraph father)
		{
			Belvelio.Dom.ArrayInitializer graph = new Belvelio.Dom.ArrayInitializer();
			return this.GetGraph(graph, father);
		}
		/// <summary>
		/// Flattens initializers into one InitialValues list. For {1, 2} the first child is EXPR,
		/// so both values are added and the loop breaks. For {{1, 2}, {3}} each ARRAY_INIT child is
		/// entered in turn, giving 1, 2, 3.
		/// </summary>
		public Belvelio.Dom.ArrayInitializer GetGraph(Belvelio.Dom.ArrayInitializer graph, Belvelio.Dom.CSharpGraph father)
		{
			JavaAST firstChild = this.getFirstChild();
			base.GetGraph(graph, father);
			bool isFlat = (firstChild != null) && (firstChild.Type == JavaTokenTypes.EXPR);
			while (firstChild != null)
			{
				JavaAST nextSibling = firstChild;
				// A nested initializer is entered through its first child; the values are read
				// from there.
				if (firstChild.Type == JavaTokenTypes.ARRAY_INIT)
				{
					nextSibling = firstChild.getFirstChild();
				}
				if ((nextSibling != null) && (nextSibling.Type == JavaTokenTypes.EXPR))
				{
					while (nextSibling != null)
					{
						if (nextSibling is JavaExpression)
						{
							graph.InitialValues.Add(JavaArrayInitExpr.Parse((JavaExpression) nextSibling, graph));
						}
						nextSibling = nextSibling.getNextSibling();
					}
					if (isFlat)
					{
						break;
					}
				}
				firstChild = firstChild.getNextSibling();
			}
			return graph;
		}
	}

	public class JavaCustomAttributes : JavaAST, Belvelio.ParserToDom.ICustomAttributes
	{
		public JavaCustomAttributes(antlr.BaseAST tok) : base(tok)
		{
		}

		public override Belvelio.Dom.IGraph GetGraph(Belvelio.Dom.CSharpGraph father)
		{
			throw new MethodAccessException("Code should never call GetGraph() on CustomAttributes");
		}
		/// <summary>
		/// The target read from a target node stays in force for every following annotation until
		/// another target node replaces it, and it starts as Empty.
		/// </summary>
		public Belvelio.Dom.CustomAttributeCollection GetGraph(Belvelio.Dom.CustomAttributeCollection graph, Belvelio.Dom.CSharpGraph father)
		{
			base.GetGraph(graph, father);
			Belvelio.Dom.AttributeTarget target = Belvelio.Dom.AttributeTarget.Empty;
			for (JavaAST ast = this.getFirstChild(); ast != null; ast = ast.getNextSibling())
			{
				if (ast.Type == 0x42)
				{
					JavaAST targetNode = ast.getFirstChild();
					if (targetNode != null)
					{
						// Target names are matched by ParseTarget without regard to case.
						target = JavaCustomAttribute.ParseTarget(targetNode.getText());
					}
				}
				else
				{
					if (ast.Type == JavaTokenTypes.ANNOTATION)
					{
						// Each annotation is built with the collection as its father, then stamped
						// with the current target before being added.
						Belvelio.Dom.CustomAttribute attribute = (Belvelio.Dom.CustomAttribute) ((JavaCustomAttribute) ast).GetGraph(graph);
						attribute.AttributeTarget = target;
						graph.Add(attribute);
					}
				}
			}
			return graph;
		}
	}

	public class JavaCustomAttribute : JavaAST, Belvelio.ParserToDom.ICustomAttribute
	{
		public JavaCustomAttribute(antlr.BaseAST tok) : base(tok)
		{
		}
		public override Belvelio.Dom.IGraph GetGraph(Belvelio.Dom.CSharpGraph father)
		{
			Belvelio.Dom.CustomAttribute graph = new Belvelio.Dom.CustomAttribute();
			return this.GetGraph(graph, father);
		}
		/// <summary>
		/// The name comes from the first child of a TYPE node or from an IDENT node; if both
		/// appear, the later one wins.
		/// </summary>
		public Belvelio.Dom.CustomAttribute GetGraph(Belvelio.Dom.CustomAttribute graph, Belvelio.Dom.CSharpGraph father)
		{
			base.GetGraph(graph, father);
			for (JavaAST ast = this.getFirstChild(); ast != null; ast = ast.getNextSibling())
			{
				if (ast.Type == JavaTokenTypes.TYPE)
				{
					JavaAST nameNode = ast.getFirstChild();
					graph.Name = (nameNode != null) ? nameNode.getText() : "";
					continue;
				}
				if (ast.Type == JavaTokenTypes.IDENT)
				{
					graph.Name = ast.getText();
					continue;
				}
				if (ast.Type == JavaTokenTypes.ELIST)
				{
					JavaAST arg = ast.getFirstChild();
					while (arg != null)
					{
						if (arg is JavaExpression)
						{
							// Each expression argument is parsed with the attribute as father and
							// added to Parameters in order.
							Belvelio.Dom.Expression expression = JavaExpression.Parse((JavaExpression) arg, graph);
							graph.Parameters.Add(expression);
							// After an argument, the siblings are skipped up to a node of type
							// 0x75 and then past it. So only the first expression before each such
							// node becomes a parameter, and if none follows, the loop ends.
							while ((arg != null) && (arg.Type != 0x75))
							{
								arg = arg.getNextSibling();
							}
						}
						if (arg != null)
						{
							arg = arg.getNextSibling();
						}
					}
					continue;
				}
			}
			return graph;
		}
		

		/// <summary>
		/// Matches the target name case-insensitively; "param" and "parameter" both map to
		/// Parameter, and an unrecognised name returns Empty.
		/// </summary>
		public static Belvelio.Dom.AttributeTarget ParseTarget(string name)
		{
			Belvelio.Dom.AttributeTarget empty = Belvelio.Dom.AttributeTarget.Empty;
			switch (name.ToLower())
			{
			case "parameter":
			case "param":
				return Belvelio.Dom.AttributeTarget.Parameter;

			case "field":
				return Belvelio.Dom.AttributeTarget.Field;

			case "propertyindexer":
				return Belvelio.Dom.AttributeTarget.PropertyIndexer;

			case "propertygetaccessor":
				return Belvelio.Dom.AttributeTarget.PropertyGetAccessor;

			case "propertysetaccessor":
				return Belvelio.Dom.AttributeTarget.PropertySetAccessor;

			case "eventfield":
				return Belvelio.Dom.AttributeTarget.EventField;

			case "eventproperty":
				return Belvelio.Dom.AttributeTarget.EventProperty;

			case "eventadd":
				return Belvelio.Dom.AttributeTarget.EventAdd;

			case "eventremove":
				return Belvelio.Dom.AttributeTarget.EventRemove;

			case "event":
				return Belvelio.Dom.AttributeTarget.Event;

			case "property":
				return Belvelio.Dom.AttributeTarget.Property;

			case "return":
				return Belvelio.Dom.AttributeTarget.Return;

			case "type":
				return Belvelio.Dom.AttributeTarget.Type;

			case "assembly":
				return Belvelio.Dom.AttributeTarget.Assembly;

			case "module":
				return Belvelio.Dom.AttributeTarget.Module;

			case "class":
				return Belvelio.Dom.AttributeTarget.Class;

			case "struct":
				return Belvelio.Dom.AttributeTarget.Struct;

			case "interface":
				return Belvelio.Dom.AttributeTarget.Interface;

			case "enum":
				return Belvelio.Dom.AttributeTarget.Enum;

			case "delegate":
				return Belvelio.Dom.AttributeTarget.Delegate;

			case "method":
				return Belvelio.Dom.AttributeTarget.Method;
			}
			
			return empty;
		}

	}

	public class JavaModifierAttributes : JavaAST, Belvelio.ParserToDom.IModifierAttributes
	{
		public JavaModifierAttributes(antlr.BaseAST tok) : base(tok)
		{
		}

		public override Belvelio.Dom.IGraph GetGraph(Belvelio.Dom.CSharpGraph father)
		{
			throw new MethodAccessException("Code should never call GetGraph() on ModifierAttributes");
		}
	}

	public class JavaDeclArgs : JavaAST, Belvelio.ParserToDom.IDeclArgs
	{
		public JavaDeclArgs(antlr.BaseAST tok) : base(tok)
		{
		}

		public override Belvelio.Dom.IGraph GetGraph(Belvelio.Dom.CSharpGraph father)
		{
			throw new MethodAccessException("Code should never call GetGraph() on DeclArgs");
		}
		/// <summary>
		/// Plain parameter nodes are already JavaDeclArg instances and are cast directly. A
		/// variable-arity node is rewrapped in a new JavaDeclArg from its token and marked
		/// IsParams.
		/// </summary>
		public Belvelio.Dom.ParamDeclCollection GetGraph(Belvelio.Dom.ParamDeclCollection graph, Belvelio.Dom.CSharpGraph father)
		{
			base.GetGraph(graph, father);
			for (JavaAST ast = this.getFirstChild(); ast != null; ast = ast.getNextSibling())
			{
				if (ast.Type == JavaTokenTypes.PARAMETER_DEF)
				{
					graph.Add((Belvelio.Dom.ParamDecl) ((JavaDeclArg) ast).GetGraph(graph));
				}
				else if (ast.Type == JavaTokenTypes.VARIABLE_PARAMETER_DEF)
				{
					JavaDeclArg arg = new JavaDeclArg(ast._tok);
					Belvelio.Dom.ParamDecl item = (Belvelio.Dom.ParamDecl) arg.GetGraph(graph);
					item.IsParams = true;
					graph.Add(item);
				}
			}
			return graph;
		}
	}

	public class JavaArgs : JavaAST, Belvelio.ParserToDom.IArgs
	{
		public JavaArgs(antlr.BaseAST tok) : base(tok)
		{
		}

		public override Belvelio.Dom.IGraph GetGraph(Belvelio.Dom.CSharpGraph father)
		{
			throw new MethodAccessException("Code should never call GetGraph() on Args");
		}
		/// <summary>
		/// Each EXPR child is wrapped in a new JavaArg from its token and added as a Param whose
		/// father is the collection; children of other types are skipped.
		/// </summary>
		public Belvelio.Dom.ParamCollection GetGraph(Belvelio.Dom.ParamCollection graph, Belvelio.Dom.CSharpGraph father)
		{
			base.GetGraph(graph, father);
			for (JavaAST ast = this.getFirstChild(); ast != null; ast = ast.getNextSibling())
			{
				if (ast.Type == JavaTokenTypes.EXPR)
				{
					JavaArg arg = new JavaArg(ast._tok);
					graph.Add((Belvelio.Dom.Param) arg.GetGraph(graph));
				}
			}
			return graph;
		}
	}

	public class JavaArgDirection : JavaAST, Belvelio.ParserToDom.IArgDirection
	{
		public JavaArgDirection(antlr.BaseAST tok) : base(tok)
		{
		}

		public override Belvelio.Dom.IGraph GetGraph(Belvelio.Dom.CSharpGraph father)
		{
			throw new MethodAccessException("Code should never call GetGraph() on ArgDirection");
		}
	}
}
