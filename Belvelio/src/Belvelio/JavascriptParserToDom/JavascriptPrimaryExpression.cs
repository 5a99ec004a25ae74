/*
 * Converts primary-expression nodes of a JavaScript parse tree into Dom graph nodes.
 * ParsePrimaryExpr picks a case from the token type or the node's class and calls that node's
 * GetGraph with the parent graph, casting the result to the expected Dom type. Most subclasses
 * override GetGraph(father) to create a fresh Dom node and pass it to a typed GetGraph(graph,
 * father) overload. That overload first runs base.GetGraph for the shared fields, then fills in
 * values from the token text or from child nodes. Literal classes also attach a built-in result
 * type through AddBuiltInDefinition, while array and object creation walk their sibling children
 * to collect types, sizes, arguments and initializers.
 */
using System;
using Belvelio.Dom;
using Belvelio.ParserToDom;
using BelvelioAntlrParser;
using antlr;

namespace Belvelio.JavascriptParserToDom
{
	/// <summary>
	/// Common base for the primary-expression node classes below; it adds no state of its own
	/// beyond what JavascriptExpression provides.
	/// </summary>
	public class JavascriptPrimaryExpression : JavascriptExpression, ParserToDom.IPrimaryExpression
	{
		/// <summary>
		/// Constructor.
		/// </summary>

		public JavascriptPrimaryExpression(antlr.BaseAST tok)
			: base(tok)
		{
		}

		/// <summary>
		/// Gets the <see cref="Belvelio.Dom.Expression"/> by parsing the primary expression tok.
		/// </summary>
		public static Dom.Expression ParsePrimaryExpr(JavascriptExpression tok, Dom.CSharpGraph father)
		{
			// The checks run in order and the first match wins, so a node whose type matches an
			// earlier case is never tested against the class checks further down. If nothing
			// matches, the method returns null. Each cast requires the node's GetGraph to return
			// exactly that Dom type; otherwise the cast throws InvalidCastException. For example,
			// a NUM_INT or HEX_DIGIT token both yield an IntegerLiteral, and an IDENT token or any
			// JavascriptQualIdent yields an UnknownReference.
			Expression par = null;
			if (tok.Type == JavascriptParserTokenTypes.BOOLEAN)
				par = (BooleanLiteral)tok.GetGraph(father);
			else if (tok.Type == JavascriptParserTokenTypes.NUM_INT)
				par = (IntegerLiteral)tok.GetGraph(father);
			else if (tok.Type == JavascriptParserTokenTypes.HEX_DIGIT)
				par = (IntegerLiteral)tok.GetGraph(father);
			else if (tok.Type == JavascriptParserTokenTypes.NUM_FLOAT || tok.Type == JavascriptParserTokenTypes.NUM_DOUBLE || tok.Type == JavascriptParserTokenTypes.NUM_LONG)
				par = (RealLiteral)tok.GetGraph(father);
			else if (tok.Type == JavascriptParserTokenTypes.STRING_LITERAL)
				par = (StringLiteral)tok.GetGraph(father);
			else if (tok.Type == JavascriptParserTokenTypes.CHAR_LITERAL)
				par = (CharLiteral)tok.GetGraph(father);
			else if (tok.Type == JavascriptParserTokenTypes.TOKEN_NULL)
				par = (NullLiteral)tok.GetGraph(father);
			else if (tok.Type == JavascriptParserTokenTypes.IDENT || tok is JavascriptQualIdent)
				par = (UnknownReference)tok.GetGraph(father);
			else if (tok is JavascriptBuiltInType)
				par = (BuiltInType)tok.GetGraph(father);
			else if (tok.Type == JavascriptParserTokenTypes.THIS)
				par = (ThisRef)tok.GetGraph(father);
			else if (tok.Type == JavascriptParserTokenTypes.NEW)
			{
				// For NEW, the second child decides the kind of creation. When it is an
				// ARRAY_DECLARATOR the node becomes an ArrayCreateExpr. When there is no first
				// child, no second child, or the second child is anything else, it becomes an
				// ObjectCreateExpr.
				JavascriptAST child = tok.getFirstChild();
				if (child != null)
				{
					child = child.getNextSibling();
					if (child != null && child.Type == JavascriptParserTokenTypes.ARRAY_DECLARATOR)
						par = (ArrayCreateExpr)tok.GetGraph(father);
					else
						par = (ObjectCreateExpr)tok.GetGraph(father);
				}
				else
					par = (ObjectCreateExpr)tok.GetGraph(father);

			}
			else if (tok is JavascriptArrayInitExpr)
				par = (ArrayInitializer)tok.GetGraph(father);
			else if (tok.Type == JavascriptParserTokenTypes.TYPEOF)
				par = (TypeOfExpr)tok.GetGraph(father);
			else if (tok.Type == JavascriptParserTokenTypes.INC || tok.Type == JavascriptParserTokenTypes.REGEXPR)
				par = (BooleanLiteral)tok.GetGraph(father);

			return par;
		}

	}	// end of JavascriptPrimaryExpression class

