/*
 * Turns parse-tree nodes for Ruby literals, postfix chains, indexers, member access, array
 * initializers and custom attributes into DOM graph objects. Each node class pairs a
 * GetGraph(father) override, which creates a fresh DOM object, with a typed GetGraph(graph,
 * father) overload that fills it. The typed overload runs the base GetGraph first, then sets Value
 * and, for literals, a built-in ResultType. Follow-on constructs such as member accesses and calls
 * are chained by ParseFollow, which walks sibling nodes and feeds each result in as the next
 * target. A custom attribute collection can only be filled through its typed overload, because the
 * plain override throws.
 */
#region Using directives

using System;
using System.ComponentModel;
using System.Windows.Forms;
using Belvelio.Dom;
using Belvelio.ParserToDom;

#endregion

namespace Belvelio.RubyParserToDom
{
	//****************************************************************
	// class RubyIntegerLiteral
	//****************************************************************
	public class RubyIntegerLiteral : RubyPrimitiveExpr, IIntegerLiteral
	{
		
			
		//===============================================
		// 
		// Function			constructor
		//
		// Arguments		tok		antlr token
		//
		// Description		call base class
		//
		//===============================================
		public RubyIntegerLiteral(antlr.BaseAST tok)
			: base(tok)
		{
		}

		//===============================================
		// 
		// Function			GetGraph
		//
		// Arguments		
		//
		// Returns			
		//
		// Description		
		//
		//===============================================

		public override IGraph GetGraph(CSharpGraph father)
		{
			// Creates the empty DOM literal and hands it to the typed overload, which fills and
			// returns the same object.
			IntegerLiteral graph = new IntegerLiteral();
			return GetGraph(graph, father);
		}
		


		//===============================================
		// 
		// Function			GetGraph
		//
		// Arguments		
		//
		// Returns			
		//
		// Description		
		//
		//===============================================

		public IntegerLiteral GetGraph(IntegerLiteral graph, CSharpGraph father)
		{
			string temp;
			string literal;

			// The base call runs first so the shared node data on graph is set before Value and
			// ResultType. Every parse failure below is swallowed, and Value then keeps whatever it
			// held before.
			base.GetGraph(graph,father);
			temp = getText();

			// An unsigned suffix is dropped first, so "0x1Fu" becomes "0x1F" before the hex test.
			if (temp.EndsWith("u", StringComparison.OrdinalIgnoreCase))
			{
				temp = temp.Substring(0, temp.Length - 1);
			}

			if (temp.StartsWith("0x", StringComparison.OrdinalIgnoreCase))
			{
				// For hex, the two-character prefix is cut and the rest is parsed as an int. For
				// example "0xFF" gives 255. Digits beyond int range fail to parse, which leaves
				// Value unchanged.
				literal = temp.Substring(2, temp.Length - 2);
				try
				{
					graph.Value = int.Parse(literal, System.Globalization.NumberStyles.HexNumber);
				}
				catch { }
			}
			else if (temp.EndsWith("L"))
			{
				// A trailing uppercase L is removed and the rest is parsed as a long, so "10L"
				// gives 10. The test is case-sensitive, so a lowercase l reaches the final branch
				// instead.
				string literalWithoutSuffix = temp.Substring(0, temp.Length - 1);
				try
				{
					graph.Value = long.Parse(literalWithoutSuffix, System.Globalization.NumberStyles.Integer);
				}
				catch { }
			}
			else
			{
				try
				{
					// In the plain decimal case the token text is parsed as a long, so Value holds
					// a long here but an int in the hex branch.
					graph.Value = long.Parse(getText(), System.Globalization.NumberStyles.Integer);
				}
				catch { }
			}

			// The result type is "int" whichever branch ran, including the branches that store a
			// long.
			graph.ResultType = AddBuiltInDefinition("int");
			return graph;
		}


		
	} // end of class RubyIntegerLiteral







	//****************************************************************
	// class RubyRealLiteral
	//****************************************************************
	public class RubyRealLiteral : RubyPrimitiveExpr, IRealLiteral
	{

