/*
 * Converts PHP parser syntax-tree nodes for casts, parenthesized sub-expressions, type references,
 * qualified names, parameters, arguments and primary expressions into Belvelio.Dom graph objects.
 * Most node classes pair a GetGraph(father) override, which allocates the matching graph object,
 * with a typed GetGraph(graph, father) overload that first calls the base IGraph overload and then
 * reads the node's children. Child expressions go to PhpExpression.Parse with the new graph as
 * their parent, and names are registered through AddSymbol, AddDefinition or AddBuiltInDefinition.
 * Some steps share static PhpAST state: the mno counter numbers TypeRef objects built by hand
 * here, and currentClassName stands in for "self". ParsePrimaryExpr picks a node's conversion by
 * its token type.
 */
using System;
using System.Globalization;

using Belvelio.Dom;
using System.Runtime.CompilerServices;

/// <summary>Cast Expression.</summary>
namespace Belvelio.PhpParserToDom
{
	public class PhpCastExpr : PhpExpression, Belvelio.ParserToDom.ICastExpr, Belvelio.ParserToDom.IAST
	{
        [MethodImpl(MethodImplOptions.NoInlining)] 
        public PhpCastExpr(antlr.BaseAST tok) : base(tok) { }
 
        /// <summary>
        /// Allocates an empty CastExpr and fills it through the typed overload below, which the
        /// other node classes here repeat for their own graph types.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] public override IGraph GetGraph(CSharpGraph father) { 
           CastExpr rt = new CastExpr();
           return GetGraph(rt, father); 
        }
        
        /// <summary>
        /// The first child's token text becomes the target type name, and its next sibling, when it
        /// is a PhpExpression, becomes the cast operand.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] 
        public CastExpr GetGraph(CastExpr graph, CSharpGraph father)
    	{
    		// The base IGraph overload runs before any child is read, the same order every typed
    		// overload in this document uses.
    		GetGraph((IGraph)graph, father);
     		PhpAST ch = getFirstChild();
     		if (ch != null)
     		{
     			graph.TargetType = new TypeRef();
     			// The TypeRef is built by hand rather than through PhpTypeRef, so it takes its own
     			// number from the shared PhpAST.mno counter; if mno is 7, it becomes 8 and the
     			// TypeRef's _no is 8.
     			graph.TargetType._no = PhpAST.mno = PhpAST.mno + 1;
     			graph.TargetType.TypeName = ch._tok.ToString();
     			// _father links the TypeRef back to the cast so it sits under the cast in the
     			// graph.
     			graph.TargetType._father = graph;
     			// The type name is registered as a symbol usage, not as a definition.
     			AddSymbol(graph.TargetType, graph.TargetType.TypeName);
     		}
     		ch = ch.getNextSibling();
     		if (ch != null && ch is PhpExpression)
     		{
     			// The operand is parsed with the cast graph as its parent.
     			graph.Expression = PhpExpression.Parse((PhpExpression)ch, graph);
      		}
    		return graph;
    	}
	}
}

/// <summary>Sub Expression.</summary>
namespace Belvelio.PhpParserToDom
{
	public class PhpSubExpr : PhpExpression, Belvelio.ParserToDom.ISubExpr, Belvelio.ParserToDom.IAST
	{
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] 
        public PhpSubExpr(antlr.BaseAST tok) : base(tok) { }
 
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] public override IGraph GetGraph(CSharpGraph father) { 
           SubExpr rt = new SubExpr();
           return GetGraph(rt, father); 
        }
        
        /// <summary>
        /// Only the first child is read; when it is not a PhpExpression, Expression stays unset.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] 
        public SubExpr GetGraph(SubExpr graph, CSharpGraph father)
    	{
    		GetGraph((IGraph)graph, father);
    		PhpAST ch = getFirstChild();
    		if (ch is PhpExpression)
    		{
    			graph.Expression = PhpExpression.Parse((PhpExpression)ch, graph);
    		}
    		return graph;
    	}
	}
}

