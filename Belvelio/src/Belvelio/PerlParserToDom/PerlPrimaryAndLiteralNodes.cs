/*
 * Converts Perl parse-tree nodes for identifiers, built-in types, object and array creation,
 * typeof and literals into Belvelio.Dom graph nodes. Most node classes override GetGraph(father)
 * to allocate the matching DOM object and pass it to a typed GetGraph(graph, father) overload.
 * That overload first calls the base GetGraph(graph, father), then fills node-specific fields from
 * the token text or by walking child tokens in sibling order. Literal nodes set ResultType through
 * AddBuiltInDefinition, keyed by a built-in type name. Identifiers register themselves through
 * AddSymbol.
 */
using System;
using Belvelio.ParserToDom;
using Belvelio.Dom;


namespace Belvelio.PerlParserToDom
{
	/// <summary>
	/// Summary description for PerlIdent.
	/// </summary>
	public class PerlIdent : PerlPrimaryExpression, IIdent
	{
		public PerlIdent(antlr.BaseAST tok) : base(tok){}

		public override IGraph GetGraph (CSharpGraph father)
		{
			UnknownReference typedUnknown = new Belvelio.Dom.UnknownReference();
			typedUnknown.VariableName = this.getText();
			typedUnknown._father = father;
			typedUnknown.LinePragma = this.LinePragma;

			// Assumes a ContainerExpr always has a first child, since getFirstChild() is
			// dereferenced without a null check. A child that is neither a Specifier nor an
			// IndexerExpr is merged into the name. For example, token text "$" with child text "x"
			// gives "$x", and the span grows by the child's length.
			if (this.Type == PerlTokenTypes.ContainerExpr && this.getFirstChild().Type != PerlTokenTypes.Specifier)
			{
				if (this.getFirstChild().Type != PerlTokenTypes.IndexerExpr )
				{
					typedUnknown.VariableName += this.getFirstChild().getText();
					typedUnknown.LinePragma.Length += this.getFirstChild().LinePragma.Length;
				}
			}

			// The symbol is registered under the final name, which may have been extended, so
			// lookups see the combined text.
			AddSymbol(typedUnknown, typedUnknown.VariableName);
			return typedUnknown;
		}

		/// <summary>
		/// Returns only the raw token text, without the ContainerExpr child suffix that GetGraph
		/// appends.
		/// </summary>
		public static string GetName(PerlIdent qiTok)
		{
			return qiTok.getText();
			
		}
	}

	#region perl Built In Types
	/// <summary>
	/// Summary description for PerlConstantBuiltInType.
	/// </summary>
	public class PerlBuiltInType : PerlPrimaryExpression, IBuiltInType
	{
		public PerlBuiltInType (antlr.BaseAST tok) : base(tok){}

		public override IGraph GetGraph (CSharpGraph father)
		{
			BuiltInType graph = new BuiltInType();

			return GetGraph(graph, father);
		}

		public BuiltInType GetGraph (BuiltInType graph, CSharpGraph father)
		{
			base.GetGraph(graph, father);

			// The type name is the token text unchanged, and the same string is the key used to
			// look up the built-in definition.
			graph.TypeName = this.getText();
			graph.Definition = AddBuiltInDefinition(graph.TypeName);

			return graph;
		}
	}
	#endregion

	#region perl TAdR CDP / Inhretance expr - other types
	/// <summary>
	/// Summary description for PerlThisRefExpr.
	/// </summary>
	public class PerlThisRefExpr : PerlPrimaryExpression, IThisRefExpr
	{
		public PerlThisRefExpr(antlr.BaseAST tok) : base(tok){}

		public override IGraph GetGraph (CSharpGraph father)
		{
			ThisRef graph = new Belvelio.Dom.ThisRef();

			return GetGraph( graph,  father);
		}

		public ThisRef GetGraph (ThisRef graph, CSharpGraph father)
		{
			base.GetGraph(graph, father);

			// A this-reference carries no data beyond what the base overload attaches.
			return graph;
		}
	}