	public class JavascriptIdent : JavascriptPrimaryExpression, ParserToDom.IIdent
	{
		/// <summary>
		/// Constructor.
		/// </summary>
		public JavascriptIdent(antlr.BaseAST tok)
			: base(tok)
		{
		}

		/// <summary>
		/// Gets the <see cref="Belvelio.Dom.UnknownReference"/> graph for this identifier.
		/// </summary>
		public override Dom.IGraph GetGraph(Dom.CSharpGraph father)
		{
			// Unlike the other overrides, this one does not call a base GetGraph: it sets the
			// father and LinePragma itself. It then registers the identifier text as a symbol for
			// the new reference through AddSymbol.
			Dom.UnknownReference graph = new UnknownReference();
			graph.VariableName = getText();
			graph._father = father;
			graph.LinePragma = LinePragma;
			AddSymbol(graph, graph.VariableName);
			return graph;
		}

		/// <summary>
		/// Gets the toString of a Java Identifier.
		/// </summary>
		/// <param name="qiTok"> the identifier to get the name</param>
		/// <returns>Returns the name of the identifier.</returns>
		public static string GetName(JavascriptIdent qiTok)
		{
			// Returns the raw token text with no qualification or trimming.
			return qiTok.getText();
		}
	}	// end of JavascriptIdent

	public class JavascriptBuiltInType : JavascriptPrimaryExpression, ParserToDom.IBuiltInType
	{
		//***************************************************
		// PUBLIC API
		//***************************************************
		public JavascriptBuiltInType(antlr.BaseAST tok)
			: base(tok)
		{
		}

		/// <summary>
		/// Delegates to the typed overload so that callers which already hold a BuiltInType can
		/// fill it in place.
		/// </summary>
		public override Dom.IGraph GetGraph(Dom.CSharpGraph father)
		{
			Dom.BuiltInType graph = new BuiltInType();
			return GetGraph(graph, father);
		}

		public Dom.BuiltInType GetGraph(Dom.BuiltInType graph, Dom.CSharpGraph father)
		{
			base.GetGraph(graph, father);
			graph.TypeName = getText();
			// The type name is the token text itself, and the Definition comes from the built-in
			// table keyed by that name.
			graph.Definition = AddBuiltInDefinition(graph.TypeName);
			return graph;
		}
	}	// end of JavascriptBuiltInType class


	public class JavascriptThisRefExpr : JavascriptPrimaryExpression, ParserToDom.IThisRefExpr
	{
		//***************************************************
		// PUBLIC API
		//***************************************************
		public JavascriptThisRefExpr(antlr.BaseAST tok)
			: base(tok)
		{
		}

		public override Dom.IGraph GetGraph(Dom.CSharpGraph father)
		{
			// A this-reference carries no data beyond the shared fields that base.GetGraph sets.
			Dom.ThisRef graph = new ThisRef();
			return GetGraph(graph, father);
		}

		public Dom.ThisRef GetGraph(Dom.ThisRef graph, Dom.CSharpGraph father)
		{
			base.GetGraph(graph, father);
			return graph;
		}
	}	// end of JavascriptThisRefExpr class