/// <summary>Type Reference.</summary>
namespace Belvelio.PhpParserToDom
{
	/// <summary>A reference to a type.</summary>
	public class PhpTypeRef  : PhpExpression, Belvelio.ParserToDom.ITypeRef, Belvelio.ParserToDom.IAST
	{
        [MethodImpl(MethodImplOptions.NoInlining)] 
        public PhpTypeRef(antlr.BaseAST tok) : base(tok) { }
 
        [MethodImpl(MethodImplOptions.NoInlining)] public override IGraph GetGraph(CSharpGraph father) { 
           TypeRef rt = new TypeRef();
           return GetGraph(rt, father); 
        }
        
        /// <summary>
        /// A TYPE token takes its name from its first child's text; for any other token the
        /// existing comment below applies.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] 
        public TypeRef GetGraph(TypeRef graph, CSharpGraph father)
		{
			GetGraph((IGraph)graph, father);
			PhpAST root = this;
			if (root.Type == (int)QGrammarTokenTypes.TYPE)
			{
				graph.TypeName = root.getFirstChild().getText();
				// Inside a class whose current name is "Foo", "self" becomes "Foo"; when no class
				// name is set, the name stays "self".
				if (graph.TypeName == "self" && !string.IsNullOrEmpty(PhpAST.currentClassName))
				{
					graph.TypeName = PhpAST.currentClassName;
				}
			}
			else
			{
				// A token that is not TYPE is rewritten in place to an IDENT "var", changing the
				// tree for any later pass; TypeName keeps the text the token had before the rewrite.
				graph.TypeName = root.getText();
				root.setText("var");
				root.Type = (int)QGrammarTokenTypes.IDENT;
			}
			// Both branches register the final name, so a "self" reference is recorded under the
			// class name.
			AddSymbol(graph, graph.TypeName);
			return graph;
        }
	}
}

/// <summary>Qualified ident.</summary>
namespace Belvelio.PhpParserToDom
{
	public class PhpQualIdent : PhpExpression, Belvelio.ParserToDom.IQualIdent, Belvelio.ParserToDom.IAST
	{
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] 
        public PhpQualIdent(antlr.BaseAST tok) : base(tok) { }
       
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetFullName(PhpQualIdent qiTok)
		{
			return ConcatName(qiTok.getFirstChild(), "");
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static string ConcatName(PhpAST token, string name)
		{
			// The end of a child or sibling chain returns the accumulator unchanged, so a node
			// with no children yields an empty string.
			if (token == null)
			{
				return name;
			}
			
			// Depth-first walk: the children of a node are visited before its siblings, and the
			// text of each identifier is appended in that order, joined by ".".
			if (token.Type == (int)QGrammarTokenTypes.IDENT)
			{
				// The dot goes only between parts, so the first identifier has none before it;
				// nodes of other types add no text, but their subtrees are still walked.
				if (name != string.Empty)
					name += ".";
				name += token.getText();
			}
			name = ConcatName(token.getFirstChild(), name);
			// Siblings are reached by recursion rather than a loop, so stack depth grows with both
			// nesting depth and the number of siblings.
			name = ConcatName(token.getNextSibling(), name);
			return name;
		}		
    }
}

/// <summary>Declaration Parameter.</summary>
namespace Belvelio.PhpParserToDom
{
	/// <summary>A declaration parameter.</summary>
	public class PhpDeclArg  : PhpExpression, Belvelio.ParserToDom.IDeclArg, Belvelio.ParserToDom.IAST
	{
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] 
        public PhpDeclArg(antlr.BaseAST tok) : base(tok) { }
        
        [MethodImpl(MethodImplOptions.NoInlining)] public override IGraph GetGraph(CSharpGraph father) { 
           ParamDecl rt = new ParamDecl();
           return GetGraph(rt, father); 
        }
        
