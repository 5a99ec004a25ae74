/*
 * Converts Perl parser tree nodes for postfix chains, indexers, calls, member access,
 * initializers, attributes, argument lists and declarators into DOM graph objects.
 * PerlPrimaryFollowExpression.ParseFollow walks a run of sibling follow nodes and feeds each
 * node's result into the next as its target. Calls, postfix operators and member access are built
 * that way, while the other classes build their graph from their own child nodes through typed
 * GetGraph overloads. Several node kinds only convert through such a typed overload that fills a
 * caller-supplied collection, and their untyped GetGraph throws. Symbol and definition
 * registration happens as a side effect through AddSymbol and AddDefinition.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using GARVILIO.CSharp.SymbolTable;
using Belvelio.Dom;
using Belvelio.ParserToDom;

namespace Belvelio.PerlParserToDom
{
	public class PerlPrimaryFollowExpression : PerlExpression, IPrimaryFollowExpression
	{

		[SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
		public PerlPrimaryFollowExpression(antlr.BaseAST tok) : base(tok) {}

		[SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
		public static Expression ParseFollow(PerlExpression tok, Expression target)
		{
			Expression exp = null;  
            if (tok is PerlMemberAccessExpr) 
				exp = ((PerlMemberAccessExpr) tok).ParseMemberAccess(target);
			else if (tok.Type == LexerTokenTypes.CALL)
				exp = ((PerlInvokeExpr) tok).ParseInvoke(target);
			else if (tok.Type == LexerTokenTypes.INC || tok.Type == LexerTokenTypes.DEC)
				exp = ((PerlPostfixExpr) tok).ParsePostfixExpr(target);

			// Recursion stops at the first sibling that is not a follow expression, and the last
			// built expression is returned.
			PerlAST next = tok.getNextSibling();
			if (next != null && next is PerlPrimaryFollowExpression)
			{                
				return ParseFollow((PerlPrimaryFollowExpression) next, exp);
			}

			return exp;
		}
	}



	public class PerlPostfixExpr : PerlPrimaryFollowExpression, IPostfixExpr
	{

		[SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
		public PerlPostfixExpr(antlr.BaseAST tok) : base(tok) {}

		[SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
		public override IGraph GetGraph(CSharpGraph father)
		{
			PostfixExpr graph = new PostfixExpr();
			return GetGraph(graph, father);
		}

		[SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
		public PostfixExpr GetGraph(PostfixExpr graph, CSharpGraph father)
		{
            PerlAST child = getFirstChild();
			// A qualified identifier is parsed with the new PostfixExpr as its father, while any
			// other expression child gets the outer father.
			if (child is PerlQualIdent)
				graph.Left = Parse((PerlExpression) child, graph);
			else if (child is PerlExpression)
				graph.Left = Parse((PerlExpression) child, father);

			// The operator comes from the token type here. Any other type leaves Operator at its
			// default.
			if (_tok.Type == LexerTokenTypes.INC)
				graph.Operator = PostfixOperator.Increment;
			else if (_tok.Type == LexerTokenTypes.DEC)
				graph.Operator = PostfixOperator.Decrement;

			graph._father = father;

            return graph;
		}

		[SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
		public PostfixExpr ParsePostfixExpr(Expression targ)
		{
			PostfixExpr expr = new PostfixExpr();

			expr.Left = targ;
			string text = getText();

			if (text == "++")
				expr.Operator = PostfixOperator.Increment;
			else if (text == "--")
				expr.Operator = PostfixOperator.Decrement;

			expr.LinePragma = this.LinePragma;

			return expr;
		}
	}



	public class PerlIndexerExpr : PerlPrimaryFollowExpression, IIndexerExpr
	{
		[SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
		public PerlIndexerExpr(antlr.BaseAST tok) : base(tok) {}

		[SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
		public IndexerRef ParseIndexerExpr(Expression targ)
        {
			IndexerRef indexer = new IndexerRef();
			PerlAST child = getFirstChild();

			string typeName = "";
			// The bracket picks a sigil that is prefixed onto an ID target, so a "{" subscript on
			// h targets "%h" and a "[" subscript targets "@h".
			if (getText() == "{")
				typeName = "%";
			else if (getText() == "[")
				typeName = "@";

			bool fTarget = false;
			while (child != null)
			{
				if (child.Type == LexerTokenTypes.ID)
				{
					if (!fTarget)
					{
						// setText changes the tree node's own text, so later reads of this node
						// see the prefixed name.
						if (typeName != "")
							child.setText(typeName + child.getText());
						indexer.Target = Parse((PerlExpression) child, indexer);
						fTarget = true;
					}
					else
						indexer.Indices.Add(Parse((PerlExpression) child, indexer));
				}
				else if (child.Type == LexerTokenTypes.MAPPING)
					indexer.Indices.Add(Parse((PerlExpression) child, indexer));
				else if (child.Type == LexerTokenTypes.CALL)
				{
					if (!fTarget)
					{
						indexer.Target = Parse((PerlExpression) child, indexer);
						fTarget = true;
					}
					else
						indexer.Indices.Add(Parse((PerlExpression) child, indexer));
				}
				else if (child.Type == LexerTokenTypes.ARRAY_INDXR || child.Type == LexerTokenTypes.INDEX_INDXR)
				{
					if (!fTarget)
					{
						indexer.Target = Parse((PerlExpression) child, indexer);
						fTarget = true;
					}
					else
						indexer.Indices.Add(Parse((PerlExpression) child, indexer));
				}
				else if (child.Type == LexerTokenTypes.SCOPE)
				{
					// A SCOPE child only counts while no target is set. After that it is dropped
					// rather than added as an index.
					if (!fTarget)
					{
						indexer.Target = Parse((PerlExpression) child, indexer);
						// This is the only branch that sets the indexer's father, and it sets it
						// to the incoming expression.
						indexer._father = targ;
						fTarget = true;
					}
				}
				else if (child.Type == LexerTokenTypes.CONST_STR)
				{
					// The constant string is parsed through a fresh PerlExpression built from the
					// same token rather than through the child node itself.
					indexer.Indices.Add(Parse(new PerlExpression(child._tok), indexer));
				}
				else if (child is PerlPrimitiveExpr)
					indexer.Indices.Add(Parse((PerlExpression) child, indexer));

				child = child.getNextSibling();
			}

			// Keyed access on a Session variable with exactly one string-literal key renames the
			// bound definition to include the key, with the literal's quote characters stripped.
			// Any other target, key count or key kind leaves names alone.
			if (indexer.Target != null && 
				indexer.Target is UnknownReference && 
				indexer.Indices != null &&
				indexer.Indices.Count == 1 &&
				indexer.Indices[0] is StringLiteral)
			{
				StringLiteral index = indexer.Indices[0] as StringLiteral;
				UnknownReference unknown_ref = indexer.Target as UnknownReference;
				if (unknown_ref.VariableName == "Session")
				{
					IDefinition def = unknown_ref.Definition;
					// This mutates the shared definition object, so every reference bound to it
					// sees the new name. A second keyed access on the same definition renames it
					// from the base name again, for example Session_id.
					def.Name = unknown_ref.VariableName + "_" + index.Text.Replace("\"", "");
				}
			}
			else if (indexer.Target != null && 
				indexer.Target is MemberAccess && 
				indexer.Indices != null &&
				indexer.Indices.Count == 1 &&
				indexer.Indices[0] is StringLiteral)
			{
				StringLiteral index = indexer.Indices[0] as StringLiteral;
				MemberAccess member_access = indexer.Target as MemberAccess;
				// Unlike the branch above, the new name is built from the definition's current
				// name, so this branch only fires while that name is still exactly "Session".
				if (member_access.Definition.Name == "Session")
				{
					IDefinition def = member_access.Definition;
					def.Name = def.Name + "_" + index.Text.Replace("\"", "");
				}
			}

			return indexer;
		}

		[SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
		public void ParseIndexerSizes(ExpressionCollection col)
		{
			PerlAST child = getFirstChild();
			if (child is PerlExpression)
			{
				Expression exp = (PerlExpression.Parse((PerlExpression) child, col));
				if (exp != null)
					col.Insert(0, exp);
			}
		}
	}



	public class PerlInvokeExpr : PerlPrimaryFollowExpression, IInvokeExpr
	{
		[SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
		public PerlInvokeExpr(antlr.BaseAST tok) : base(tok) {}

		[SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
		public MethodInvokeExpr ParseInvoke(Expression targ)
		{
			MethodInvokeExpr invoke = new MethodInvokeExpr();
			MethodRef methodRef = new MethodRef();
			targ._father = methodRef;
			methodRef._father = invoke;
			methodRef.Target = targ;
			invoke.Target = methodRef;

			bool fArgs = false;

			for (PerlAST child = getFirstChild(); child != null; child = child.getNextSibling())
			{
				// Each ID child overwrites MethodName, so the last ID child wins.
				if (child.Type == LexerTokenTypes.ID)
					methodRef.MethodName = child.getText();
				else if (child is PerlArgs)
				{
					((PerlArgs) child).GetGraph(invoke.Parameters, invoke);
					fArgs = true;
				}
			}

			// A call with no argument list gets one implicit argument, $_, which is registered as
			// a symbol like any other reference. For example, a bare call to foo becomes foo($_).
			if (!fArgs)
			{
				Param param = new Param();
				UnknownReference uref = new UnknownReference();
				uref.VariableName = "$_";
				uref.LinePragma = this.LinePragma;
				AddSymbol(uref, uref.VariableName);
				param.LinePragma = this.LinePragma;
				uref._father = param;
				param.Value = uref; // Implict access on $_ 
				param._father = invoke;
				invoke.Parameters.Add(param);
			}

			invoke.LinePragma = this.LinePragma;


			return invoke;
		}
	}

	public class PerlMemberAccessExpr : PerlPrimaryFollowExpression, IMemberAccessExpr
	{
		[SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
		public PerlMemberAccessExpr(antlr.BaseAST tok) : base(tok) {}

		[SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
		public MemberAccess ParseMemberAccess(Expression targ)
		{
			MemberAccess access = new MemberAccess();

			access.Target = targ;
			access.MemberName = this.getText();
			AddSymbol(access, access.MemberName);
			access.LinePragma = this.LinePragma;

			return access;
		}
	}

	public class PerlArrayRankExpr : PerlExpression, IArrayRankExpr
	{
		[SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
		public PerlArrayRankExpr(antlr.BaseAST tok) : base(tok) {}
	}

	public class PerlArrayInitExpr : PerlPrimaryExpression, IArrayInitExpr
	{
		[SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
		public PerlArrayInitExpr(antlr.BaseAST tok) : base(tok) {}

		[SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
		public override IGraph GetGraph(CSharpGraph father)
		{
			ArrayInitializer graph = new ArrayInitializer();
			return GetGraph (graph, father);
		}
		
		[SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
		public ArrayInitializer GetGraph (ArrayInitializer graph, CSharpGraph father)
		{
			// The first child is read before base.GetGraph runs. An EXPR_LIST wrapper is stepped
			// into so its items are walked as siblings.
			PerlAST child = getFirstChild();
			base.GetGraph(graph, father);
			if (child != null && child.Type == LexerTokenTypes.EXPR_LIST)
				child = child.getFirstChild();
			
			while (child != null)
			{
				PerlAST c = child;
				// Only constant-string items become initial values. Items of any other kind are
				// skipped without error.
				if (c != null && c.Type == LexerTokenTypes.CONST_STR && c is PerlExpression)
					graph.InitialValues.Add(Parse((PerlExpression) c, graph));
				child = child.getNextSibling();
			}

			return graph;
		}
	}

	public class PerlHashInitExpr : PerlPrimaryExpression, IArrayInitExpr
    {

		[SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
		public PerlHashInitExpr (antlr.BaseAST tok) : base(tok) {}

		[SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
		public override IGraph GetGraph(CSharpGraph father)
		{
			ArrayInitializer graph = new ArrayInitializer();
			return GetGraph (graph, father);
		}
		
		[SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
		public ArrayInitializer GetGraph (ArrayInitializer graph, CSharpGraph father)
		{
			// Uses the same walk as PerlArrayInitExpr and yields an ArrayInitializer as well,
			// keeping only constant-string items.
			PerlAST child = getFirstChild();
			base.GetGraph(graph, father);
			if (child != null && child.Type == LexerTokenTypes.EXPR_LIST)
				child = child.getFirstChild();
			
			while (child != null)
			{
				PerlAST c = child;
				if (c != null && c.Type == LexerTokenTypes.CONST_STR && c is PerlExpression)
					graph.InitialValues.Add(Parse((PerlExpression) c, graph));
				child = child.getNextSibling();
			}

			return graph;
		}
	}

	public class PerlCustomAttributes : PerlAST, ICustomAttributes
	{

		[SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
		public PerlCustomAttributes(antlr.BaseAST tok) : base(tok) {}

		[SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
		public override IGraph GetGraph(CSharpGraph father)
		{
			// This node converts only through the collection overload below.
			throw new System.MethodAccessException("Code should never call GetGraph() on CustomAttributes");
		}

		[SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
		public CustomAttributeCollection GetGraph(CustomAttributeCollection graph, CSharpGraph father)
		{
			base.GetGraph(graph, father);

			// The current target carries forward, so an ATTR_TARGET node applies to every
			// following ATTRIB until the next ATTR_TARGET. Attributes before any target get Empty,
			// and a target node with no child leaves the previous target in place.
			AttributeTarget target = AttributeTarget.Empty;

			for (PerlAST child = getFirstChild(); child != null; child = child.getNextSibling())
			{
				if (child.Type == LexerTokenTypes.ATTR_TARGET)
				{
					PerlAST targChild = child.getFirstChild();
					if (targChild != null)
						target = PerlCustomAttribute.ParseTarget(targChild.getText());
				}
				else if (child.Type == LexerTokenTypes.ATTRIB)
				{
					// The collection is passed as father, and the target is assigned after the
					// attribute is built, which overrides anything GetGraph set.
					CustomAttribute attrib = (CustomAttribute) ((PerlCustomAttribute) child).GetGraph(graph);
					attrib.AttributeTarget = target;
					graph.Add(attrib);
				}
			}

			return graph;
		}
	}

	public class PerlCustomAttribute : PerlAST, ICustomAttribute
	{

		[SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
		public PerlCustomAttribute(antlr.BaseAST tok) : base(tok) {}

		[SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
		public override IGraph GetGraph(CSharpGraph father)
		{
			CustomAttribute graph = new CustomAttribute();
			return GetGraph(graph, father);
		}

		[SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
		public CustomAttribute GetGraph(CustomAttribute graph, CSharpGraph father)
		{
			base.GetGraph(graph, father);

			for (PerlAST child = getFirstChild(); child != null; child = child.getNextSibling())
			{
				// Name comes from the first child of a qualified identifier, or "" if it has none,
				// or directly from an ID. A later name node overwrites an earlier one.
				if (child.Type == LexerTokenTypes.QUALIDENT)
				{
					PerlAST subchild = child.getFirstChild();
					graph.Name = subchild != null ? subchild.getText() : "";
				}
				else if (child.Type == LexerTokenTypes.ID)
					graph.Name = child.getText();
				else if (child.Type == LexerTokenTypes.EXPR_LIST)
				{
					// After each argument is parsed, the inner loop skips ahead to the next COMMA,
					// and the outer step then moves past it. If no comma follows, gChild becomes
					// null and the loop ends. Children that are not expressions are skipped one at
					// a time.
					for (PerlAST gChild = child.getFirstChild(); gChild != null; gChild = gChild.getNextSibling())
					{
						Expression argExp = null;
						if (gChild is PerlExpression)
						{
							argExp = PerlExpression.Parse((PerlExpression) gChild, graph);
							graph.Parameters.Add(argExp);
							for (; gChild != null && gChild.Type != LexerTokenTypes.COMMA; gChild = gChild.getNextSibling());
						}
						if (gChild == null)
							break;
					}
				}
			}

			return graph;
		}

		[SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
		public static AttributeTarget ParseTarget(string name)
		{
			AttributeTarget target = AttributeTarget.Empty;
			// The match runs on the lowercased name, so "Param" and "PARAMETER" both give
			// Parameter. A name with no matching case returns Empty.
			switch (name.ToLower())
			{
				case "param":
				case "parameter":
					target = AttributeTarget.Parameter;
					break;
				case "field":
					target = AttributeTarget.Field;
					break;
				case "propertyIndexer":
					target = AttributeTarget.PropertyIndexer;
					break;
				case "propertyGetAccessor" :
					target = AttributeTarget.PropertyGetAccessor;
					break;
				case "propertySetAccessor" :
					target = AttributeTarget.PropertySetAccessor;
					break;
				case "eventField":
					target = AttributeTarget.EventField;
					break;
				case "eventProperty" :
					target = AttributeTarget.EventProperty;
					break;
				case "eventAdd" :
					target = AttributeTarget.EventAdd;
					break;
				case "eventRemove" :
					target = AttributeTarget.EventRemove;
					break;
				case "event":
					target = AttributeTarget.Event;
					break;
				case "property":
					target = AttributeTarget.Property;
					break;
				case "return":
					target = AttributeTarget.Return;
					break;
				case "type":
					target = AttributeTarget.Type;
					break;
				case "assembly":
					target = AttributeTarget.Assembly;
					break;
				case "module":
					target = AttributeTarget.Module;
					break;
				case "class":
					target = AttributeTarget.Class;
					break;
				case "struct":
					target = AttributeTarget.Struct;
					break;
				case "interface":
					target = AttributeTarget.Interface;
					break;
				case "enum":
					target = AttributeTarget.Enum;
					break;
				case "delegate":
					target = AttributeTarget.Delegate;
					break;
				case "method":
					target = AttributeTarget.Method;
					break;
			}

			return target;
		}
	}

	public class PerlModifierAttributes : PerlAST, IModifierAttributes
	{
		[SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
		public PerlModifierAttributes(antlr.BaseAST tok) : base(tok) {}

		[SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
		public override IGraph GetGraph(CSharpGraph father)
		{
			// This node has no graph form of its own, and the untyped conversion always throws.
			throw new System.MethodAccessException("Code should never call GetGraph() on ModifierAttributes");
		}
	}

	public class PerlDeclArgs : PerlAST, IDeclArgs
	{
		[SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
		public PerlDeclArgs(antlr.BaseAST tok) : base(tok) {;}

		[SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
		public override IGraph GetGraph(CSharpGraph father)
		{
			throw new System.MethodAccessException("Code should never call GetGraph() on DeclArgs");
		}


		[SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
		public ParamDeclCollection GetGraph(ParamDeclCollection graph, CSharpGraph father)
		{
			base.GetGraph(graph, father);
			for (PerlAST child = getFirstChild(); child != null; child = child.getNextSibling())
			{
				if (child.Type == LexerTokenTypes.DECL_ARG)
					graph.Add((ParamDecl)((PerlDeclArg) child).GetGraph(graph));
			}
			return graph;
		}
	}

	public class PerlArgs : PerlAST, IArgs
	{
		[SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
		public PerlArgs(antlr.BaseAST tok) : base(tok) {}

		[SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
		public override IGraph GetGraph(CSharpGraph father)
		{
			throw new System.MethodAccessException("Code should never call GetGraph() on Args");
		}

		/// <summary>
		/// Only CONST_STR children become parameters. Each is rebuilt as a PerlArg from its token
		/// and given the outer father rather than the collection.
		/// </summary>
		[SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
		public ParamCollection GetGraph(ParamCollection graph, CSharpGraph father)
		{
			base.GetGraph(graph, father);
			for (PerlAST child = getFirstChild(); child != null; child = child.getNextSibling())
			{
				if (child.Type == LexerTokenTypes.CONST_STR)
					graph.Add((Param) new PerlArg(child._tok).GetGraph(father));
			}

			return graph;
		}

	}

	public class PerlArgDirection : PerlAST, IArgDirection
	{

		[SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
		public PerlArgDirection(antlr.BaseAST tok) : base(tok) {}

		[SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
		public override IGraph GetGraph(CSharpGraph father)
		{
			throw new System.MethodAccessException("Code should never call GetGraph() on ArgDirection");
		}
	}

	public class PerlOp : PerlAST, IOp
	{

		[SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
		public PerlOp(antlr.BaseAST tok) : base(tok) {}

		[SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
		public override IGraph GetGraph(CSharpGraph father)
		{
			throw new System.MethodAccessException("Code should never call GetGraph() on Op");
		}
	}

	public class PerlDeclarator : PerlAST, IDeclarator
	{

		[SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
		public PerlDeclarator(antlr.BaseAST tok) : base(tok) {}

		[SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
		public override IGraph GetGraph(CSharpGraph father)
		{
			throw new System.MethodAccessException("Code should never call GetGraph() on Declarator");
		}
		[SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
		public DeclaratorCollection GetGraph(DeclaratorCollection graph, CSharpGraph father)
		{
			base.GetGraph(graph, father);
			Declarator d = new Declarator();
			d._father = graph;
			// Walks this node itself and then its following siblings, not its children, and builds
			// exactly one Declarator from all of them. A later ID, SCOPE or qualifying MAPPING
			// overwrites an earlier name.
			for (PerlAST child = this; child != null; child = child.getNextSibling())
			{
				if (child.Type == LexerTokenTypes.ID || child.Type == LexerTokenTypes.SCOPE)
				{
					d.Name = child.getText();
				}
				else if (child.Type == LexerTokenTypes.MAPPING)
				{
					// This reads the mapping's first child without a null check, so a MAPPING node
					// is expected to have one. Mappings whose first child is an indexer leave the
					// name unchanged.
					if ((child.getFirstChild().Type != LexerTokenTypes.ARRAY_INDXR) &&
						(child.getFirstChild().Type != LexerTokenTypes.INDEX_INDXR))
					{
						// The name joins the mapping's text with its first child's text, and the
						// source span length is set to the length of the joined name.
						d.Name = child.getText() + child.getFirstChild().getText();
						d.LinePragma.Length = d.Name.Length;
					}
				}
				else if (child.Type == LexerTokenTypes.ASSIGN)
				{
					PerlAST init_val = child.getFirstChild();
					try
					{
						// The initializer is the ASSIGN node's first child, parsed through a fresh
						// PerlExpression built from its token. If this parse throws, the exception
						// is discarded and no initializer is set.
						d.InitExpression = PerlExpression.Parse(new PerlExpression(init_val._tok), graph);
						d.InitExpression._father = d;
					}
					catch (Exception e)
					{e.ToString();}
				}
			}

			// A declarator with no initializer, or one whose parse threw, gets a NullLiteral, so
			// InitExpression is never null afterwards.
			if (d.InitExpression == null)
			{
				NullLiteral n = new NullLiteral();
				d.InitExpression = n;
				d.InitExpression._father = d;
			}

			// The definition is registered under the final name before the declarator is added to
			// the collection.
			AddDefinition(d, d.Name, null);
			graph.Add(d);
			return graph;
		}
	}
}