	public class JavascriptBaseRefExpr : JavascriptPrimaryExpression, ParserToDom.IBaseRefExpr
	{
		//***************************************************
		// PUBLIC API
		//***************************************************
		public JavascriptBaseRefExpr(antlr.BaseAST tok)
			: base(tok)
		{
		}

		public override Dom.IGraph GetGraph(Dom.CSharpGraph father)
		{
			// Same pattern as the this-reference: only the shared fields are filled in.
			Dom.BaseRef graph = new BaseRef();
			return GetGraph(graph, father);
		}

		public Dom.BaseRef GetGraph(Dom.BaseRef graph, Dom.CSharpGraph father)
		{
			base.GetGraph(graph, father);
			return graph;
		}
	}	// end of JavascriptBaseRefExpr class



	public class JavascriptArrayCreateExpr : JavascriptPrimaryExpression, IArrayCreateExpr
	{
		//***************************************************
		// PUBLIC API
		//***************************************************
		public JavascriptArrayCreateExpr(antlr.BaseAST tok)
			: base(tok)
		{
		}

		public override Dom.IGraph GetGraph(Dom.CSharpGraph father)
		{
			Dom.ArrayCreateExpr graph = new ArrayCreateExpr();
			return GetGraph(graph, father);
		}

		/// <summary>
		/// Walks each child in sibling order. A nested array-create child holds the dimension
		/// sizes, a type or literal child sets CreateType, and any other non-index child
		/// contributes to the initializer. Sizes are appended to graph.Sizes in the order they are
		/// met, which fixes the dimension order.
		/// </summary>
		public Dom.ArrayCreateExpr GetGraph(Dom.ArrayCreateExpr graph, Dom.CSharpGraph father)
		{
			base.GetGraph(graph, father);
			JavascriptAST child = getFirstChild();

			while (child != null)
			{
				if (child is JavascriptArrayCreateExpr)
				{
					// this is used for int[4][] situations
					JavascriptAST grandChild = child.getFirstChild();
					// If the grandchild is an INDEX_OP, its sizes are read directly. Otherwise the
					// loop descends through the chain of nested array-create nodes, reading sizes
					// from any INDEX_OP sibling at each level, and finally reads sizes from
					// whatever node remains at the bottom of the chain.
					if (grandChild != null)
					{
						if (grandChild.Type == JavascriptParserTokenTypes.INDEX_OP)
							new JavascriptIndexerExpr(grandChild._tok).ParseIndexerSizes(graph.Sizes);// one token of array indexer
						else
						{
							while (grandChild is JavascriptArrayCreateExpr)
							{
								if (grandChild.getNextSibling() != null && grandChild.getNextSibling().Type == JavascriptParserTokenTypes.INDEX_OP)
									new JavascriptIndexerExpr(grandChild.getNextSibling()._tok).ParseIndexerSizes(graph.Sizes);
								grandChild = grandChild.getFirstChild();
							}
							if (grandChild != null)
								new JavascriptIndexerExpr(grandChild._tok).ParseIndexerSizes(graph.Sizes);
						}
						// Setting the father links the collected sizes into the tree under this
						// array node.
						graph.Sizes._father = graph; // make sure that the array sizes are added to the ast
					}
				}
				else
				{
					// These are two separate ifs, so a later matching child overwrites an earlier
					// CreateType. Identifier, built-in and literal children are wrapped in a new
					// JavascriptTypeRef built from the same token, so they are read as the element
					// type.
					if (child is JavascriptTypeRef)
						graph.CreateType = (TypeRef)((JavascriptTypeRef)child).GetGraph(graph);
					if (child is JavascriptBuiltInType || child is JavascriptQualIdent || child is JavascriptIdent || child is JavascriptIntegerLiteral || child is JavascriptRealLiteral || child is JavaStringLiteral || child is JavascriptBooleanLiteral || child is JavascriptCharLiteral)
						graph.CreateType = (TypeRef)((new JavascriptTypeRef(child._tok)).GetGraph(graph));
					else if (child.Type != JavascriptParserTokenTypes.INDEX_OP)
					{
						// An explicit array-initializer child replaces Initializer outright. Any
						// other expression child is appended to an initializer that is created on
						// first use and parented to this array node. For example, two bare
						// expression children produce one ArrayInitializer holding two values.
						if (child is JavascriptArrayInitExpr)
							graph.Initializer = (ArrayInitializer)((JavascriptArrayInitExpr)child).GetGraph(graph);
						else if (child is JavascriptExpression)
						{
							if (graph.Initializer == null)
							{
								graph.Initializer = new ArrayInitializer();
								graph.Initializer._father = graph;
							}
							graph.Initializer.InitialValues.Add(JavascriptExpression.Parse((JavascriptExpression)child, graph));
						}
					}
				}
				child = child.getNextSibling();
			}
			// Dimensions start from the number of size expressions collected. With nested
			// initializers, the nesting depth is used instead when it is larger. For example,
			// three one-level inner initializers with no sizes give a DimensionCount of 2.
			graph.DimensionCount = graph.Sizes.Count;
			if (graph.Initializer != null && graph.Initializer.InitialValues.Count > 0)
			{
				// Depth is only computed when the first initial value is itself nested; a flat
				// initializer keeps the size-based count.
				if (graph.Initializer.InitialValues[0] is ArrayInitializer || graph.Initializer.InitialValues[0] is ArrayCreateExpr)
				{
					int depth = InitializerDepth(graph.Initializer);
					if (depth > graph.DimensionCount)
						graph.DimensionCount = depth;
				}
			}

			return graph;
		}
	}	// end of JavascriptArrayCreateExpr class

