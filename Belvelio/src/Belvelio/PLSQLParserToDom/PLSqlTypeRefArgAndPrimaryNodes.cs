/*
 * Binds each expression token class to PLSqlExpression and its DOM interface, and converts type
 * references, qualified names, parameter declarations, call arguments, literals and identifiers
 * into DOM nodes. Converters typically run base.GetGraph first, then walk their token's children
 * with getFirstChild and getNextSibling and fill the new node. Nested expressions go back through
 * PLSqlExpression.Parse and type references through PLSqlTypeRef. Names and definitions are
 * registered through AddSymbol, AddDefinition and AddBuiltInDefinition.
 */
using System;
using antlr;
using Belvelio.Dom;
using Belvelio.ParserToDom;

namespace Belvelio.PLSQLParserToDom 
{
	#region AssignExpr
	public partial class PLSqlAssignExpr : PLSqlExpression, IAssignExpr {} 
	#endregion

	#region UnaryExpr
	public partial class PLSqlUnaryExpr : PLSqlExpression, IUnaryExpr {} 
	#endregion

	#region BinaryExpr
	public partial class PLSqlBinaryExpr : PLSqlExpression, IBinaryExpr {} 
	#endregion
    
	#region TernaryExpr
	public partial class PLSqlTernaryExpr : PLSqlExpression, ITernaryExpr {} 
	#endregion
    
	#region CastExpr
	public partial class PLSqlCastExpr : PLSqlExpression, ICastExpr {} 
	#endregion

	#region SubExpr
	public partial class PLSqlSubExpr : PLSqlExpression, ISubExpr {} 
	#endregion

	#region TypeRef
	public partial class PLSqlTypeRef : PLSqlExpression, ITypeRef 
	{
		public PLSqlTypeRef(antlr.BaseAST tok) : base(tok) {
		}

		public override IGraph GetGraph(CSharpGraph father) 
		{

			TypeRef graph = new TypeRef();
			return GetGraph(graph, father);

		}

		public TypeRef GetGraph(TypeRef graph, CSharpGraph father) 
		{

			base.GetGraph(graph, father);

			// A TYPE_ wrapper is walked from its first child; any other token is walked starting
			// with itself and then its following siblings.
			PLSqlAST el;
			if(this.Type == PLSqlTokenTypes.TYPE_)
				el = getFirstChild();
			else 
				el = this;

			// The last matching element wins, since TypeName is overwritten on each IDENT,
			// QUAL_IDENT or built-in match. Example: a TYPE_ with child IDENT "boolean" first sets
			// TypeName to "boolean", the child is then rewritten below to "bool" with type
			// LITERAL_bool, so the built-in test resets TypeName to "bool" and adds its built-in
			// definition.
			for(;el != null;) 			
			{
				// Capture the Ident and QualIdent types
				if(el.Type == PLSqlTokenTypes.IDENT)
				{
					graph.TypeName = el.getText();
				}
				else if (el.Type == PLSqlTokenTypes.QUAL_IDENT)
				{
					graph.TypeName = PLSqlQualIdent.GetFullName(new PLSqlQualIdent(el._tok));
				}

				// These rewrites change the token's text and type in place, so the token keeps the
				// new values after this call; "String" keeps its text but becomes VARCHAR2.
				if(el.getText() == "String")
				{
					el.setText("String");
					el.Type = PLSqlTokenTypes.VARCHAR2;
				}

				if(el.getText() == "int") 
				{
					el.setText("int");
					el.Type = PLSqlTokenTypes.LITERAL_int;
				}

				if(el.getText() == "boolean") 
				{
					el.setText("bool");
					el.Type = PLSqlTokenTypes.LITERAL_bool;
				}

				if(el.getText() == "character") 
				{
					el.setText("char");
					el.Type = PLSqlTokenTypes.LITERAL_char;
				}

				if(el.getText() == "byte") 
				{
					el.setText("byte");
					el.Type = PLSqlTokenTypes.LITERAL_byte;
				}


				if(el.Type == PLSqlTokenTypes.VARCHAR2
					|| el.Type == PLSqlTokenTypes.LITERAL_bool
					|| el.Type == PLSqlTokenTypes.LITERAL_byte
					|| el.Type == PLSqlTokenTypes.LITERAL_smallint
					|| el.Type == PLSqlTokenTypes.LITERAL_int
					|| el.Type == PLSqlTokenTypes.LITERAL_object
					|| el.Type == PLSqlTokenTypes.LITERAL_char 
					|| el.Type == PLSqlTokenTypes.LITERAL_float
					|| el.Type == PLSqlTokenTypes.LITERAL_double
					|| el.Type == PLSqlTokenTypes.IDENT && el.getText() == "string"
					)
				{
					graph.TypeName = el.getText();
					graph.Definition = this.AddBuiltInDefinition(graph.TypeName);
				}
				else if(el.Type == PLSqlTokenTypes.ARRAY_RANK)
				{
					RankSpecifier rank = new RankSpecifier();
					rank.Dimensions = 1;
					rank._father = graph;
					graph.ArrayRanks.Add(rank);
					el = el.getFirstChild();
					continue;
				}	
				el = el.getNextSibling();
			}
			// The symbol is registered once, under the final TypeName after the whole walk.
			this.AddSymbol(graph, graph.TypeName);
			return graph;
		}

	}
	#endregion