	/// <summary>
	/// Summary description for PerlBaseRefExpr.
	/// </summary>
	public class PerlBaseRefExpr : PerlPrimaryExpression, IBaseRefExpr
	{
		public PerlBaseRefExpr(antlr.BaseAST tok) : base(tok){}

		public override IGraph GetGraph (CSharpGraph father)
		{
			BaseRef graph = new Belvelio.Dom.BaseRef();

			return GetGraph( graph,  father);
		}
		
		public BaseRef GetGraph (BaseRef graph, CSharpGraph father)
		{
			base.GetGraph(graph, father);

			// A base-reference likewise carries nothing beyond the base data.
			return graph;
		}
	}

	/// <summary>
	/// Summary description for PerlArrayCreateExpr.
	/// </summary>
	public class PerlArrayCreateExpr : PerlPrimaryExpression, IArrayCreateExpr
	{
		public PerlArrayCreateExpr(antlr.BaseAST tok) : base(tok){}

		public override IGraph GetGraph (CSharpGraph father)
		{
			ArrayCreateExpr graph = new Belvelio.Dom.ArrayCreateExpr();

			return GetGraph( graph, father);
		}
		
		public ArrayCreateExpr GetGraph (ArrayCreateExpr graph, CSharpGraph father)
		{
			// Children are handled in sibling order. Every size found is appended to graph.Sizes
			// in encounter order, and CreateType and Initializer may be overwritten by later
			// children.
			base.GetGraph(graph, father);

			PerlAST tok1 = this.getFirstChild();
			while (tok1 != null)
			{
				// A nested create node only contributes dimension sizes. It ends with continue, so
				// the type and initializer checks below never see it.
				if (tok1 is PerlArrayCreateExpr)
				{
					PerlAST tok2 = tok1.getFirstChild();
					if (tok2 != null)
					{
						if (tok2.Type == PerlTokenTypes.ArrayExpr)
						{
							// The same underlying token is rewrapped as a PerlIndexerExpr so that
							// ParseIndexerSizes can read it as an indexer and append to
							// graph.Sizes.
							PerlIndexerExpr indexer2 = new PerlIndexerExpr(tok2._tok);
							indexer2.ParseIndexerSizes(graph.Sizes);
						}
						else
						{	
							// Descends through a chain of nested create nodes. At each level, an
							// ArrayExpr next sibling adds its sizes before the walk moves to the
							// first child.
							while (tok2 is PerlArrayCreateExpr)
							{
								if (tok2.getNextSibling() != null && tok2.getNextSibling().Type == PerlTokenTypes.ArrayExpr)
								{
									PerlIndexerExpr indexer2 = new PerlIndexerExpr(tok2.getNextSibling()._tok);
									indexer2.ParseIndexerSizes(graph.Sizes);
								}
								tok2 = tok2.getFirstChild();
							}
							// The innermost node that is not a create node gets its sizes parsed
							// last.
							if (tok2 != null)
							{
								PerlIndexerExpr indexer2 = new PerlIndexerExpr(tok2._tok);
								indexer2.ParseIndexerSizes(graph.Sizes);
							}
					
						}
					
						// Sizes is parented to this graph only once a nested create child is
						// present.
						graph.Sizes._father = graph;
					}
					tok1 = tok1.getNextSibling();
					continue;
				}
				else if( tok1 is PerlTypeRef)
				{
					graph.CreateType = (TypeRef)((PerlTypeRef)tok1).GetGraph(graph);
				}

				// Identifier, built-in type and literal children are wrapped in a new PerlTypeRef
				// built on the same token and become CreateType. If several such children appear,
				// the last one wins.
				if (tok1 is PerlBuiltInType || tok1 is PerlQualIdent || 
					tok1 is PerlIdent || tok1 is PerlIntegerLiteral || 
					tok1 is PerlRealLiteral || tok1 is PerlStringLiteral || 
					tok1 is PerlBooleanLiteral || tok1 is PerlCharLiteral)
				{
					graph.CreateType = (Belvelio.Dom.TypeRef)new PerlTypeRef(tok1._tok).GetGraph(graph);
				}
				else if (tok1.Type != PerlTokenTypes.ArrayExpr)
				{
					// ArrayExpr tokens are skipped here because their sizes come from the nested
					// branch. A PerlArrayInitExpr becomes the whole Initializer.
					if (tok1 is PerlArrayInitExpr)
						graph.Initializer = (ArrayInitializer)((PerlArrayInitExpr)tok1).GetGraph(graph);
					else if (tok1 is PerlExpression)
					{
						// Loose expressions are collected into an Initializer created on first
						// use. For example, children a and b give one Initializer with two values.
						// A later PerlArrayInitExpr would replace it.
						if (graph.Initializer == null)
						{
							graph.Initializer = new Belvelio.Dom.ArrayInitializer();
							graph.Initializer._father = graph;
						}
						graph.Initializer.InitialValues.Add(PerlExpression.Parse((PerlExpression)tok1, graph));
					}
				}	
				tok1 = tok1.getNextSibling();
			}

			// The dimension count starts from the parsed sizes. When the first initial value is
			// itself an array, it is raised to the nesting depth if that is larger. For example,
			// with one size and three one-level nested initializers it becomes 2.
			graph.DimensionCount = graph.Sizes.Count;
			if (graph.Initializer != null && graph.Initializer.InitialValues.Count > 0)
			{
				if (graph.Initializer.InitialValues[0] is ArrayInitializer || graph.Initializer.InitialValues[0] is ArrayCreateExpr)
				{
					int depth = InitializerDepth(graph.Initializer);
					if (depth > graph.DimensionCount)
						graph.DimensionCount = depth;
				}
			}

			return graph;
		}
	}