	public class JavascriptObjectCreateExpr : JavascriptPrimaryExpression, ParserToDom.IObjectCreateExpr
	{

		public JavascriptObjectCreateExpr(antlr.BaseAST tok)
			: base(tok)
		{
		}

		public override Dom.IGraph GetGraph(Dom.CSharpGraph father)
		{
			Dom.ObjectCreateExpr graph = new ObjectCreateExpr();
			return GetGraph(graph, father);
		}

		/// <summary>
		/// Children are processed in sibling order. An ARGLIST fills graph.Parameters in place. A
		/// TYPE node, qualified identifier or built-in type sets CreateType, and a later one
		/// overwrites an earlier one. A member list becomes the anonymous body.
		/// </summary>
		public Dom.ObjectCreateExpr GetGraph(Dom.ObjectCreateExpr graph, Dom.CSharpGraph father)
		{
			base.GetGraph(graph, father);
			JavascriptAST child = getFirstChild();

			while (child != null)
			{
				if (child.Type == JavascriptMonkeyRoutineParserTokenTypes.ARGLIST)
					((JavascriptArgs)child).GetGraph(graph.Parameters, graph);
				else if (child.Type == JavascriptMonkeyRoutineParserTokenTypes.TYPE)
					graph.CreateType = (TypeRef)(new JavascriptTypeRef(child._tok)).GetGraph(graph);
				else if (child is JavascriptQualIdent)
					graph.CreateType = (TypeRef)(new JavascriptTypeRef(child._tok)).GetGraph(graph);
				else if (child is JavascriptBuiltInType)
					graph.CreateType = (TypeRef)(new JavascriptTypeRef(child._tok)).GetGraph(graph);
				else if (child is JavascriptMembers)
					graph.AnonymousBody = (MemberDeclCollection)(new JavascriptMembers(child._tok)).GetGraph(graph);
				child = child.getNextSibling();
			}
            // Every object creation gets a fresh Definition for its constructor, whatever children
            // were found.
            graph.ConstructorDefinition = new GARVILIO.CSharp.SymbolTable.Definition();
			// The node is registered as a root expression under its runtime Dom type with the
			// label "InitExpression".
			AddRootExpression(graph, graph.GetType(), "InitExpression");
			return graph;
		}
	}	// end of JavascriptObjectCreateExpr class