	#region QualIdent
	public partial class PLSqlQualIdent: PLSqlExpression, IQualIdent
	{

		public PLSqlQualIdent(antlr.BaseAST tok) : base(tok) {
		}

		/// <summary>
		/// This method return the fullname of a qual_id
		/// </summary>
		/// <param name="qiTok"></param>
		/// <returns></returns>
		public static string GetFullName(PLSqlQualIdent qiTok)
		{
			return ConcatName(qiTok.getFirstChild(), "");
		}

		/// <summary>
		/// Depth-first walk: each IDENT or super token is appended with a dot separator, then its
		/// children are visited, then its following siblings. Example: children a, b and c under a
		/// qualified name give "a.b.c"; the qualified-name token's own text is left out because
		/// GetFullName starts at its first child. Recursion goes one level deeper per sibling as
		/// well as per child.
		/// </summary>
		private static string ConcatName(PLSqlAST token, string name)
		{
			string dot = ".";

			if(token == null)
				return name;
			if(token.Type == PLSqlTokenTypes.IDENT || token.Type == PLSqlTokenTypes.LITERAL_super)
			{
				if(name != string.Empty)
					name += dot;

				name += token.getText();
			}
			name = ConcatName(token.getFirstChild(), name);
			name = ConcatName(token.getNextSibling(), name);

			return name;
		}
	} 
	#endregion
    
	#region DeclArg
	public partial class PLSqlDeclArg: PLSqlExpression, IDeclArg 
	{
		public PLSqlDeclArg(antlr.BaseAST tok) : base(tok) {
		}

		public override IGraph GetGraph(CSharpGraph father) 
		{
			ParamDecl graph = new ParamDecl();
			return GetGraph(graph, father); 
		}

		public ParamDecl GetGraph(ParamDecl graph, CSharpGraph father) 
		{
			base.GetGraph(graph, father);
                  
			// Children may come in any order: TYPE_ sets the type, IDENT the name, OPT_ANNOT the
			// params flag or attributes, and a ref or out keyword the direction; other tokens are
			// ignored.
			for(PLSqlAST child = getFirstChild(); child != null; child = child.getNextSibling()) 
			{
				if(child.Type == PLSqlTokenTypes.TYPE_)
					graph.Type = (TypeRef) ((PLSqlTypeRef)child).GetGraph(graph);
				else if(child.Type == PLSqlTokenTypes.IDENT)
					graph.Name = child.getText();
				else if(child.Type == PLSqlTokenTypes.OPT_ANNOT)
				{
					PLSqlAST tok = child.getFirstChild();
					// When the first annotation token is params, the remaining annotation tokens
					// are not examined for custom attributes.
					if(tok != null && tok.getText() == "params")
						// note : only CSharp arrays have optional [params], because we dont know otherwise .. :(
						graph.IsParams = true;
					else
					{
						for(; tok != null; tok = tok.getNextSibling()) 
						{
							if(tok is PLSqlCustomAttribute)
							{
								Belvelio.Dom.CustomAttribute ca = (CustomAttribute)((PLSqlCustomAttribute)tok).GetGraph(graph);
								// Parameter attributes are stored with an empty target.
								ca.AttributeTarget = AttributeTarget.Empty;
								graph.CustomAttributes.Add(ca);
							}
						}
					}
				}
				else 
				{
					// REF | OUT
					if(child.Type == PLSqlTokenTypes.LITERAL_ref) 
						graph.Direction = ParamDirection.Ref;
					else if(child.Type == PLSqlTokenTypes.LITERAL_out) 
						graph.Direction = ParamDirection.Out;
				}
			}
			// The definition is added after the loop so it sees the final Name and Type; if no
			// IDENT or TYPE_ child appeared, they keep their initial values.
			this.AddDefinition(graph, graph.Name, graph.Type);
			return graph;
		}
	}
	#endregion
    
	#region Argument
	public partial class PLSqlArg: PLSqlExpression, IArg {
		public PLSqlArg(antlr.BaseAST tok) : base(tok) {
		}

		public override IGraph GetGraph(CSharpGraph father) 
		{
			Param graph = new Param();
			return GetGraph(graph, father);  
		}