        /// <summary>
        /// Each child sets one part of the parameter: VARIABLE gives the name from its first child,
        /// BY_REF marks the direction Ref, BY_VAL gives the name from its deepest first-child
        /// descendant, and any other child is read as a declared type. A later child of the same
        /// kind overrides an earlier one.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] 
        public ParamDecl GetGraph(ParamDecl graph, CSharpGraph father)     
    	{
    		GetGraph((IGraph)graph, father);
    		for (PhpAST ch = getFirstChild(); ch != null; ch = ch.getNextSibling())
    		{
    			if (ch.Type == (int)QGrammarTokenTypes.VARIABLE)
    			{
    				graph.Name = ch.getFirstChild().getText();
    			}
    			else if (ch.Type == (int)QGrammarTokenTypes.BY_REF)
    			{
    				graph.Direction = ParamDirection.Ref;
    			}
    			else if (ch.Type == (int)QGrammarTokenTypes.BY_VAL)
    			{
    				PhpAST rootch = ch;
    				// The first-child chain is followed down to its leaf, whose text becomes the
    				// name.
    				while (rootch.getFirstChild() != null)
    				{
    					rootch = rootch.getFirstChild();
    				}
    				graph.Name = rootch.getText();
    			}
    			else
    			{
     				// Any other child is followed down its first-child chain in the same way, and
     				// the leaf text becomes the type name.
     				PhpAST rt = ch;
    				while (rt.getFirstChild() != null && rt.getFirstChild() != null)
    				{
    					rt = rt.getFirstChild();
    				}
    			
    				graph.Type = new TypeRef();
    				graph.Type._no = PhpAST.mno = PhpAST.mno + 1;
    				graph.Type.TypeName = rt.getText();
    				graph.Type._father = graph;
    				// The declared type is registered as a definition with a null type of its own.
    				AddDefinition(graph.Type, graph.Type.TypeName, null);
    			}
    		}
    		// With no type child, the type falls back to PhpAST._BaseObjectType, which is
    		// registered as a symbol usage rather than a definition.
    		if (graph.Type == null)
    		{
     			graph.Type = new TypeRef();
    			graph.Type.TypeName = PhpAST._BaseObjectType;
     			graph.Type._no = PhpAST.mno = PhpAST.mno + 1;
    			graph.Type._father = graph;
    			AddSymbol(graph.Type, PhpAST._BaseObjectType);
    		}
    		// The parameter is defined last, after Type is settled, so its definition carries
    		// either the declared or the fallback type.
    		AddDefinition(graph, graph.Name, graph.Type);
    		return graph;
        }
    }
}

/// <summary>Arg.</summary>
namespace Belvelio.PhpParserToDom
{
	public class PhpArg : PhpExpression, Belvelio.ParserToDom.IArg, Belvelio.ParserToDom.IAST
	{
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] 
        public PhpArg(antlr.BaseAST tok) : base(tok) { }
 
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] public override IGraph GetGraph(CSharpGraph father) { 
           Param rt = new Param();
           return GetGraph(rt, father); 
        }
        
        /// <summary>
        /// Only the base graph fields are set; the argument's children are not read.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] 
        public Param GetGraph(Param graph, CSharpGraph father)
    	{
    		GetGraph((IGraph)graph, father);
    		return graph;
    	}
	}
}

/// <summary>Primary Expression.</summary>
namespace Belvelio.PhpParserToDom
{
	public class PhpPrimaryExpression : PhpExpression, Belvelio.ParserToDom.IPrimaryExpression, Belvelio.ParserToDom.IAST
	{
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] 
        public PhpPrimaryExpression(antlr.BaseAST tok) : base(tok) { }
       