		//===============================================
		// 
		// Function			constructor
		//
		// Arguments		tok		antlr token
		//
		// Description		call base class
		//
		//===============================================
		public RubyRealLiteral(antlr.BaseAST tok)
			: base(tok)
		{
		}

		//===============================================
		// 
		// Function			GetGraph
		//
		// Arguments		
		//
		// Returns			
		//
		// Description		
		//
		//===============================================

		public override IGraph GetGraph(CSharpGraph father)
		{
			RealLiteral graph = new RealLiteral();
			// Same two-step creation as the other literal nodes: build an empty RealLiteral, then
			// let the typed overload fill it.
			return GetGraph(graph, father);
		}


		//===============================================
		// 
		// Function			GetGraph
		//
		// Arguments		
		//
		// Returns			
		//
		// Description		
		//
		//===============================================

		public RealLiteral GetGraph(RealLiteral graph, CSharpGraph father)
		{
			string temp;

			base.GetGraph(graph,father);
			// The suffix stripping below indexes the last character, so the token text must be
			// non-empty.
			temp = getText();

			//if the string ends with one of these it has to be discarded before the parsing
			//(in a hex literal f, d, F and D are digits, not suffixes)
			if (!(temp.StartsWith("0x", StringComparison.OrdinalIgnoreCase) && Uri.IsHexDigit(temp[temp.Length - 1])) &&
			(temp[temp.Length - 1] == 'f' ||
			temp[temp.Length - 1] == 'd' ||
			temp[temp.Length - 1] == 'l' ||
			temp[temp.Length - 1] == 'm' ||
			temp[temp.Length - 1] == 'u' ||
			temp[temp.Length - 1] == 'D' ||
			temp[temp.Length - 1] == 'F' ||
			temp[temp.Length - 1] == 'L' ||
			temp[temp.Length - 1] == 'M' ||
			temp[temp.Length - 1] == 'U'))
			{
				// For example "1.5f" becomes "1.5". "0x1F" keeps its final F, because F is a hex
				// digit there and is not taken as a suffix.
				temp = temp.Substring(0, temp.Length - 1);
			}

			//suffix
			if (temp[temp.Length - 1] == 'l' ||
			temp[temp.Length - 1] == 'L' ||
			temp[temp.Length - 1] == 'u' ||
			temp[temp.Length - 1] == 'U')
			{
				// This step and the next one each remove at most one more l, L, u or U. Trace for
				// "10UL": the step above drops L, this one drops U, and the next finds nothing to
				// remove.
				temp = temp.Substring(0, temp.Length - 1);
			}

			// try to strip off the qualifier
			if (temp[temp.Length - 1] == 'l' ||
			temp[temp.Length - 1] == 'L' ||
			temp[temp.Length - 1] == 'u' ||
			temp[temp.Length - 1] == 'U')
			{
				// Third pass, needed for text such as "1uLL". The first step drops the final L,
				// the second drops the other L, and this one drops the u, leaving "1".
				temp = temp.Substring(0, temp.Length - 1);
			}

			if (temp.StartsWith("0x", StringComparison.OrdinalIgnoreCase))
			{
				temp = temp.Substring(2);
				// Hex text is parsed as a long, so "0x1F" gives 31 and Value holds a long here but
				// a double in the other branch. Unlike that branch, a parse failure here is not
				// caught and propagates to the caller.
				graph.Value = long.Parse(temp, System.Globalization.NumberStyles.HexNumber);
			}
			else
			{
				try
				{
					// NumberStyles.Float accepts a sign, a decimal point and an exponent, so
					// "2.5e3" gives 2500. On failure the exception is caught and Value stays
					// unchanged.
					graph.Value = double.Parse(temp, System.Globalization.NumberStyles.Float);
				}
				catch (Exception ex)
				{
					ex.ToString();
					
				}
			}


			// Ruby has no float suffix, so every real literal is typed "double", e.g. 1.5.
			graph.ResultType = AddBuiltInDefinition("double");
			return graph;
		}
		
		
		
	} // end of class RubyRealLiteral