	/// <summary>
	/// Summary description for PerlObjectCreateExpr.
	/// </summary>
	public class PerlObjectCreateExpr : PerlPrimaryExpression, IObjectCreateExpr
	{
		public PerlObjectCreateExpr(antlr.BaseAST tok) : base(tok){}

		public override IGraph GetGraph (CSharpGraph father)
		{
			ObjectCreateExpr graph = new Belvelio.Dom.ObjectCreateExpr();

			return GetGraph( graph,  father);
		}

		public ObjectCreateExpr GetGraph (ObjectCreateExpr graph, CSharpGraph father)
		{
			// Children are read in sibling order. Arguments fill graph.Parameters, each type-like
			// child sets CreateType (the last one wins), and a members block becomes
			// AnonymousBody.
			base.GetGraph(graph, father);

			PerlAST child = this.getFirstChild();
			
			while (child != null)
			{
				// Selection here is by token type, then the node is cast to PerlArgs. An
				// Arguments-typed token of another class would make the cast throw.
				if (child.Type == PerlTokenTypes.Arguments )
					((PerlArgs)child).GetGraph(graph.Parameters, graph);

				else if (child.Type == PerlTokenTypes.QualifiedIdentifier)
					graph.CreateType = (TypeRef)new PerlTypeRef(child._tok).GetGraph(graph);
				else if (child is PerlQualIdent)
					graph.CreateType = (TypeRef)new PerlTypeRef(child._tok).GetGraph(graph);
				else if (child is PerlBuiltInType)
					graph.CreateType = (TypeRef)new PerlTypeRef(child._tok).GetGraph(graph);
				else if (child is PerlMembers)
					graph.AnonymousBody = (MemberDeclCollection)new PerlMembers(child._tok).GetGraph(graph);

				child = child.getNextSibling();
			}

			graph.ConstructorDefinition = new GARVILIO.CSharp.SymbolTable.Definition(); // to remove error in SA
			// The expression is registered as a root only after all children are processed, so the
			// registered graph already holds its type and parameters.
			AddRootExpression(graph, graph.GetType(), "InitExpression");

			return graph;
		}
	}

	/// <summary>
	/// Summary description for PerlTypeOfExpr.
	/// </summary>
	public class PerlTypeOfExpr : PerlPrimaryExpression, ITypeOfExpr
	{
		public PerlTypeOfExpr(antlr.BaseAST tok) : base(tok){}