        [MethodImpl(MethodImplOptions.NoInlining)] 
        public static Expression ParsePrimaryExpr(PhpExpression tok, CSharpGraph father)
		{
    		Expression rt = null;
    		if (tok.Type == (int)QGrammarTokenTypes.BOOLEAN_LITERAL)
    		{
    			rt = (BooleanLiteral)tok.GetGraph(father);
    		}
    		else if (tok.Type == (int)QGrammarTokenTypes.INTEGER_LITERAL || tok.Type == (int)QGrammarTokenTypes.LONG_LITERAL)
    		{
    			rt = (IntegerLiteral)tok.GetGraph(father);
    		}
    		else if (tok.Type == (int)QGrammarTokenTypes.REAL_LITERAL || tok.Type == (int)QGrammarTokenTypes.DOUBLE_LITERAL || tok.Type == (int)QGrammarTokenTypes.SINGLE_LITERAL || tok.Type == (int)QGrammarTokenTypes.DECIMAL_LITERAL)
    		{
    			rt = (StringLiteral)tok.GetGraph(father);
    		}
    		else if (tok.Type == (int)QGrammarTokenTypes.STRING_LITERAL || tok.Type == (int)QGrammarTokenTypes.CHAR_LITERAL)
    		{
    			rt = (StringLiteral)tok.GetGraph(father);
    		}
    		else if (tok.Type == (int)QGrammarTokenTypes.NULL_LITERAL)
    		{
    			rt = (NullLiteral)tok.GetGraph(father);
    		}
    		else if (tok.Type == (int)QGrammarTokenTypes.OBJECT_CREATE_EXPR)
    		{
    			rt = (ObjectCreateExpr)tok.GetGraph(father);
    		}
    		else if (tok is PhpArrayInitExpr)
    		{
    			rt = (ArrayInitializer)tok.GetGraph(father);
    		}
    		else if (tok.Type == (int)QGrammarTokenTypes.MINUS || tok.Type == (int)QGrammarTokenTypes.PLUS)
    		{
    			// Unary plus or minus is returned as a general Expression with no narrower cast.
    			rt = (Expression)tok.GetGraph(father);
    		}
    		return rt;
        }
	}
}

namespace Belvelio.PhpParserToDom
{
	/// <summary>Identifier.</summary>
	public class PhpIdent : PhpPrimaryExpression, Belvelio.ParserToDom.IIdent, Belvelio.ParserToDom.IAST
	{
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] 
        public PhpIdent(antlr.BaseAST tok) : base(tok) { }
 
        /// <summary>
        /// The reference is filled in by hand rather than through the base IGraph overload. The
        /// identifier text becomes VariableName, while father and LinePragma are copied directly,
        /// and the name is registered as a symbol usage.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] public override IGraph GetGraph(CSharpGraph father) { 
          UnknownReference rt = new UnknownReference();
          rt.VariableName = getText();
          rt._father = father;
          rt.LinePragma = LinePragma;
          
          AddSymbol(rt, rt.VariableName);
           return rt; 
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string GetName(PhpIdent qiTok)
		{
			return qiTok.getText();
		}
    }
}

/// <summary>Built-in Type.</summary>
namespace Belvelio.PhpParserToDom
{
	public class PhpBuiltInType : PhpPrimaryExpression, Belvelio.ParserToDom.IBuiltInType, Belvelio.ParserToDom.IAST
	{
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] 
        public PhpBuiltInType(antlr.BaseAST tok) : base(tok) { }
 
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] public override IGraph GetGraph(CSharpGraph father) { 
           BuiltInType rt = new BuiltInType();
           return GetGraph(rt, father); 
        }
        
        /// <summary>
        /// The token text becomes the type name, and whatever AddBuiltInDefinition returns for that
        /// name is stored as the Definition.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] 
        public BuiltInType GetGraph(BuiltInType graph, CSharpGraph father)
		{
    		GetGraph((IGraph)graph, father);
    		graph.TypeName = getText();
    		graph.Definition = AddBuiltInDefinition(graph.TypeName);
    		return graph;
        }
	}
}

/// <summary>This Reference.</summary>
namespace Belvelio.PhpParserToDom
{
	public class PhpThisRefExpr : PhpPrimaryExpression, Belvelio.ParserToDom.IThisRefExpr, Belvelio.ParserToDom.IAST
	{
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] 
        public PhpThisRefExpr(antlr.BaseAST tok) : base(tok) { }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] public override IGraph GetGraph(CSharpGraph father) { 
           ThisRef rt = new ThisRef();
           return GetGraph(rt, father); 
        }
        
        /// <summary>
        /// A this reference carries only the base graph fields; no children are read.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] 
        public ThisRef GetGraph(ThisRef graph, CSharpGraph father)
    	{
    		GetGraph((IGraph)graph, father);
    		return graph;
        }
	}
}