	//****************************************************************
	// class RubyCharLiteral
	//****************************************************************

	public class RubyCharLiteral : RubyPrimitiveExpr, ICharLiteral
	{

		//===============================================
		// 
		// Function			constructor
		//
		// Arguments		tok		antlr token
		//
		// Description		call base class
		//
		//===============================================
		public RubyCharLiteral(antlr.BaseAST tok)
			: base(tok)
		{
		}

		//===============================================
		// 
		// Function			GetGraph
		//
		// Arguments		
		//
		// Returns			
		//
		// Description		
		//
		//===============================================

		public override IGraph GetGraph(CSharpGraph father)
		{
			// Builds an empty CharLiteral and fills it through the typed overload below.
			CharLiteral graph = new CharLiteral();
			return GetGraph(graph, father);
		}

        /// <summary>
        /// Converts token text to a char. A two-character backslash escape maps to its control or
        /// quote character, so backslash followed by n gives a newline. A single character maps to
        /// itself. Anything else, including an unlisted escape, yields the '\0' default.
        /// </summary>
        private char string2Escape(string s)
        {
            char escapedChar;
            escapedChar = '\0';
            // Only text of exactly length 2 with a leading backslash is treated as an escape.
            // Longer escape forms fall to the else branch and, being longer than 1, also return
            // '\0'.
            if (s.Length == 2 && s.ToCharArray()[0].ToString() == "\\")
            {
                switch (s.ToCharArray()[1].ToString())
                {
                    case "b":
                        escapedChar = '\b';
                        break;
                    case "f":
                        escapedChar = '\f';
                        break;
                    case "n":
                        escapedChar = '\n';
                        break;
                    case "r":
                        escapedChar = '\r';
                        break;
                    case "t":
                        escapedChar = '\t';
                        break;
                    case "v":
                        escapedChar = '\v';
                        break;
                    case "0":
                        escapedChar = '\0';
                        break;
                    case "'":
                        escapedChar = '\'';
                        break;
                    case "\"":
                        escapedChar = '\"';
                        break;
                    case "\\":
                        escapedChar = '\\';
                        break;
                    case "a":
                        escapedChar = '\a';
                        break;
                    default:
                        break;
                }
            }
            else
            {
                if (s.Length == 1)
                {
                    // Char.Parse cannot fail here, because the length is exactly one.
                    escapedChar = Char.Parse(s);
                }
            }
            return escapedChar;
        }
		//===============================================
		// 
		// Function			GetGraph
		//
		// Arguments		
		//
		// Returns			
		//
		// Description		
		//
		//===============================================

		public CharLiteral GetGraph(CharLiteral graph, CSharpGraph father)
		{
			base.GetGraph(graph,father);
            // string2Escape expects the bare character or escape with no delimiters. Text of
            // length 3, such as a character wrapped in quotes, gives '\0'.
            graph.Value = string2Escape(getText());
			graph.ResultType = AddBuiltInDefinition("char");
			return graph;
		}

	} // end of class RubyCharLiteral






	
	//****************************************************************
	// class RubyStringLiteral
	//****************************************************************
	public class RubyStringLiteral : RubyPrimitiveExpr, IStringLiteral
	{
		
		//===============================================
		// 
		// Function			constructor
		//
		// Arguments		tok		antlr token
		//
		// Description		call base class
		//
		//===============================================
		public RubyStringLiteral(antlr.BaseAST tok)
			: base(tok)
		{
		}
		
		

		//===============================================
		// 
		// Function			GetGraph
		//
		// Arguments		
		//
		// Returns			
		//
		// Description		
		//
		//===============================================

		public override IGraph GetGraph(CSharpGraph father)
		{
            // Creates the empty StringLiteral and lets the typed overload fill it.
            StringLiteral graph = new StringLiteral();
			return GetGraph(graph, father);
		}
		