		public override IGraph GetGraph (CSharpGraph father)
		{
			TypeOfExpr graph = new Belvelio.Dom.TypeOfExpr();

			return GetGraph( graph,  father);
		}
		
		public TypeOfExpr GetGraph (TypeOfExpr graph, CSharpGraph father)
		{
			base.GetGraph(graph, father);

			// Only TYPE_sub children set Type, and the last one wins. With none, Type stays as the
			// new TypeOfExpr left it.
			PerlAST tok = this.getFirstChild();
			while (tok != null)
			{
				if ( tok.Type == PerlTokenTypes.TYPE_sub )
					graph.Type = (TypeRef)((PerlTypeRef)tok).GetGraph(graph);

				tok = tok.getNextSibling();
			}

			return graph;
		}
	}

	/// <summary>
	/// Summary description for PerlCheckedExpr.
	/// </summary>
	public class PerlCheckedExpr : PerlPrimaryExpression, ICheckedExpr
	{
		/// <summary>
		/// No GetGraph override, so the inherited conversion applies.
		/// </summary>
		public PerlCheckedExpr(antlr.BaseAST tok) : base(tok){}
	}

	/// <summary>
	/// Summary description for PerlUncheckedExpr.
	/// </summary>
	public class PerlUncheckedExpr : PerlPrimaryExpression, IUncheckedExpr
	{
		public PerlUncheckedExpr(antlr.BaseAST tok) : base(tok){}
	}
	#endregion

	#region perl Primitive Types
	/// <summary>
	/// Summary description for PerlPrimitiveExpr.
	/// </summary>
	public class PerlPrimitiveExpr : PerlPrimaryExpression, IPrimitiveExpr
	{
		/// <summary>
		/// Shared base for the literal nodes below. It adds no conversion of its own.
		/// </summary>
		public PerlPrimitiveExpr(antlr.BaseAST tok) : base(tok){}
	}

	/// <summary>
	/// Summary description for PerlBooleanLiteral.
	/// </summary>
	public class PerlBooleanLiteral : PerlPrimitiveExpr, IBooleanLiteral
	{
		public PerlBooleanLiteral(antlr.BaseAST tok) : base(tok){}

		public override IGraph GetGraph (CSharpGraph father)
		{
			BooleanLiteral graph = new Belvelio.Dom.BooleanLiteral();

			return GetGraph( graph,  father);
		}

		public BooleanLiteral GetGraph (BooleanLiteral graph, CSharpGraph father)
		{
			base.GetGraph(graph, father);

			string text = this.getText();
			// The comparison ignores case, so "true" and "True" give true. Any other text, such as
			// "1", gives false.
			if ( text.ToUpper() == "TRUE")
				graph.Value = true;
			else
				graph.Value = false;

			graph.ResultType = AddBuiltInDefinition ("bool");
   			
			return graph;
		}
	}

	/// <summary>
	/// Summary description for PerlIntegerLiteral.
	/// </summary>
	public class PerlIntegerLiteral: PerlPrimitiveExpr, IIntegerLiteral
	{
		public PerlIntegerLiteral(antlr.BaseAST tok) : base(tok){}

		public override IGraph GetGraph (CSharpGraph father)
		{
			IntegerLiteral graph = new Belvelio.Dom.IntegerLiteral();

			return GetGraph( graph,  father);
		}

