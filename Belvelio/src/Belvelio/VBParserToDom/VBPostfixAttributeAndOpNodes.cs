/*
 * Converts parse-tree nodes for indexing, invocation, member access, array initialisers, attribute
 * lists, argument lists and declarators into DOM graph objects. Each converter walks its node's
 * children with getFirstChild and getNextSibling, picks children by token type or node class, and
 * hands expression children to VBExpression.Parse, often setting _father links to tie the results
 * together. The postfix parsers receive an already-built target expression from the caller and
 * wrap it, so the target must be parsed first. The converters that fill a caller-supplied
 * collection have a single-argument GetGraph that throws MethodAccessException, and so do the
 * operator, direction and modifier node kinds, which have no graph form here.
 */
using System;
namespace Belvelio.VBParserToDom
{
	/// <summary>
	/// Postfix indexer node, such as a(i) or a(i, j). It turns its children into one IndexerRef
	/// holding a target and a list of indices.
	/// </summary>
	public class VBIndexerExpr : VBPrimaryFollowExpression, Belvelio.ParserToDom.IIndexerExpr, Belvelio.ParserToDom.IAST
	{
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public VBIndexerExpr(antlr.BaseAST tok) : base(tok)
		{
		}
		/// <summary>
		/// Builds the IndexerRef from this node's children, not from targ. targ is only used as the
		/// father when a FullName child is found. After the children are read, a Session-style
		/// lookup is folded into the name of the target's definition.
		/// </summary>
		public Belvelio.Dom.IndexerRef ParseIndexerExpr(Belvelio.Dom.Expression targ)
		{
			Belvelio.Dom.IndexerRef indexerRef = new Belvelio.Dom.IndexerRef();
			// IDENT, INVOKE, MEMBER_ACCESS and FullName children each become the indexed target, so if several
			// appear, the last one parsed wins. Each EXPR child adds one index, in source order.
			for (Belvelio.VBParserToDom.VBAST node = (Belvelio.VBParserToDom.VBAST)getFirstChild(); node != null; node = (Belvelio.VBParserToDom.VBAST)node.getNextSibling())
			{
				if (node.Type == VBTokenTypes.IDENT)
				{
					indexerRef.Target = Belvelio.VBParserToDom.VBExpression.Parse((Belvelio.VBParserToDom.VBExpression)node, indexerRef);
				}
				else if (node.Type == INVOKE)
				{
					indexerRef.Target = Belvelio.VBParserToDom.VBExpression.Parse((Belvelio.VBParserToDom.VBExpression)node, indexerRef);
				}
				else if (node.Type == MEMBER_ACCESS)
				{
					indexerRef.Target = Belvelio.VBParserToDom.VBExpression.Parse((Belvelio.VBParserToDom.VBExpression)node, indexerRef);
				}
				else if (node.Type == VBTokenTypes.EXPR)
				{
					// The EXPR child is wrapped in a fresh VBExpression built from its token
					// before parsing, so it is parsed as a general expression whatever its own
					// node class is.
					indexerRef.Indices.Add(VBExpression.Parse(new Belvelio.VBParserToDom.VBExpression(node._tok), indexerRef));
				}
				else if (node.Type == VBLexerTokenTypes.FullName)
				{
					indexerRef.Target = Belvelio.VBParserToDom.VBExpression.Parse((Belvelio.VBParserToDom.VBExpression)node, indexerRef);
					// Only the FullName target links the indexer back to the caller's target
					// expression as its father.
					indexerRef._father = targ;
				}
			}
			// Applies only when the target is an UnknownReference and there is exactly one index,
			// which is a string literal. For example, Session("UserId") has literal text
			// "\"UserId\"". With the quotes removed, a definition named N is renamed to N_UserId.
			// Two indices, or a non-literal index such as Session(key), leave the name unchanged.
			if (indexerRef.Target != null && indexerRef.Target is Belvelio.Dom.UnknownReference && indexerRef.Indices != null && indexerRef.Indices.Count == 1 && indexerRef.Indices[0] is Belvelio.Dom.StringLiteral)
			{
				Belvelio.Dom.StringLiteral stringLiteral = indexerRef.Indices[0] as Belvelio.Dom.StringLiteral;
				Belvelio.Dom.UnknownReference unknownReference = indexerRef.Target as Belvelio.Dom.UnknownReference;
				// The comparison is case-sensitive, so a reference spelled "session" is not
				// renamed.
				if (unknownReference.VariableName == "Session")
				{
					var definition = unknownReference.Definition;
					// Replace removes every double quote in the literal text, not only the outer
					// pair.
					definition.Name = definition.Name + "_" + stringLiteral.Text.Replace("\"", "");
				}
			}
			else if (indexerRef.Target != null && indexerRef.Target is Belvelio.Dom.MemberAccess && indexerRef.Indices != null && indexerRef.Indices.Count == 1 && indexerRef.Indices[0] is Belvelio.Dom.StringLiteral)
			{
				Belvelio.Dom.StringLiteral stringLiteral = indexerRef.Indices[0] as Belvelio.Dom.StringLiteral;
				Belvelio.Dom.MemberAccess memberAccess = indexerRef.Target as Belvelio.Dom.MemberAccess;
				if (memberAccess.Definition.Name == "Session")
				{
					var definition = memberAccess.Definition;
					definition.Name = definition.Name + "_" + stringLiteral.Text.Replace("\"", "");
				}
			}
			return indexerRef;
		}
		/// <summary>
		/// Reads a single size expression from this node's first child only. Later children are
		/// ignored.
		/// </summary>
		public void ParseIndexerSizes(Belvelio.Dom.ExpressionCollection col)
		{
			Belvelio.VBParserToDom.VBAST node = (Belvelio.VBParserToDom.VBAST)getFirstChild();
			if (node is Belvelio.VBParserToDom.VBExpression)
			{
				Belvelio.Dom.Expression size = Belvelio.VBParserToDom.VBExpression.Parse((Belvelio.VBParserToDom.VBExpression)node, col);
				// When the first child is not a VBExpression or parses to null, col is left
				// unchanged.
				if (size != null)
				{
					// Inserting at index 0 puts this size in front of any already in col. Calling
					// this on node A and then node B leaves col as [B, A].
					col.Insert(0, size);
				}
			}
		}
	}
}
namespace Belvelio.VBParserToDom
{
	/// <summary>
	/// Invocation postfix, such as f(x). It wraps the preceding expression in a method reference
	/// and collects the call arguments.
	/// </summary>
	public class VBInvokeExpr : VBPrimaryFollowExpression, Belvelio.ParserToDom.IInvokeExpr, Belvelio.ParserToDom.IAST
	{
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public VBInvokeExpr(antlr.BaseAST tok) : base(tok)
		{
		}
		/// <summary>
		/// targ must not be null, because its _father is written straight away. Its previous father
		/// is replaced by the new MethodRef, so the chain reads targ -&gt; MethodRef -&gt;
		/// MethodInvokeExpr.
		/// </summary>
		public Belvelio.Dom.MethodInvokeExpr ParseInvoke(Belvelio.Dom.Expression targ)
		{
			Belvelio.Dom.MethodInvokeExpr methodInvokeExpr = new Belvelio.Dom.MethodInvokeExpr();
			Belvelio.Dom.MethodRef methodRef = new Belvelio.Dom.MethodRef();
			targ._father = methodRef;
			methodRef._father = methodInvokeExpr;
			methodRef.Target = targ;
			methodInvokeExpr.Target = methodRef;
			// Only VBArgs children contribute. Each one appends to the same Parameters collection,
			// so two argument groups would be merged in order.
			for (Belvelio.VBParserToDom.VBAST node = (Belvelio.VBParserToDom.VBAST)getFirstChild(); node != null; node = (Belvelio.VBParserToDom.VBAST)node.getNextSibling())
			{
				if (node is Belvelio.VBParserToDom.VBArgs)
				{
					((Belvelio.VBParserToDom.VBArgs)node).GetGraph(methodInvokeExpr.Parameters, methodInvokeExpr);
				}
			}
			// The invocation takes its source position from this postfix node, not from the
			// target.
			methodInvokeExpr.LinePragma = LinePragma;
			return methodInvokeExpr;
		}
	}
}
namespace Belvelio.VBParserToDom
{
	/// <summary>
	/// Member-access postfix, such as a.b, where the node's own token text is the member name.
	/// </summary>
	public class VBMemberAccessExpr : VBPrimaryFollowExpression, Belvelio.ParserToDom.IMemberAccessExpr, Belvelio.ParserToDom.IAST
	{
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public VBMemberAccessExpr(antlr.BaseAST tok) : base(tok)
		{
		}
		/// <summary>
		/// Unlike ParseInvoke, this leaves targ's _father untouched and only stores it as the
		/// Target.
		/// </summary>
		public Belvelio.Dom.MemberAccess ParseMemberAccess(Belvelio.Dom.Expression targ)
		{
			Belvelio.Dom.MemberAccess memberAccess = new Belvelio.Dom.MemberAccess();
			memberAccess.Target = targ;
			memberAccess.MemberName = getText();
			// The member name is passed to AddSymbol before the node is returned, so it is
			// recorded even if the caller discards the result.
			AddSymbol(memberAccess, memberAccess.MemberName);
			memberAccess.LinePragma = LinePragma;
			return memberAccess;
		}
	}
}
namespace Belvelio.VBParserToDom
{
	/// <summary>
	/// Adds no parsing of its own. Any behaviour comes from VBExpression.
	/// </summary>
	public class VBArrayRankExpr : VBExpression, Belvelio.ParserToDom.IArrayRankExpr, Belvelio.ParserToDom.IAST
	{
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public VBArrayRankExpr(antlr.BaseAST tok) : base(tok)
		{
		}
	}
}
namespace Belvelio.VBParserToDom
{
	public class VBArrayInitExpr : VBPrimaryExpression, Belvelio.ParserToDom.IArrayInitExpr, Belvelio.ParserToDom.IAST
	{
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public VBArrayInitExpr(antlr.BaseAST tok) : base(tok)
		{
		}
		/// <summary>
		/// Creates a new ArrayInitializer and fills it through the typed overload below.
		/// </summary>
		public override Belvelio.Dom.IGraph GetGraph(Belvelio.Dom.CSharpGraph father)
		{
			Belvelio.Dom.ArrayInitializer arrayInitializer = new Belvelio.Dom.ArrayInitializer();
			return GetGraph(arrayInitializer, father);
		}
		/// <summary>
		/// Fills graph.InitialValues, in source order, from the first EXPR child onward. Any
		/// VBExpression sibling after that point is added, whatever its type. For example, children
		/// [T, EXPR a, EXPR b] skip T and then add a and b.
		/// </summary>
		public Belvelio.Dom.ArrayInitializer GetGraph(Belvelio.Dom.ArrayInitializer graph, Belvelio.Dom.CSharpGraph father)
		{
			Belvelio.VBParserToDom.VBAST node = (Belvelio.VBParserToDom.VBAST)getFirstChild();
			base.GetGraph(graph, father);
			// When the first child is already a value (EXPR), one pass over it and its following
			// siblings collects every value and the outer loop stops. Without the break, each
			// later type-8 sibling would start an inner pass again and values would be added more
			// than once.
			bool startsWithValue = node != null && node.Type == VBTokenTypes.EXPR;
			// Otherwise the leading non-value children are skipped until the first EXPR node.
			// From there the inner loop reads to the end of the sibling list, so the outer loop
			// has nothing left to visit after that.
			for (; node != null; node = (Belvelio.VBParserToDom.VBAST)node.getNextSibling())
			{
				Belvelio.VBParserToDom.VBAST valueNode = node;
				if (valueNode == null || valueNode.Type != VBTokenTypes.EXPR)
				{
					continue;
				}
				for (; valueNode != null; valueNode = (Belvelio.VBParserToDom.VBAST)valueNode.getNextSibling())
				{
					if (valueNode is Belvelio.VBParserToDom.VBExpression)
					{
						graph.InitialValues.Add(Belvelio.VBParserToDom.VBExpression.Parse((Belvelio.VBParserToDom.VBExpression)valueNode, graph));
					}
				}
				// The inner loop ends only when valueNode is null, so this test is true after the
				// first inner pass.
				if (startsWithValue || valueNode == null)
				{
					break;
				}
			}
			return graph;
		}
	}
}
namespace Belvelio.VBParserToDom
{
	/// <summary>
	/// Attribute list node. It turns its ATTRIBUTE children into a CustomAttributeCollection and
	/// applies any target prefix to them.
	/// </summary>
	public class VBCustomAttributes : VBAST, Belvelio.ParserToDom.ICustomAttributes, Belvelio.ParserToDom.IAST
	{
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public VBCustomAttributes(antlr.BaseAST tok) : base(tok)
		{
		}
		/// <summary>
		/// Callers must use the overload that takes a CustomAttributeCollection; this one always
		/// throws.
		/// </summary>
		public override Belvelio.Dom.IGraph GetGraph(Belvelio.Dom.CSharpGraph father)
		{
			throw new System.MethodAccessException("Code should never call GetGraph() on CustomAttributes");
		}
		public Belvelio.Dom.CustomAttributeCollection GetGraph(Belvelio.Dom.CustomAttributeCollection graph, Belvelio.Dom.CSharpGraph father)
		{
			base.GetGraph(graph, father);
			// The target carries forward. A type-66 child sets it for every ATTRIBUTE child that
			// follows, until another type-66 child changes it. With [66 "return", ATTRIBUTE A,
			// ATTRIBUTE B], both A and B get Return, and any attribute before the first type-66
			// child gets Empty.
			Belvelio.Dom.AttributeTarget attributeTarget = Belvelio.Dom.AttributeTarget.Empty;
			for (Belvelio.VBParserToDom.VBAST node = (Belvelio.VBParserToDom.VBAST)getFirstChild(); node != null; node = (Belvelio.VBParserToDom.VBAST)node.getNextSibling())
			{
				if (node.Type == 66)
				{
					Belvelio.VBParserToDom.VBAST targetNode = (Belvelio.VBParserToDom.VBAST)node.getFirstChild();
					// A type-66 child with no first child leaves the current target as it was.
					if (targetNode != null)
					{
						attributeTarget = Belvelio.VBParserToDom.VBCustomAttribute.ParseTarget(targetNode.getText());
					}
				}
				else if (node.Type == ATTRIBUTE)
				{
					// Each ATTRIBUTE child is expected to be a VBCustomAttribute node.
					// Any other node class with this type makes the cast throw.
					Belvelio.Dom.CustomAttribute customAttribute = (Belvelio.Dom.CustomAttribute)((Belvelio.VBParserToDom.VBCustomAttribute)node).GetGraph(graph);
					// The target from the list overrides whatever value the single attribute's
					// GetGraph left in AttributeTarget.
					customAttribute.AttributeTarget = attributeTarget;
					graph.Add(customAttribute);
				}
			}
			return graph;
		}
	}
}
namespace Belvelio.VBParserToDom
{
	/// <summary>
	/// A single attribute: its name, from a TypeRef or IDENT child, and its positional argument
	/// expressions.
	/// </summary>
	public class VBCustomAttribute : VBAST, Belvelio.ParserToDom.ICustomAttribute, Belvelio.ParserToDom.IAST
	{
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public VBCustomAttribute(antlr.BaseAST tok) : base(tok)
		{
		}
		public override Belvelio.Dom.IGraph GetGraph(Belvelio.Dom.CSharpGraph father)
		{
			Belvelio.Dom.CustomAttribute customAttribute = new Belvelio.Dom.CustomAttribute();
			return GetGraph(customAttribute, father);
		}
		/// <summary>
		/// If both a TypeRef child and an IDENT child appear, whichever comes later sets Name. A
		/// TypeRef with no child gives an empty name.
		/// </summary>
		public Belvelio.Dom.CustomAttribute GetGraph(Belvelio.Dom.CustomAttribute graph, Belvelio.Dom.CSharpGraph father)
		{
			base.GetGraph(graph, father);
			for (Belvelio.VBParserToDom.VBAST node = (Belvelio.VBParserToDom.VBAST)getFirstChild(); node != null; node = (Belvelio.VBParserToDom.VBAST)node.getNextSibling())
			{
				if (node.Type == VBLexerTokenTypes.TypeRef)
				{
					Belvelio.VBParserToDom.VBAST nameNode = (Belvelio.VBParserToDom.VBAST)node.getFirstChild();
					graph.Name = ((nameNode != null) ? nameNode.getText() : "");
				}
				else if (node.Type == VBTokenTypes.IDENT)
				{
					graph.Name = node.getText();
				}
				else if (node.Type == ARGS)
				{
					Belvelio.VBParserToDom.VBAST argNode = (Belvelio.VBParserToDom.VBAST)node.getFirstChild();
					// Each VBExpression is parsed and added, then the cursor skips ahead to the
					// next node of type 117 and steps past it. So only the first expression in
					// each stretch between type-117 nodes becomes a parameter. For [E1, 117, E2],
					// E1 is added, the cursor moves to the 117 node and then to E2, E2 is added,
					// the skip reaches the end, and the loop breaks.
					while (argNode != null)
					{
						if (argNode is Belvelio.VBParserToDom.VBExpression)
						{
							Belvelio.Dom.Expression value = Belvelio.VBParserToDom.VBExpression.Parse((Belvelio.VBParserToDom.VBExpression)argNode, graph);
							graph.Parameters.Add(value);
							while (argNode != null && argNode.Type != 117)
							{
								argNode = (Belvelio.VBParserToDom.VBAST)argNode.getNextSibling();
							}
						}
						if (argNode == null)
						{
							break;
						}
						// Nodes that are not VBExpression are stepped over one at a time.
						argNode = (Belvelio.VBParserToDom.VBAST)argNode.getNextSibling();
					}
				}
			}
			return graph;
		}
		/// <summary>
		/// Maps a target keyword to an AttributeTarget without regard to letter case. Both
		/// "parameter" and "param" give Parameter, and any unlisted word gives Empty. A null name
		/// throws on ToLower.
		/// </summary>
		public static Belvelio.Dom.AttributeTarget ParseTarget(string name)
		{
			Belvelio.Dom.AttributeTarget attributeTarget;
			switch (name.ToLower())
			{
			case "parameter":
			case "param":
				attributeTarget = Belvelio.Dom.AttributeTarget.Parameter;
				break;
			case "field":
				attributeTarget = Belvelio.Dom.AttributeTarget.Field;
				break;
			case "propertyindexer":
				attributeTarget = Belvelio.Dom.AttributeTarget.PropertyIndexer;
				break;
			case "propertygetaccessor":
				attributeTarget = Belvelio.Dom.AttributeTarget.PropertyGetAccessor;
				break;
			case "propertysetaccessor":
				attributeTarget = Belvelio.Dom.AttributeTarget.PropertySetAccessor;
				break;
			case "eventfield":
				attributeTarget = Belvelio.Dom.AttributeTarget.EventField;
				break;
			case "eventproperty":
				attributeTarget = Belvelio.Dom.AttributeTarget.EventProperty;
				break;
			case "eventadd":
				attributeTarget = Belvelio.Dom.AttributeTarget.EventAdd;
				break;
			case "eventremove":
				attributeTarget = Belvelio.Dom.AttributeTarget.EventRemove;
				break;
			case "event":
				attributeTarget = Belvelio.Dom.AttributeTarget.Event;
				break;
			case "property":
				attributeTarget = Belvelio.Dom.AttributeTarget.Property;
				break;
			case "return":
				attributeTarget = Belvelio.Dom.AttributeTarget.Return;
				break;
			case "type":
				attributeTarget = Belvelio.Dom.AttributeTarget.Type;
				break;
			case "assembly":
				attributeTarget = Belvelio.Dom.AttributeTarget.Assembly;
				break;
			case "module":
				attributeTarget = Belvelio.Dom.AttributeTarget.Module;
				break;
			case "class":
				attributeTarget = Belvelio.Dom.AttributeTarget.Class;
				break;
			case "struct":
				attributeTarget = Belvelio.Dom.AttributeTarget.Struct;
				break;
			case "interface":
				attributeTarget = Belvelio.Dom.AttributeTarget.Interface;
				break;
			case "enum":
				attributeTarget = Belvelio.Dom.AttributeTarget.Enum;
				break;
			case "delegate":
				attributeTarget = Belvelio.Dom.AttributeTarget.Delegate;
				break;
			case "method":
				attributeTarget = Belvelio.Dom.AttributeTarget.Method;
				break;
			default:
				attributeTarget = Belvelio.Dom.AttributeTarget.Empty;
				break;
			}
			return attributeTarget;
		}
	}
}
namespace Belvelio.VBParserToDom
{
	/// <summary>
	/// Modifier list node with no graph form; any GetGraph call throws.
	/// </summary>
	public class VBModifierAttributes : VBAST, Belvelio.ParserToDom.IModifierAttributes, Belvelio.ParserToDom.IAST
	{
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public VBModifierAttributes(antlr.BaseAST tok) : base(tok)
		{
		}
		public override Belvelio.Dom.IGraph GetGraph(Belvelio.Dom.CSharpGraph father)
		{
			throw new System.MethodAccessException("Code should never call GetGraph() on ModifierAttributes");
		}
	}
}
namespace Belvelio.VBParserToDom
{
	/// <summary>
	/// Parameter declaration list node. Each DECL_ARG child becomes one ParamDecl in the caller's
	/// collection.
	/// </summary>
	public class VBDeclArgs : VBAST, Belvelio.ParserToDom.IDeclArgs, Belvelio.ParserToDom.IAST
	{
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public VBDeclArgs(antlr.BaseAST tok) : base(tok)
		{
		}
		public override Belvelio.Dom.IGraph GetGraph(Belvelio.Dom.CSharpGraph father)
		{
			throw new System.MethodAccessException("Code should never call GetGraph() on DeclArgs");
		}
		/// <summary>
		/// Children of other types are ignored, and the declarations keep their source order. A
		/// DECL_ARG child that is not a VBDeclArg would make the cast throw.
		/// </summary>
		public Belvelio.Dom.ParamDeclCollection GetGraph(Belvelio.Dom.ParamDeclCollection graph, Belvelio.Dom.CSharpGraph father)
		{
			base.GetGraph(graph, father);
			for (Belvelio.VBParserToDom.VBAST node = (Belvelio.VBParserToDom.VBAST)getFirstChild(); node != null; node = (Belvelio.VBParserToDom.VBAST)node.getNextSibling())
			{
				if (node.Type == DECL_ARG)
				{
					graph.Add((Belvelio.Dom.ParamDecl)((Belvelio.VBParserToDom.VBDeclArg)node).GetGraph(graph));
				}
			}
			return graph;
		}
	}
}
namespace Belvelio.VBParserToDom
{
	/// <summary>
	/// Call argument list node, read by ParseInvoke to fill MethodInvokeExpr.Parameters.
	/// </summary>
	public class VBArgs : VBAST, Belvelio.ParserToDom.IArgs, Belvelio.ParserToDom.IAST
	{
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public VBArgs(antlr.BaseAST tok) : base(tok)
		{
		}
		public override Belvelio.Dom.IGraph GetGraph(Belvelio.Dom.CSharpGraph father)
		{
			throw new System.MethodAccessException("Code should never call GetGraph() on Args");
		}
		/// <summary>
		/// Each EXPR child is rebuilt as a new VBArg from its token, so the argument is parsed as
		/// an argument whatever the child's own node class is. Other children are skipped, and the
		/// order is kept.
		/// </summary>
		public Belvelio.Dom.ParamCollection GetGraph(Belvelio.Dom.ParamCollection graph, Belvelio.Dom.CSharpGraph father)
		{
			base.GetGraph(graph, father);
			for (Belvelio.VBParserToDom.VBAST node = (Belvelio.VBParserToDom.VBAST)getFirstChild(); node != null; node = (Belvelio.VBParserToDom.VBAST)node.getNextSibling())
			{
				if (node.Type == VBTokenTypes.EXPR)
				{
					graph.Add((Belvelio.Dom.Param)new Belvelio.VBParserToDom.VBArg(node._tok).GetGraph(graph));
				}
			}
			return graph;
		}
	}
}
namespace Belvelio.VBParserToDom
{
	/// <summary>
	/// Argument direction node with no graph form of its own; GetGraph always throws.
	/// </summary>
	public class VBArgDirection : VBAST, Belvelio.ParserToDom.IArgDirection, Belvelio.ParserToDom.IAST
	{
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public VBArgDirection(antlr.BaseAST tok) : base(tok)
		{
		}
		public override Belvelio.Dom.IGraph GetGraph(Belvelio.Dom.CSharpGraph father)
		{
			throw new System.MethodAccessException("Code should never call GetGraph() on ArgDirection");
		}
	}
}
namespace Belvelio.VBParserToDom
{
	/// <summary>
	/// Operator node with no graph form of its own; GetGraph always throws.
	/// </summary>
	public class VBOp : VBAST, Belvelio.ParserToDom.IOp, Belvelio.ParserToDom.IAST
	{
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public VBOp(antlr.BaseAST tok) : base(tok)
		{
		}
		public override Belvelio.Dom.IGraph GetGraph(Belvelio.Dom.CSharpGraph father)
		{
			throw new System.MethodAccessException("Code should never call GetGraph() on Op");
		}
	}
}
namespace Belvelio.VBParserToDom
{
	/// <summary>
	/// Single variable declarator that produces one Declarator with a name and an initial value.
	/// </summary>
	public class VBDeclarator : VBAST, Belvelio.ParserToDom.IDeclarator, Belvelio.ParserToDom.IAST
	{
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public VBDeclarator(antlr.BaseAST tok) : base(tok)
		{
		}
		public override Belvelio.Dom.IGraph GetGraph(Belvelio.Dom.CSharpGraph father)
		{
			throw new System.MethodAccessException("Code should never call GetGraph() on Declarator");
		}
		/// <summary>
		/// The scan starts at this node itself and then runs through its following siblings, not
		/// its children. The name and initialiser are therefore read from this node and from the
		/// nodes after it in the parent's list. If several IDENT or FullName nodes appear, the last
		/// one sets the name.
		/// </summary>
		public Belvelio.Dom.DeclaratorCollection GetGraph(Belvelio.Dom.DeclaratorCollection graph, Belvelio.Dom.CSharpGraph father)
		{
			base.GetGraph(graph, father);
			Belvelio.Dom.Declarator declarator = new Belvelio.Dom.Declarator();
			// The father is set before any parsing, so the declarator is already linked to the
			// collection while its initialiser is built.
			declarator._father = graph;
			for (Belvelio.VBParserToDom.VBAST node = this; node != null; node = (Belvelio.VBParserToDom.VBAST)node.getNextSibling())
			{
				if (node.Type == VBTokenTypes.IDENT || node.Type == VBLexerTokenTypes.FullName)
				{
					declarator.Name = node.getText();
				}
				else if (node.Type == 62)
				{
					Belvelio.VBParserToDom.VBAST initNode = (Belvelio.VBParserToDom.VBAST)node.getFirstChild();
					if (initNode != null)
					{
						if (initNode.Type == VBTokenTypes.EXPR)
						{
							try
							{
								// The expression is parsed with graph as its father, and the next
								// line then re-points it to the declarator.
								declarator.InitExpression = Belvelio.VBParserToDom.VBExpression.Parse(new Belvelio.VBParserToDom.VBExpression(initNode._tok), graph);
								declarator.InitExpression._father = declarator;
							}
							catch (System.Exception ex)
							{
								// A failure while parsing the initialiser is discarded here, so
								// InitExpression keeps its earlier value and the fallback below
								// can fill it in.
								ex.ToString();
							}
						}
						// This test runs even when the initialiser is not an EXPR, so
						// AddRootExpression can receive a null InitExpression here.
						if (!(initNode is Belvelio.VBParserToDom.VBBuiltInType) && !(initNode is Belvelio.VBParserToDom.VBObjectCreateExpr))
						{
							AddRootExpression(declarator.InitExpression, declarator.GetType(), "InitExpression");
						}
					}
				}
			}
			// After this point, InitExpression is never null. A declarator without a usable
			// initialiser is given a NullLiteral as its value.
			if (declarator.InitExpression == null)
			{
				Belvelio.Dom.NullLiteral nullLiteral = new Belvelio.Dom.NullLiteral();
				declarator.InitExpression = nullLiteral;
				declarator.InitExpression._father = declarator;
			}
			// The declarator is passed to AddDefinition under its name. When no IDENT or FullName
			// node was found, that name is whatever Declarator starts with.
			AddDefinition(declarator, declarator.Name, null);
			graph.Add(declarator);
			return graph;
		}
	}
}
namespace Belvelio.VBParserToDom
{
	/// <summary>
	/// Assignment operator node that cannot be turned into a graph directly; GetGraph throws.
	/// </summary>
	public class VBAssignOp : VBAST, Belvelio.ParserToDom.IAssignOp, Belvelio.ParserToDom.IAST
	{
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public VBAssignOp(antlr.BaseAST tok) : base(tok)
		{
		}
		public override Belvelio.Dom.IGraph GetGraph(Belvelio.Dom.CSharpGraph father)
		{
			throw new System.MethodAccessException("Code should never call GetGraph() on AssignOp");
		}
	}
}
namespace Belvelio.VBParserToDom
{
	/// <summary>
	/// Unary operator node that cannot be turned into a graph directly; GetGraph throws.
	/// </summary>
	public class VBUnaryOp : VBAST, Belvelio.ParserToDom.IUnaryOp, Belvelio.ParserToDom.IAST
	{
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public VBUnaryOp(antlr.BaseAST tok) : base(tok)
		{
		}
		public override Belvelio.Dom.IGraph GetGraph(Belvelio.Dom.CSharpGraph father)
		{
			throw new System.MethodAccessException("Code should never call GetGraph() on UnaryOp");
		}
	}
}
namespace Belvelio.VBParserToDom
{
	/// <summary>
	/// Binary operator node that cannot be turned into a graph directly; GetGraph throws.
	/// </summary>
	public class VBBinaryOp : VBAST, Belvelio.ParserToDom.IBinaryOp, Belvelio.ParserToDom.IAST
	{
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public VBBinaryOp(antlr.BaseAST tok) : base(tok)
		{
		}
		public override Belvelio.Dom.IGraph GetGraph(Belvelio.Dom.CSharpGraph father)
		{
			throw new System.MethodAccessException("Code should never call GetGraph() on BinaryOp");
		}
	}
}
namespace Belvelio.VBParserToDom
{
	/// <summary>
	/// Ternary operator node that cannot be turned into a graph directly; GetGraph throws.
	/// </summary>
	public class VBTernaryOp : VBAST, Belvelio.ParserToDom.ITernaryOp, Belvelio.ParserToDom.IAST
	{
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public VBTernaryOp(antlr.BaseAST tok) : base(tok)
		{
		}
		public override Belvelio.Dom.IGraph GetGraph(Belvelio.Dom.CSharpGraph father)
		{
			throw new System.MethodAccessException("Code should never call GetGraph() on TernaryOp");
		}
	}
}