		//===============================================
		// 
		// Function			GetGraph
		//
		// Arguments		
		//
		// Returns			
		//
		// Description		
		//
		//===============================================

        public StringLiteral GetGraph(StringLiteral graph, CSharpGraph father)
		{

			base.GetGraph(graph,father);
			// Value is the token text unchanged, with no escape processing. The indexer code later
			// strips double quotes from such a literal's Text before using it as a key.
			graph.Value = getText();

			// The result type name uses a capital "String", unlike the lowercase names given to
			// the other literal kinds.
			graph.ResultType =  AddBuiltInDefinition("String");
			return graph;
		}
		
		
	} // end of class RubyStringLiteral








	//****************************************************************
	// class RubyNullLiteral
	//****************************************************************
	public class RubyNullLiteral : RubyPrimitiveExpr, INullLiteral
	{
		
		//===============================================
		// 
		// Function			constructor
		//
		// Arguments		tok		antlr token
		//
		// Description		call base class
		//
		//===============================================
		public RubyNullLiteral(antlr.BaseAST tok)
			: base(tok)
		{
		}

		//===============================================
		// 
		// Function			GetGraph
		//
		// Arguments		
		//
		// Returns			
		//
		// Description		
		//
		//===============================================

		public override IGraph GetGraph(CSharpGraph father)
		{
			NullLiteral graph =  new NullLiteral();
			return GetGraph(graph, father);
		}
		


		//===============================================
		// 
		// Function			GetGraph
		//
		// Arguments		
		//
		// Returns			
		//
		// Description		
		//
		//===============================================

		public NullLiteral GetGraph(NullLiteral graph, CSharpGraph father)
		{
			base.GetGraph(graph,father);
			// Value is set to null explicitly, and the result type is the built-in definition
			// named "null" rather than any class type.
			graph.Value = null;
			graph.ResultType =  AddBuiltInDefinition("null");
			return graph;
		}


		
	} // end of class RubyNullLiteral









	//****************************************************************
	// class RubyPrimaryFollowExpression
	//****************************************************************

	public class RubyPrimaryFollowExpression : RubyExpression, IPrimaryFollowExpression
	{

		//===============================================
		// 
		// Function			constructor
		//
		// Arguments		tok		antlr token
		//
		// Description		call base class
		//
		//===============================================
		public RubyPrimaryFollowExpression(antlr.BaseAST tok)
			: base(tok)
		{
		}


		//===============================================
		// 
		// Function			ParseFollow
		//
		// Arguments		
		//
		// Returns			
		//
		// Description		
		//
		//===============================================

		public static Expression ParseFollow(RubyExpression tok, Expression target)
		{
			// Stays null when tok is neither a member access nor a function call. That null is
			// then passed on as the target of the next link in the chain.
			Expression graph = null;


			if(tok is RubyMemberAccessExpr)
			{
				graph = ((RubyMemberAccessExpr)tok).ParseMemberAccess(target);
			}
			else if(tok.Type == RubyParserTokenTypes.FUNCTION_CALL)
			{
				// A node whose type is FUNCTION_CALL must be a RubyInvokeExpr, or this cast throws
				// InvalidCastException.
				graph = ((RubyInvokeExpr)tok).ParseInvoke(target);
			}
            
            // Each result becomes the target of the next follow sibling, so ".b.c" applied to a
            // builds MemberAccess(MemberAccess(a, b), c). The recursion ends at the first sibling
            // that is not a follow node, and that link's graph is returned.
            RubyAST sibling = tok.getNextSibling();
            if (sibling != null && (sibling is RubyPrimaryFollowExpression))
            {
                return ParseFollow((RubyPrimaryFollowExpression)sibling, graph);
            }
            else
            {
                return graph;
            }
		}
		
	}

	//****************************************************************
	// class RubyPostfixExpr
	//****************************************************************

	public class RubyPostfixExpr : RubyPrimaryFollowExpression, IPostfixExpr
	{