	public class JavascriptTypeOfExpr : JavascriptPrimaryExpression, ITypeOfExpr
	{
		//***************************************************
		// Constructor
		//***************************************************
		public JavascriptTypeOfExpr(antlr.BaseAST tok)
			: base(tok)
		{
		}

		public override Dom.IGraph GetGraph(Dom.CSharpGraph father)
		{
			Dom.TypeOfExpr graph = new TypeOfExpr();
			return GetGraph(graph, father);
		}

		/// <summary>
		/// Only TYPE children are read, and the last one wins. With no TYPE child, Type is left
		/// unset. The direct cast requires such a child to be a JavascriptTypeRef.
		/// </summary>
		public Dom.TypeOfExpr GetGraph(Dom.TypeOfExpr graph, Dom.CSharpGraph father)
		{
			base.GetGraph(graph, father);
			for (JavascriptAST child = getFirstChild(); child != null; child = child.getNextSibling())
			{
				if (child.Type == JavascriptParserTokenTypes.TYPE)
					graph.Type = (TypeRef)((JavascriptTypeRef)child).GetGraph(graph);
			}

			return graph;
		}

	}	// end of JavascriptTypeOfExpr class

	/// <summary>
	/// Adds no members; graph building falls back to the inherited GetGraph.
	/// </summary>
	public class JavascriptCheckedExpr : JavascriptPrimaryExpression, ICheckedExpr
	{
		public JavascriptCheckedExpr(antlr.BaseAST tok)
			: base(tok)
		{
		}
	}	// end of JavascriptCheckedExpr class

	/// <summary>
	/// Adds no members; it relies entirely on the inherited behaviour.
	/// </summary>
	public class JavaUncheckedExpr : JavascriptPrimaryExpression, IUncheckedExpr
	{
		public JavaUncheckedExpr(antlr.BaseAST tok)
			: base(tok)
		{
		}
	}	// end of JavaUncheckedExpr class

	/// <summary>
	/// Shared base for the literal classes below; it adds no behaviour itself.
	/// </summary>
	public class JavascriptPrimitiveExpr : JavascriptPrimaryExpression, IPrimitiveExpr
	{
		public JavascriptPrimitiveExpr(antlr.BaseAST tok)
			: base(tok)
		{
		}
	}	// end of JavascriptPrimitiveExpr class

	public class JavascriptBooleanLiteral : JavascriptPrimitiveExpr, ParserToDom.IBooleanLiteral
	{
		public JavascriptBooleanLiteral(antlr.BaseAST tok)
			: base(tok)
		{
		}

		public override Dom.IGraph GetGraph(Dom.CSharpGraph father)
		{
			Dom.BooleanLiteral booleanLiteral;
			booleanLiteral = new BooleanLiteral();
			return GetGraph(booleanLiteral, father);
		}

		/// <summary>
		/// Only the text "true", compared case-insensitively, gives true. Any other text, such as
		/// "false" or "True1", gives false. The result type is always the built-in "bool".
		/// </summary>
		public Dom.BooleanLiteral GetGraph(Dom.BooleanLiteral graph, Dom.CSharpGraph father)
		{
			base.GetGraph(graph, father);
			string strVal = getText();
			if (strVal.ToUpper() == "TRUE")
				graph.Value = true;
			else
				graph.Value = false;
			graph.ResultType = AddBuiltInDefinition("bool");
			return graph;
		}
	}	// end of JavascriptBooleanLiteral class


	public class JavascriptIntegerLiteral : JavascriptPrimitiveExpr, IIntegerLiteral
	{
		public JavascriptIntegerLiteral(antlr.BaseAST tok)
			: base(tok)
		{
		}

		public override Dom.IGraph GetGraph(Dom.CSharpGraph father)
		{
			Dom.IntegerLiteral integerLiteral;
			integerLiteral = new IntegerLiteral();
			return GetGraph(integerLiteral, father);
		}