/// <summary>Base Reference.</summary>
namespace Belvelio.PhpParserToDom
{
	public class PhpBaseRefExpr : PhpPrimaryExpression, Belvelio.ParserToDom.IBaseRefExpr, Belvelio.ParserToDom.IAST
	{
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] 
        public PhpBaseRefExpr(antlr.BaseAST tok) : base(tok) { }
 
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] public override IGraph GetGraph(CSharpGraph father) { 
           BaseRef rt = new BaseRef();
           return GetGraph(rt, father); 
        }
        
        /// <summary>
        /// A base reference likewise carries only the base graph fields.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] 
        public BaseRef GetGraph(BaseRef graph, CSharpGraph father)
    	{
    		GetGraph((IGraph)graph, father);
    		return graph;
        }
	}
}

/// <summary>Array Create. It is the way to create a new array.</summary>
namespace Belvelio.PhpParserToDom
{
	public class PhpArrayCreateExpr : PhpPrimaryExpression, Belvelio.ParserToDom.IArrayCreateExpr, Belvelio.ParserToDom.IAST
	{
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] 
        public PhpArrayCreateExpr(antlr.BaseAST tok) : base(tok) { }
 
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] public override IGraph GetGraph(CSharpGraph father) { 
           ArrayCreateExpr rt = new ArrayCreateExpr();
           return GetGraph(rt, father); 
        }
        
        /// <summary>
        /// Walks the children once. A nested PhpArrayCreateExpr supplies size expressions, a type
        /// reference or a name or literal node supplies CreateType, and a PhpArrayInitExpr supplies
        /// the initializer. Any other expression is appended to an initializer created on demand.
        /// Afterwards, DimensionCount is derived from the sizes and the initializer's nesting.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] 
        public ArrayCreateExpr GetGraph(ArrayCreateExpr graph, CSharpGraph father)
	{
     		GetGraph((IGraph)graph, father);
     		PhpAST ast = getFirstChild();
    		while (ast != null)
    		{
    			// A nested array-create child contributes its children as size expressions, each
    			// parsed and added to Sizes.
    			if (ast is PhpArrayCreateExpr)
    			{
    				PhpAST ch = ast.getFirstChild();
    				if (ch != null)
    				{
    					// Sizes gets its _father only when the nested node has at least one child.
    					graph.Sizes._father = graph;
    				}
    				for (; ch != null; ch = ch.getNextSibling())
    				{
    					if (ch is PhpExpression)
    					{
    						graph.Sizes.Add(PhpExpression.Parse((PhpExpression)ch, graph));
    					}
    				}
    				// This branch advances ast itself, because the continue skips the shared
    				// sibling step at the end of the loop.
    				ast = ast.getNextSibling();
    				continue;
    			}
    			else if (ast is PhpTypeRef)
    			{
    				// A later type child replaces an earlier CreateType.
    				graph.CreateType = (TypeRef)((PhpTypeRef)ast).GetGraph(graph);
    			}
    			else if (ast is PhpBuiltInType || ast is PhpQualIdent || ast is PhpIdent || ast is PhpIntegerLiteral || ast is PhpRealLiteral || ast is PhpStringLiteral || ast is PhpBooleanLiteral || ast is PhpCharLiteral)
    			{
    				// Name and literal nodes are wrapped in a new PhpTypeRef built from the same
    				// token, so CreateType comes from PhpTypeRef's type-name handling. These class
    				// checks must come before the PhpExpression branch, because all of these
    				// classes derive from PhpExpression and would otherwise be parsed as elements.
    				graph.CreateType = (TypeRef)new PhpTypeRef(ast._tok).GetGraph(graph);
    			}
    			else if (ast is PhpArrayInitExpr)
    			{
    				// An explicit initializer node replaces any initializer built so far from
    				// loose elements.
    				graph.Initializer = (ArrayInitializer)((PhpArrayInitExpr)ast).GetGraph(graph);
    			}
    			else if (ast is PhpExpression)
    			{
    				// The initializer is created on the first loose element only; later elements
    				// reuse it.
    				if (graph.Initializer == null)
    				{
    					graph.Initializer = new ArrayInitializer();
    					graph.Initializer._father = graph;
    				}
    				// Elements are parsed with this array node as their parent.
    				graph.Initializer.InitialValues.Add(PhpExpression.Parse((PhpExpression)ast, graph));
    			}
    			ast = ast.getNextSibling();
    		}
    		// DimensionCount starts as the number of size expressions, so two sizes with a flat or
    		// empty initializer give 2.
    		graph.DimensionCount = graph.Sizes.Count;
    		if (graph.Initializer != null && graph.Initializer.InitialValues.Count > 0)
    		{
    			// When the first element is itself an array, the nesting depth is used as the
    			// dimension count if it is larger; for three nested one-level arrays and no sizes,
    			// DimensionCount becomes 2.
    			if (graph.Initializer.InitialValues[0] is ArrayInitializer || graph.Initializer.InitialValues[0] is ArrayCreateExpr)
    			{
    				int depth = InitializerDepth(graph.Initializer);
    				if (depth > graph.DimensionCount)
    				{
    					graph.DimensionCount = depth;
    				}
    			}
    		}
    		return graph;
        }
	}
}