		//===============================================
		// 
		// Function			constructor
		//
		// Arguments		tok		antlr token
		//
		// Description		call base class
		//
		//===============================================
		public RubyPostfixExpr(antlr.BaseAST tok)
			: base(tok)
		{
		}
		
		//===============================================
		// 
		// Function			GetGraph
		//
		// Arguments		
		//
		// Returns			
		//
		// Description		
		//
		//===============================================

		public override IGraph GetGraph(CSharpGraph father)
		{
			// Creates the empty PostfixExpr and fills it through the typed overload.
			PostfixExpr graph = new PostfixExpr();
			return GetGraph(graph, father);
		}
		


		//===============================================
		// 
		// Function			GetGraph
		//
		// Arguments		
		//
		// Returns			
		//
		// Description		
		//
		//===============================================

		public PostfixExpr GetGraph(PostfixExpr graph, CSharpGraph father)
		{
			// Only the first child is examined. A qualified identifier is parsed with the new
			// PostfixExpr as its parent, any other expression with the caller's father, and a
			// non-expression child leaves Left unset.
			RubyAST tok = getFirstChild();
			if(tok is RubyQualIdent)
			{
				graph.Left = Parse((RubyExpression)tok, graph);
			}
			else if(tok is RubyExpression)
			{
				graph.Left = Parse((RubyExpression)tok, father);
			}
			// The father is assigned directly, with no base GetGraph call, and Operator is not set
			// on this path.
			graph._father = father;
			return graph;
		}


		//===============================================
		// 
		// Function			ParsePostfixExpr
		//
		// Arguments		target
		//
		// Returns			PostfixExpr
		//
		// Description		
		//
		//===============================================

		public PostfixExpr ParsePostfixExpr(Expression targ)
		{
			// Wraps the given target as Left and picks the operator from this node's text. Text
			// other than "++" or "--" leaves Operator at its default.
			PostfixExpr graph = new PostfixExpr();
			graph.Left = targ;
			string temp = getText();

			if (temp == "++")
			{
				graph.Operator = PostfixOperator.Increment;
			}
			else if (temp == "--")
			{
				graph.Operator = PostfixOperator.Decrement;
			}
			
			// A new LinePragma is built from this node's LinePragma to record the source position
			// on the DOM node.
			graph.LinePragma = new LinePragma(LinePragma);
			return graph;
		}
	}


	//****************************************************************
	// class RubyIndexerExpr
	//****************************************************************

	public class RubyIndexerExpr : RubyPrimaryFollowExpression, IIndexerExpr
	{

		//===============================================
		// 
		// Function			constructor
		//
		// Arguments		tok		antlr token
		//
		// Description		call base class
		//
		//===============================================
		public RubyIndexerExpr(antlr.BaseAST tok)
			: base(tok)
		{
		}
		
		

		//===============================================
		// 
		// Function			ParseIndexerExpr
		//
		// Arguments		
		//
		// Returns			
		//
		// Description		
		//
		//===============================================