		public Param GetGraph(Param graph, CSharpGraph father) 
		{
			base.GetGraph(graph, father);
    
			for(PLSqlAST arg = getFirstChild(); arg != null; arg = arg.getNextSibling())
			{
				// Only the first expression child becomes Value; later expression children are
				// skipped by the null check.
				if(graph.Value == null && arg is PLSqlExpression)
					graph.Value = PLSqlExpression.Parse((PLSqlExpression)arg, graph);
	
			}
			return graph;
		}
    
    
	}
	#endregion
    
	#region PrimaryExpression 
	public partial class PLSqlPrimaryExpression: PLSqlExpression, IPrimaryExpression 
	{
		public PLSqlPrimaryExpression(antlr.BaseAST tok) : base(tok) { }

		/// <summary>
		/// This function has been created for those PrimaryExpr who don't need a pre parsed expr
		/// IE.
		///     : <anchor>expr_literal</anchor> { #primary_expr = #([EXPR],[PRIMARY_EXPR], #primary_expr ); }
		/// </summary>
		/// <param name="tok"></param>
		/// <param name="father"></param>
		/// <returns></returns>
		public static Expression ParsePrimaryExpr(PLSqlExpression tok, CSharpGraph father)
		{
			// Branches are tried in order and the first match wins, so an IDENT token takes the
			// UnknownReference branch before the PLSqlBuiltInType test is reached. Each branch
			// calls the token subclass's own GetGraph override, since the base version throws, and
			// casts the result to the expected node type; an unmatched token gives null.
			Expression ret;
			if(tok.Type == PLSqlTokenTypes.LITERAL_bool)
			{
				ret = (BooleanLiteral)tok.GetGraph(father);
			}
			else if(tok.Type == PLSqlTokenTypes.LITERAL_int)
			{
				ret = (IntegerLiteral)tok.GetGraph(father);
			}
			else if(tok.Type == PLSqlTokenTypes.INT)
			{
				ret = (IntegerLiteral)tok.GetGraph(father);
			}
			else if(tok.Type == PLSqlTokenTypes.LITERAL_float
				|| tok.Type == PLSqlTokenTypes.LITERAL_double
				|| tok.Type == PLSqlTokenTypes.NUM_FLOAT
				|| tok.Type == PLSqlTokenTypes.FD
				|| tok.Type == PLSqlTokenTypes.FS
				)
			{
				ret = (RealLiteral)tok.GetGraph(father);
			}
			else if(tok.Type == PLSqlTokenTypes.LITERAL_char)
			{
				ret = (CharLiteral)tok.GetGraph(father);
			}
			else if(tok.Type == PLSqlTokenTypes.VARCHAR2)
			{
				ret = (StringLiteral)tok.GetGraph(father);
			}
			else if(tok.Type == PLSqlTokenTypes.NULL)
			{
				ret = (NullLiteral)tok.GetGraph(father);
			}
			else if(tok.Type == PLSqlTokenTypes.IDENT || tok is PLSqlQualIdent)
			{
				ret = (UnknownReference)tok.GetGraph(father);
			}
			else if(tok is PLSqlBuiltInType)
			{
				ret = (BuiltInType)tok.GetGraph(father);
			}
			else if(tok.Type == PLSqlTokenTypes.LITERAL_this)
			{
				ret = (ThisRef)tok.GetGraph(father);
			}
			else if(tok is PLSqlArrayInitExpr)
			{
				ret = (ArrayInitializer)tok.GetGraph(father);
			}
			else if(tok.Type == PLSqlTokenTypes.TYPE_)
			{
				ret = (TypeOfExpr)tok.GetGraph(father);
			}
			else if(tok.Type == PLSqlTokenTypes.LITERAL_FALSE 
				|| tok.Type == PLSqlTokenTypes.LITERAL_TRUE
				)
			{
				ret = (BooleanLiteral)tok.GetGraph(father);
			}
			else
			{
				ret = null;
			}
			return ret;
		}
	}
	#endregion

	#region Ident 
	public partial class PLSqlIdent : PLSqlPrimaryExpression, IIdent 
	{
		public PLSqlIdent(antlr.BaseAST tok) : base(tok) {
		}

		public override IGraph GetGraph(CSharpGraph father) 
		{
			UnknownReference graph = new UnknownReference();
			graph.VariableName = getText();
			graph._father = father;
			graph.LinePragma = this.LinePragma;
			this.AddSymbol(graph, graph.VariableName);
			return graph;
		}

		/// <summary>
		/// This method returns the name of an Ident from a Qual_ident
		/// </summary>
		/// <param name="qiTok"></param>
		/// <returns></returns>
		public static string GetName(PLSqlIdent qiTok)
		{
			return qiTok.getText();
		}
	} 
	#endregion
}