/// <summary>TypeOf. It represents the typeof unary operator.</summary>
namespace Belvelio.PhpParserToDom
{
	public class PhpTypeOfExpr : PhpPrimaryExpression, Belvelio.ParserToDom.ITypeOfExpr, Belvelio.ParserToDom.IAST
	{
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] 
        public PhpTypeOfExpr(antlr.BaseAST tok) : base(tok) { }
 
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] public override IGraph GetGraph(CSharpGraph father) { 
           TypeOfExpr rt = new TypeOfExpr();
           return GetGraph(rt, father); 
        }
        
        /// <summary>
        /// Each child whose token type is TYPE_OF is converted through PhpTypeRef, so the last one
        /// wins. Such a child must be a PhpTypeRef, or the cast throws.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] 
        public TypeOfExpr GetGraph(TypeOfExpr graph, CSharpGraph father)
		{
			GetGraph((IGraph)graph, father);
			for (PhpAST ast = getFirstChild(); ast != null; ast = ast.getNextSibling())
			{
				if (ast.Type == (int)QGrammarTokenTypes.TYPE_OF)
				{
					graph.Type = (TypeRef)((PhpTypeRef)ast).GetGraph(graph);
				}
			}
			return graph;
        }
	}
}

/// <summary>Checked. It represents the statement checked.</summary>
namespace Belvelio.PhpParserToDom
{
	/// <summary>
	/// Only the constructor is defined, so graph conversion is inherited from the base classes.
	/// </summary>
	public class PhpCheckedExpr : PhpPrimaryExpression, Belvelio.ParserToDom.ICheckedExpr, Belvelio.ParserToDom.IAST
	{
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] 
        public PhpCheckedExpr(antlr.BaseAST tok) : base(tok) { }
	}
}

/// <summary>Unchecked. It represents the statement unchecked.</summary>
namespace Belvelio.PhpParserToDom
{
	/// <summary>
	/// Only the constructor is defined, so graph conversion is inherited from the base classes.
	/// </summary>
	public class PhpUncheckedExpr : PhpPrimaryExpression, Belvelio.ParserToDom.IUncheckedExpr, Belvelio.ParserToDom.IAST
	{
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] 
        public PhpUncheckedExpr(antlr.BaseAST tok) : base(tok) { }
	}
}

/// <summary>Primitive Expression.</summary>
namespace Belvelio.PhpParserToDom
{
	/// <summary>
	/// Only the constructor is defined; the literal classes derived from it supply their own
	/// GetGraph.
	/// </summary>
	public class PhpPrimitiveExpr : PhpPrimaryExpression, Belvelio.ParserToDom.IPrimitiveExpr, Belvelio.ParserToDom.IAST
	{
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] 
        public PhpPrimitiveExpr(antlr.BaseAST tok) : base(tok) { }
	}
}