		public IndexerRef ParseIndexerExpr(Expression targ)
		{
			IndexerRef graph = new IndexerRef();

			// Children are classified in order. Every branch except ARGS overwrites Target, so the
			// last such child wins, while each ARGS child is appended as one more index.
			for (RubyAST tmp = (RubyAST)getFirstChild(); tmp != null; tmp = (RubyAST)tmp.getNextSibling())
			{
				if (tmp is RubyIdent)
				{
					graph.Target = RubyExpression.Parse((RubyExpression)tmp, graph);
				}

				else if (tmp.Type == RubyParserTokenTypes.FUNCTION_CALL)
				{
					graph.Target = RubyExpression.Parse((RubyExpression)tmp, graph);
				}

				else if (tmp.Type == RubyParserTokenTypes.EXPRESSION_LIST)
				{				
					graph.Target = RubyExpression.Parse((RubyExpression)tmp, graph);
				}		
				
				else if (tmp.Type == RubyParserTokenTypes.ARGS)
				{
					// The ARGS node is rewrapped as a plain RubyExpression around the same
					// underlying token before it is parsed.
					graph.Indices.Add(RubyExpression.Parse(new RubyExpression(tmp._tok), graph));
				}
				else if (tmp.Type == RubyParserTokenTypes.IDENTIFIER
					|| tmp.Type == RubyParserTokenTypes.MemberAccess
					|| tmp.Type == RubyParserTokenTypes.CLASS_VAR)
				{
					graph.Target = RubyExpression.Parse((RubyExpression)tmp, graph);
					// Only this branch records a father, using the target passed in; the other
					// branches leave it unset.
					graph._father = targ;
				}

			}
			// When the target is an unknown reference or member access named "Session" and there
			// is exactly one string-literal index, the key is appended to the definition name. For
			// example Session["user"] renames the definition from "Session" to "Session_user" once
			// the double quotes are removed from the literal text.
			if (graph.Target != null)
			{
				// try to enrich the Session fields with the key 
				if (graph.Target is UnknownReference
					&& graph.Indices != null
					&& graph.Indices.Count == 1
					&& graph.Indices[0] is StringLiteral)
				{
					StringLiteral stringLiteral = (StringLiteral)graph.Indices[0];
					UnknownReference unknownReference = graph.Target as UnknownReference;

					if (unknownReference.VariableName == "Session")
					{
						unknownReference.Definition.Name = unknownReference.Definition.Name + "_" + stringLiteral.Text.Replace("\"", "");
					}
				}

				// try to enrich the Session fields with the key 
				if (graph.Target != null
					&& graph.Target is MemberAccess
					&& graph.Indices != null
					&& graph.Indices.Count == 1
					&& graph.Indices[0] is StringLiteral)
				{
					StringLiteral stringLiteral = (StringLiteral)graph.Indices[0];
					MemberAccess memberAccess = graph.Target as MemberAccess;

					// The member-access case tests Definition.Name, while the unknown-reference
					// case above tests VariableName.
					if (memberAccess.Definition.Name == "Session")
					{
						memberAccess.Definition.Name = memberAccess.Definition.Name + "_" + stringLiteral.Text.Replace("\"", "");
					}
				}

			}
			
			return graph;
		}


		//===============================================
		// 
		// Function			ParseIndexerSizes
		//
		// Arguments		
		//
		// Returns			
		//
		// Description		
		//
		//===============================================

		public void ParseIndexerSizes(ExpressionCollection col)
		{
			// Only the first child is parsed. A non-expression child or a null parse result adds
			// nothing. Inserting at position 0 places each later call's size ahead of the sizes
			// added earlier.
			RubyAST tok = (RubyAST)getFirstChild();
			if(tok is RubyExpression)
			{
				Expression x = RubyExpression.Parse((RubyExpression)tok, col);
				if(x != null)
				{
					col.Insert(0, x);
				}
			}
		}

	}

	//****************************************************************
	// class RubyMemberAccessExpr
	//****************************************************************
	public class RubyMemberAccessExpr : RubyPrimaryFollowExpression, IMemberAccessExpr
	{

		//===============================================
		// 
		// Function			constructor
		//
		// Arguments		tok		antlr token
		//
		// Description		call base class
		//
		//===============================================
		public RubyMemberAccessExpr(antlr.BaseAST tok)
			: base(tok)
		{
		}

		//===============================================
		// 
		// Function			ParseMemberAccess
		//
		// Arguments		
		//
		// Returns			
		//
		// Description		
		//
		//===============================================

		public MemberAccess ParseMemberAccess(Expression targ)
		{
			MemberAccess graph = new MemberAccess();
			graph.Target = targ;
			// The member name is the token text. AddSymbol registers that name against the new
			// graph before the line position is attached.
			graph.MemberName = getText();
			AddSymbol(graph, graph.MemberName);
			graph.LinePragma = new LinePragma(LinePragma);
			return graph;
		}
	}