		/// <summary>
		/// Trims one trailing u or U, then chooses a branch. Text starting with 0x is parsed as hex
		/// into Int32: "0x1Fu" becomes "1F", which gives 31. Text ending in an uppercase L has the
		/// L removed and is parsed as Int64: "10L" gives 10. Any other text is parsed from the full
		/// token text. A failed parse is swallowed, so Value stays as it was. The result type is
		/// "int" in every branch.
		/// </summary>
		public Dom.IntegerLiteral GetGraph(Dom.IntegerLiteral graph, Dom.CSharpGraph father)
		{
			base.GetGraph(graph, father);
			string strVal = getText();
			if (strVal.EndsWith("u", StringComparison.OrdinalIgnoreCase))
				strVal = strVal.Substring(0, strVal.Length - 1);	// eliminate the 'u' for unsigned ints
			if (strVal.StartsWith("0x", StringComparison.OrdinalIgnoreCase))
			{
				string hexString = strVal.Substring(2, strVal.Length - 2);
				try
				{
					graph.Value = Int32.Parse(hexString, System.Globalization.NumberStyles.HexNumber);
				}
				catch
				{
				}
			}
			else if (strVal.EndsWith("L"))
			{
				string longVal = strVal.Substring(0, strVal.Length - 1);
				try
				{
					graph.Value = System.Int64.Parse(longVal, System.Globalization.NumberStyles.Integer);
				}
				catch
				{
				}

			}
			else
			{
				try
				{
					graph.Value = Int64.Parse(getText(), System.Globalization.NumberStyles.Integer);
				}
				catch
				{
				}
			}

			graph.ResultType = AddBuiltInDefinition("int");

			return graph;
		}
	}	// end of JavascriptIntegerLiteral class


    public class JavascriptRealLiteral : JavascriptPrimitiveExpr, IRealLiteral
	{
		public JavascriptRealLiteral(antlr.BaseAST tok)
			: base(tok)
		{
		}

		public override Dom.IGraph GetGraph(Dom.CSharpGraph father)
		{
			Dom.RealLiteral realLiteral;
			realLiteral = new RealLiteral();
			return GetGraph(realLiteral, father);
		}

		/// <summary>
		/// Strips up to three suffix letters. First it removes one of f, d, l, m or u in either
		/// case, then it removes up to two more l or u letters. For example, "5UL" loses L and then
		/// U to give "5", and "1.5f" gives "1.5". A 0x prefix is then parsed as hex into Int64, and
		/// anything else is parsed as a double, with a parse failure swallowed so Value keeps its
		/// prior value.
		/// </summary>
		public Dom.RealLiteral GetGraph(Dom.RealLiteral graph, Dom.CSharpGraph father)
		{
			base.GetGraph(graph, father);
			string strVal = getText();
			if (strVal[strVal.Length - 1] == 'f' || strVal[strVal.Length - 1] == 'd' || strVal[strVal.Length - 1] == 'l' || strVal[strVal.Length - 1] == 'm' || strVal[strVal.Length - 1] == 'u' || strVal[strVal.Length - 1] == 'D' || strVal[strVal.Length - 1] == 'F' || strVal[strVal.Length - 1] == 'L' || strVal[strVal.Length - 1] == 'M' || strVal[strVal.Length - 1] == 'U' || strVal[strVal.Length -1] == 'f' || strVal[strVal.Length - 1] == 'd' || strVal[strVal.Length - 1] == 'M')
				strVal = strVal.Substring(0, strVal.Length - 1);
			if (strVal[strVal.Length - 1] == 'l' || strVal[strVal.Length - 1] == 'L' || strVal[strVal.Length - 1] == 'u' || strVal[strVal.Length - 1] == 'U' )
				strVal = strVal.Substring(0, strVal.Length - 1);
			if (strVal[strVal.Length - 1] == 'l' || strVal[strVal.Length - 1] == 'L' || strVal[strVal.Length - 1] == 'u' || strVal[strVal.Length - 1] == 'U' )
				strVal = strVal.Substring(0, strVal.Length - 1);
			if (strVal.StartsWith("0x", StringComparison.OrdinalIgnoreCase))
			{
				strVal = strVal.Substring(2);
				graph.Value = Int64.Parse(strVal, System.Globalization.NumberStyles.HexNumber);
			}
			else
			{
				try
				{
					graph.Value = double.Parse(strVal, System.Globalization.NumberStyles.Float);
				}
				catch (Exception e)
				{
					e.ToString();
				}
			}

			// A non-hex literal ending in "f" or "F" is typed float; every other real literal is
			// typed double. For example 2.5f gives float, while 2.5 gives double.
			string realText = getText();
			char realSuffix = realText[realText.Length - 1];
			if ((realSuffix == 'f' || realSuffix == 'F') && !realText.StartsWith("0x", StringComparison.OrdinalIgnoreCase))
				graph.ResultType = AddBuiltInDefinition("float");
			else
				graph.ResultType = AddBuiltInDefinition("double");

			return graph;
		}
	}	// end of JavascriptRealLiteral class