		public IntegerLiteral GetGraph (IntegerLiteral graph, CSharpGraph father)
		{
			base.GetGraph(graph, father);

			// A single trailing u or U is removed first. The text then goes to exactly one branch:
			// a 0x prefix, an uppercase L suffix, or neither.
			string numAsString = this.getText();
			if (numAsString.EndsWith("u", StringComparison.OrdinalIgnoreCase))
				numAsString = numAsString.Substring(0, numAsString.Length -1);
			
			if (numAsString.StartsWith("0x", StringComparison.OrdinalIgnoreCase))
			{	
				// For example, "0xFFu" becomes "0xFF" and then "FF", which parses to 255. With
				// HexNumber, eight digits with the top bit set come back negative: "FFFFFFFF"
				// gives -1.
				string numAsStringToParse = numAsString.Substring(2, numAsString.Length -2);
				try
				{
					graph.Value = Int32.Parse(numAsStringToParse, System.Globalization.NumberStyles.HexNumber);
				}
				catch(Exception e)
				{
					// A parse failure is caught here, and Value keeps whatever it held before.
					e.ToString();
				}
			}
			else if (numAsString.EndsWith("L"))
			{
				// Only an uppercase L selects this branch. A lowercase l reaches the final branch
				// with the suffix still attached.
				string numAsStringToParse = numAsString.Substring(0,numAsString.Length-1);
				try
				{
					graph.Value = Int64.Parse(numAsStringToParse, System.Globalization.NumberStyles.Integer);
				}
				catch (Exception e)
				{
					e.ToString();
				}
			}
			else
			{				
				
				try
				{
					// This parses the trimmed copy, so a value that had a u suffix parses too.
					graph.Value = Int64.Parse(numAsString, System.Globalization.NumberStyles.Integer);
				}
				catch (Exception e)
				{
					e.ToString();
				}
				
			}

			// The result type is int in every branch, including the Int64 one.
			graph.ResultType = AddBuiltInDefinition ("int");
   			
			return graph;
		}
	}

	/// <summary>
	/// Summary description for PerlRealLiteral.
	/// </summary>
	public class PerlRealLiteral: PerlPrimitiveExpr, IRealLiteral
	{
		public PerlRealLiteral(antlr.BaseAST tok) : base(tok){}

		public override IGraph GetGraph (CSharpGraph father)
		{
			RealLiteral graph = new Belvelio.Dom.RealLiteral();

			return GetGraph( graph,  father);
		}

		public RealLiteral GetGraph (RealLiteral graph, CSharpGraph father)
		{
			base.GetGraph(graph, father);

			// Indexes the last character, so the text must be non-empty. One suffix from f, d, l,
			// m or u (either case) is removed, then up to two more l or u. For example, "2.0f"
			// becomes "2.0".
			string numAsString = this.getText();
			if (numAsString[numAsString.Length - 1] == 'f' || numAsString[numAsString.Length - 1] == 'd' || numAsString[numAsString.Length -1] == 'l' 
				|| numAsString[numAsString.Length -1] == 'm' || numAsString[numAsString.Length -1] == 'u' || numAsString[numAsString.Length -1] == 'D' 
				|| numAsString[numAsString.Length -1] == 'F' || numAsString[numAsString.Length -1] == 'L' || numAsString[numAsString.Length -1] == 'M'
				|| numAsString[numAsString.Length -1] == 'U')
				numAsString = numAsString.Substring(0, numAsString.Length -1);
			if (numAsString[numAsString.Length - 1] == 'l' || numAsString[numAsString.Length -1] == 'L'
				|| numAsString[numAsString.Length -1] == 'u' || numAsString[numAsString.Length -1] == 'U')
				numAsString = numAsString.Substring(0, numAsString.Length -1);
			if (numAsString[numAsString.Length - 1] == 'l' || numAsString[numAsString.Length -1] == 'L'
				|| numAsString[numAsString.Length -1] == 'u' || numAsString[numAsString.Length -1] == 'U')
				numAsString = numAsString.Substring(0, numAsString.Length -1);
			
			// A hex body is parsed as an integer into Value. Only the decimal branch goes through
			// Double.Parse.
			if (numAsString.StartsWith("0x", StringComparison.OrdinalIgnoreCase))
			{
				numAsString = numAsString.Substring(2);
				graph.Value = Int64.Parse(numAsString, System.Globalization.NumberStyles.HexNumber);
			}
			else
			{
				try
				{
					graph.Value = Double.Parse(numAsString, System.Globalization.NumberStyles.Float);
				}
				catch(Exception e)
				{
					e.ToString();
				}

			}
			
			// Only a decimal literal with an f or F suffix is typed as float; all others are double.
			// For example, 1.5f is typed as float and 1.5 as double.
			if (!this.getText().StartsWith("0x", StringComparison.OrdinalIgnoreCase) && this.getText().EndsWith("f", StringComparison.OrdinalIgnoreCase))
				graph.ResultType = AddBuiltInDefinition ("float");
			else
				graph.ResultType = AddBuiltInDefinition ("double");

			return graph;
		}
	}