	//****************************************************************
	// class RubyArrayRankExpr
	//****************************************************************
	public class RubyArrayRankExpr : RubyExpression, IArrayRankExpr
	{
		//===============================================
		// 
		// Function			constructor
		//
		// Arguments		tok		antlr token
		//
		// Description		call base class
		//
		//===============================================
		public RubyArrayRankExpr(antlr.BaseAST tok)
			: base(tok)
		{
		}
		
		
	}

	//****************************************************************
	// class RubyArrayInitExpr
	//****************************************************************
	public class RubyArrayInitExpr : RubyPrimaryExpression, IArrayInitExpr
	{
		//===============================================
		// 
		// Function			constructor
		//
		// Arguments		tok		antlr token
		//
		// Description		call base class
		//
		//===============================================
		public RubyArrayInitExpr(antlr.BaseAST tok)
			: base(tok)
		{
		}		
		
		//===============================================
		// 
		// Function			GetGraph
		//
		// Arguments		
		//
		// Returns			
		//
		// Description		
		//
		//===============================================

		public override IGraph GetGraph(CSharpGraph father)
		{
			// Creates the empty ArrayInitializer and fills it through the typed overload.
			ArrayInitializer graph = new ArrayInitializer();
			return GetGraph(graph, father);
		}
		


		//===============================================
		// 
		// Function			GetGraph
		//
		// Arguments		
		//
		// Returns			
		//
		// Description		
		//
		//===============================================

		public ArrayInitializer GetGraph(ArrayInitializer graph, CSharpGraph father)
		{
			RubyAST a, tmp;
			bool listExpr;

			base.GetGraph(graph,father);
			a = (RubyAST)getFirstChild();
			// listExpr records whether the first child is itself an ARGS group.
			listExpr = a != null && a.Type == RubyParserTokenTypes.ARGS;

			while (a != null)
			{
				tmp = a;
				// A FOLLOW wrapper is looked through to its first child, which is then tested for
				// ARGS.
				if (a.Type == RubyParserTokenTypes.FOLLOW)
					tmp = (RubyAST)a.getFirstChild();
				if (tmp != null && tmp.Type == RubyParserTokenTypes.ARGS)
				{
					// The walk starts at the ARGS node itself and continues over its following
					// siblings, adding each one that is a RubyExpression.
					for (; tmp != null; tmp = (RubyAST)tmp.getNextSibling())
					{
						if (tmp is RubyExpression)
						{
							graph.InitialValues.Add(RubyExpression.Parse((RubyExpression)tmp, graph));
						}
					}
					// When the first child was ARGS, the walk above has already covered all of a's
					// later siblings. Stopping here keeps the outer loop from visiting them again
					// and re-adding any later ARGS group.
					if (listExpr) break; // ok
				}

				a = (RubyAST)a.getNextSibling();
			}

			return graph;
		}


		
	} // end of class RubyArrayInitExpr

	//****************************************************************
	// class RubyCustomAttributes
	//****************************************************************
	public class RubyCustomAttributes : RubyAST, ICustomAttributes
	{
		//===============================================
		// 
		// Function			constructor
		//
		// Arguments		tok		antlr token
		//
		// Description		call base class
		//
		//===============================================
		public RubyCustomAttributes(antlr.BaseAST tok)
			: base(tok)
		{
		}
		
		//===============================================
		// 
		// Function			GetGraph
		//
		// Arguments		
		//
		// Returns			
		//
		// Description		
		//
		//===============================================

		public override IGraph GetGraph(CSharpGraph father)
		{
			// Callers must use the typed overload below with a collection they supply; this
			// override always throws MethodAccessException.
			throw new MethodAccessException("Code should never call GetGraph() on CustomAttributes");
		}
		


		//===============================================
		// 
		// Function			GetGraph
		//
		// Arguments		
		//
		// Returns			
		//
		// Description		
		//
		//===============================================