/// <summary>Boolean Literal.</summary>
namespace Belvelio.PhpParserToDom
{
	public class PhpBooleanLiteral : PhpPrimitiveExpr, Belvelio.ParserToDom.IBooleanLiteral, Belvelio.ParserToDom.IAST
	{
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] 
        public PhpBooleanLiteral(antlr.BaseAST tok) : base(tok) { }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] public override IGraph GetGraph(CSharpGraph father) { 
           BooleanLiteral rt = new BooleanLiteral();
           return GetGraph(rt, father); 
        }
        
        /// <summary>
        /// Only the text true in any letter case gives true, so "TRUE" and "True" give true, while
        /// "false" or any other text gives false. ResultType is always the built-in bool
        /// definition.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] 
        public BooleanLiteral GetGraph(BooleanLiteral graph, CSharpGraph father)
		{
    		GetGraph((IGraph)graph, father);
    		string token = getText();
            if (token.ToUpper() == "TRUE")
            {
                graph.Value = true;
            }
            else
            {
				graph.Value = false;
            }
    		graph.ResultType = AddBuiltInDefinition("bool");
    		return graph;
        }
	}
}

/// <summary>IntegerLiteral Literal.</summary>
namespace Belvelio.PhpParserToDom
{
	public class PhpIntegerLiteral : PhpPrimitiveExpr, Belvelio.ParserToDom.IIntegerLiteral, Belvelio.ParserToDom.IAST
	{
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] 
        public PhpIntegerLiteral(antlr.BaseAST tok) : base(tok) { }
 
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] public override IGraph GetGraph(CSharpGraph father) { 
           IntegerLiteral rt = new IntegerLiteral();
           return GetGraph(rt, father); 
        }
        
        /// <summary>
        /// Text that ends in u or U first has that letter removed. Text then starting with "0x" is
        /// parsed as a hexadecimal int, text ending in an uppercase L drops the L and is parsed as
        /// a long, and all other text is parsed as a long. For example, "0x1Fu" becomes "0x1F",
        /// then "1F", and gives 31.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] 
        public IntegerLiteral GetGraph(IntegerLiteral graph, CSharpGraph father)
		{
    		GetGraph((IGraph)graph, father);
    		string token = getText();
            if (token.EndsWith("u", StringComparison.OrdinalIgnoreCase))
            {
                token = token.Substring(0, token.Length - 1);
            }
            if (token.StartsWith("0x", StringComparison.OrdinalIgnoreCase))
            {
                string strToConvert = token.Substring(2, token.Length - 2);
                try
                {
                   // HexNumber takes the digits as two's-complement bits, so "FFFFFFFF" gives -1
                   // rather than overflowing. Any parse exception is caught, leaving Value as it
                   // was.
                   graph.Value = int.Parse(strToConvert,
                       System.Globalization.NumberStyles.HexNumber);
                }
                catch
                {
                }
            }
            else if (token.EndsWith("L"))
            {
                // Only an uppercase L reaches this branch, because this test is case-sensitive,
                // unlike the u and 0x tests; "10L" parses to 10.
                string strToConvert = token.Substring(0, token.Length - 1);
                try
                {
                   graph.Value = long.Parse(strToConvert,
                       System.Globalization.NumberStyles.Integer);
                }
                catch
                {
                }
            }
            else
            {
               try
               {
                   // NumberStyles.Integer accepts surrounding white space and a leading sign, so
                   // "-42" gives -42. As in the other branches, a failed parse leaves Value
                   // unchanged.
                   graph.Value = long.Parse(getText(),
                       System.Globalization.NumberStyles.Integer);
               }
               catch
               {
               }
            }
    		// Every path records the built-in int definition as ResultType, including the long
    		// branches and failed parses.
    		graph.ResultType = AddBuiltInDefinition("int");
    		return graph;
		}
	}
}