	/// <summary>
	/// Summary description for PerlCharLiteral.
	/// </summary>
	public class PerlCharLiteral : PerlPrimitiveExpr, ICharLiteral
	{
		public PerlCharLiteral(antlr.BaseAST tok) : base(tok){}

		public override IGraph GetGraph (CSharpGraph father)
		{
			CharLiteral graph = new Belvelio.Dom.CharLiteral();

			return GetGraph( graph,  father);
		}

		/// <summary>
		/// A two-character backslash sequence maps through the switch, and a single character is
		/// returned as itself. Anything else, including an unlisted escape or longer text, yields
		/// '\0'. For example, backslash followed by n gives a newline.
		/// </summary>
		private char string2Escape(string s)
		{
			
			char c = '\0';
			if (s.Length == 2 && s.ToCharArray()[0].ToString() == "\\")
			{
				switch (s.ToCharArray()[1].ToString())
				{
					case "a":c = (char)7; break;//alert (bell)
					case "b":c = (char)8; break;//backspace
					case "f":c = (char)12; break;//formfeed
					case "n":c= '\n'; break;//newline
					case "r":c = '\r'; break;//carriage return
					case "t":c = '\t'; break;//horizontal tab
					case "v":c = (char)11; break;//vertical tab
					case "0":c=(char)0;break;
					case "'": c='\''; break;//single quoted
					case "\"": c='"'; break;//double quoted
					case "\\": c='\\'; break;//backslash
				}
			}
			else if (s.Length == 1)
				c = s.ToCharArray()[0];
			return c;
		}

		public CharLiteral GetGraph (CharLiteral graph, CSharpGraph father)
		{
			base.GetGraph(graph, father);

			// The whole token text is converted, so it must already be a bare character or a
			// two-character escape, or the value becomes '\0'.
			graph.Value = string2Escape(this.getText());
			graph.ResultType = AddBuiltInDefinition ("char");
   			
			return graph;
		}
	}

	/// <summary>
	/// Summary description for PerlStringLiteral.
	/// </summary>
	public class PerlStringLiteral : PerlPrimitiveExpr, IStringLiteral
	{
		public PerlStringLiteral(antlr.BaseAST tok) : base(tok){}

		public override IGraph GetGraph (CSharpGraph father)
		{
			StringLiteral graph = new Belvelio.Dom.StringLiteral();

			return GetGraph( graph,  father);
		}	
		
		public StringLiteral GetGraph (StringLiteral graph, CSharpGraph father)
		{
			base.GetGraph(graph, father);

			// Value is the token text as given, with no escape processing, and the built-in type
			// key is "String".
			graph.Value = this.getText();
			graph.ResultType = AddBuiltInDefinition ("String");
   			
			return graph;
		}
	}

	/// <summary>
	/// Summary description for PerlNullLiteral.
	/// </summary>
	public class PerlNullLiteral : PerlPrimitiveExpr, INullLiteral
	{
		public PerlNullLiteral(antlr.BaseAST tok) : base(tok){}

		public override IGraph GetGraph (CSharpGraph father)
		{
			NullLiteral graph = new Belvelio.Dom.NullLiteral();

			return GetGraph( graph,  father);
		}

		public NullLiteral GetGraph (NullLiteral graph, CSharpGraph father)
		{
			base.GetGraph(graph, father);

			graph.Value = null;
			// The result type is the built-in definition registered under the name "null".
			graph.ResultType = AddBuiltInDefinition ("null");
   			
			return graph;
		}
	}
	#endregion
}