		public CustomAttributeCollection GetGraph(CustomAttributeCollection graph, CSharpGraph father)
		{
			// Only the base setup runs on the supplied collection; no individual attributes are
			// added here.
			base.GetGraph(graph,father);
			return graph;
		}
	}
	//****************************************************************
	// class RubyCustomAttribute
	//****************************************************************
	public class RubyCustomAttribute : RubyAST, ICustomAttribute
	{
		//===============================================
		// 
		// Function			constructor
		//
		// Arguments		tok		antlr token
		//
		// Description		call base class
		//
		//===============================================
		public RubyCustomAttribute(antlr.BaseAST tok)
			: base(tok)
		{
		}
		
		//===============================================
		// 
		// Function			GetGraph
		//
		// Arguments		
		//
		// Returns			
		//
		// Description		
		//
		//===============================================

		public override IGraph GetGraph(CSharpGraph father)
		{
			// Creates the empty CustomAttribute and fills it through the typed overload.
			CustomAttribute graph = new CustomAttribute();
			return GetGraph(graph, father);
		}
		


		//===============================================
		// 
		// Function			GetGraph
		//
		// Arguments		
		//
		// Returns			
		//
		// Description		
		//
		//===============================================

		public CustomAttribute GetGraph(CustomAttribute graph, CSharpGraph father)
		{
			RubyAST tok;
			Expression param;
            RubyAST pTok;
			base.GetGraph(graph,father);

			// The name comes from an ID_AND_ARGS node's first child (empty text when it has none)
			// or from a plain identifier, and the last such child wins. Children of the numeric
			// token type tested below supply the parameters.
			for (tok = (RubyAST)base.getFirstChild(); tok != null; tok = (RubyAST)tok.getNextSibling())
			{
				if (tok.Type == RubyParserTokenTypes.ID_AND_ARGS)
				{
					RubyAST d = (RubyAST) tok.getFirstChild();
					graph.Name = (d != null)?d.getText() : "";
				}
				else if (tok is RubyIdent)
				{
					graph.Name = tok.getText();
				}
				else if (tok.Type == 28)
				{
					for (pTok = (RubyAST)tok.getFirstChild(); pTok != null; pTok = (RubyAST)pTok.getNextSibling())
					{
						if ((pTok is RubyExpression))
						{
							// After a parameter is added, pTok moves forward to the next node of
							// type EXPRESSION, or stays put if it already has that type, and the
							// for increment then steps past it. If no such node remains, the
							// parameter loop ends.
							param = RubyExpression.Parse((RubyExpression)pTok, graph);
							graph.Parameters.Add(param);
						    while (pTok != null)
						    {
							    if (pTok.Type == RubyParserTokenTypes.EXPRESSION)
							    {
								    break;
							    }
							    pTok = (RubyAST)pTok.getNextSibling();
						    }
						    if (pTok == null)
						    {
							    break;
						    }
						}
						
					}
				}
			}

			return graph;
		}


		//===============================================
		// 
		// Function			ParseTarget
		//
		// Arguments		name
		//
		// Returns			AttributeTarget
		//
		// Description		
		//
		//===============================================

		public static AttributeTarget ParseTarget(string name)
		{
			AttributeTarget target;


			target = AttributeTarget.Empty;

			// Matching is case-insensitive through ToLower, so name must not be null. For example
			// "Field" gives Field, and "parameter" and "param" both give Parameter. Any unlisted
			// name keeps the Empty default set above.
			switch (name.ToLower())
			{
				case "parameter":
				case "param":
					target = AttributeTarget.Parameter;
					break;
				case "field":
					target = AttributeTarget.Field;
					break;
				case "propertyindexer":
					target = AttributeTarget.PropertyIndexer;
					break;
				case "propertygetaccessor":
					target = AttributeTarget.PropertyGetAccessor;
					break;
				case "propertysetaccessor":
					target = AttributeTarget.PropertySetAccessor;
					break;
				case "eventfield":
					target = AttributeTarget.EventField;
					break;
				case "eventproperty":
					target = AttributeTarget.EventProperty;
					break;
				case "eventadd":
					target = AttributeTarget.EventAdd;
					break;
				case "eventremove":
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

}
// end of namespace Belvelio.RubyParserToDom