	public class JavascriptCharLiteral : JavascriptPrimitiveExpr, ICharLiteral
	{
		public JavascriptCharLiteral(antlr.BaseAST tok)
			: base(tok)
		{
		}

		public override Dom.IGraph GetGraph(Dom.CSharpGraph father)
		{
			Dom.CharLiteral charLiteral;
			charLiteral = new CharLiteral();
			return GetGraph(charLiteral, father);
		}

		/// <summary>
		/// A two-character text starting with a backslash maps its second character to the matching
		/// control or quote character: for example, backslash followed by n gives a newline. An
		/// unrecognised escape, an empty text or any text longer than two characters yields
		/// (char)0. A single character is returned as it is.
		/// </summary>
		private char string2Escape(string s)
		{
			char escapeChar = (char)0;
			if (s.Length == 2 && (s.ToCharArray()[0].ToString()) == "\\")
			{
				switch (s.ToCharArray()[1].ToString())
				{
					case "b":
						escapeChar = '\b';
						break;
					case "f":
						escapeChar = '\f';
						break;
					case "n":
						escapeChar = '\n';
						break;
					case "r":
						escapeChar = '\r';
						break;
					case "t":
						escapeChar = '\t';
						break;
					case "v":
						escapeChar = '\v';
						break;
					case "0":
						escapeChar = '\0';
						break;
					case "'":
						escapeChar = '\'';
						break;
					case "\"":
						escapeChar = '\"';
						break;
					case "\\":
						escapeChar = '\\';
						break;
					case "a":
						escapeChar = '\a';
						break;
					default:
						break;
				}
			}
			else if (s.Length == 1)
				escapeChar = char.Parse(s);
			else if (s.Length == 0)
			{ /* treat as a space or maybe blank */ }
			return escapeChar;
		}
		public Dom.CharLiteral GetGraph(Dom.CharLiteral graph, Dom.CSharpGraph father)
		{
			base.GetGraph(graph, father);
			// The char value is decoded from the raw token text, and the result type is the
			// built-in "char".
			graph.Value = string2Escape(getText());
			graph.ResultType = AddBuiltInDefinition("char");
			return graph;
		}
	}	// end of JavascriptCharLiteral class


	public class JavaStringLiteral : JavascriptPrimitiveExpr, IStringLiteral
	{
		public JavaStringLiteral(antlr.BaseAST tok)
			: base(tok)
		{
		}

		public override Dom.IGraph GetGraph(Dom.CSharpGraph father)
		{
			Dom.StringLiteral strLiteral;
			strLiteral = new StringLiteral();
			return GetGraph(strLiteral, father);
		}

		/// <summary>
		/// Value is the raw token text with no escape processing. The result type is the built-in
		/// definition named "String", with a capital S.
		/// </summary>
		public Dom.StringLiteral GetGraph(Dom.StringLiteral graph, Dom.CSharpGraph father)
		{
			base.GetGraph(graph, father);

			string s = getText();
			graph.Value = s;
			
			graph.ResultType = AddBuiltInDefinition("String");
			return graph;
		}
	}	// end of JavaStringLiteral class

} // end of namespace 
