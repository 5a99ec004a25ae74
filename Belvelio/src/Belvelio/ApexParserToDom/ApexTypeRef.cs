/*
 * Builds a Dom.TypeRef from a type node, walking either the children of a TYPE_REF node or the
 * node itself and its siblings. Identifiers and qualified names set the type name. Known Apex
 * built-in type names are retagged as their literal token types and given built-in definitions.
 * Each array declarator adds a one-dimensional rank and moves the walk into its child. After the
 * walk, the type name is registered with AddSymbol, and a one-character position is widened to the
 * short name.
 */
using System;
using Belvelio.Parser.Apex;
using Belvelio.ApexParserToDom;

namespace Belvelio.ApexParserToDom
{
	public class ApexTypeRef : Belvelio.ApexParserToDom.ApexExpression,Belvelio.ParserToDom.ITypeRef
	{
		public ApexTypeRef(antlr.BaseAST tok) : base(tok)
		{
		}

		public override Dom.IGraph GetGraph(Dom.CSharpGraph father)
		{
			Dom.TypeRef graph = new Belvelio.Dom.TypeRef();
			return GetGraph(graph,father);
		}

		public Belvelio.Dom.TypeRef GetGraph(Belvelio.Dom.TypeRef graph, Belvelio.Dom.CSharpGraph father)
		{
			base.GetGraph(graph,father);

			ApexAST t;
			// A TYPE_REF wrapper is skipped in favour of its first child. Any other node is itself
			// the first element walked.
			if (this.Type == Belvelio.Parser.Apex.ApexParserTokenTypes.TYPE_REF)
				t = getFirstChild();
			else
				t = this;
			for(;t != null;)
			{
				// Each match overwrites TypeName, so the last name seen in the walk wins.
				if(t.Type == Belvelio.Parser.Apex.ApexParserTokenTypes.IDENT)
					graph.TypeName = t.getText();
                else if (t.Type == Belvelio.Parser.Apex.ApexParserTokenTypes.QUALIFIED_TYPE_SPEC)
                {

                    // The qualified spec is wrapped in a new ApexQualIdent so GetFullName joins
                    // its IDENT parts with dots, e.g. System and Type give "System.Type". The
                    // spec's position is kept for the reference.
                    graph.TypeName = ApexQualIdent.GetFullName(new ApexQualIdent(t._tok));
                    graph.LinePragma = t.LinePragma;
                }
                    
				// Builtin type names are retagged to their literal token types, so text matches
				// are case-sensitive.
				if(t.getText() == "Blob")
				{
					t.setText("Blob");
					t.Type = Belvelio.Parser.Apex.ApexParserTokenTypes.LITERAL_Blob;
				}
				else if (t.getText() == "void")
				{
					t.setText("void");
					t.Type = Belvelio.Parser.Apex.ApexParserTokenTypes.LITERAL_void;
				}
                else if (t.getText() == "Boolean")
                {
                    t.setText("Boolean");
                    t.Type = Belvelio.Parser.Apex.ApexParserTokenTypes.LITERAL_Boolean;
                }
                else if (t.getText() == "Date")
                {
                    t.setText("Date");
                    t.Type = Belvelio.Parser.Apex.ApexParserTokenTypes.LITERAL_Date;
                }
                else if (t.getText() == "Datetime")
                {
                    t.setText("Datetime");
                    t.Type = Belvelio.Parser.Apex.ApexParserTokenTypes.LITERAL_Datetime;
                }
                else if (t.getText() == "Decimal")
                {
                    t.setText("Decimal");
                    t.Type = Belvelio.Parser.Apex.ApexParserTokenTypes.LITERAL_Decimal;
                }
                else if (t.getText() == "Double")
                {
                    t.setText("Double");
                    t.Type = Belvelio.Parser.Apex.ApexParserTokenTypes.LITERAL_Double;
                }
                else if (t.getText() == "ID")
				{
					t.setText("ID");
					t.Type = Belvelio.Parser.Apex.ApexParserTokenTypes.LITERAL_ID;
				}
				else if (t.getText() == "Integer")
				{
					t.setText("Integer");
					t.Type = Belvelio.Parser.Apex.ApexParserTokenTypes.LITERAL_Integer;
				}
                else if (t.getText() == "Long")
                {
                    t.setText("Long");
                    t.Type = Belvelio.Parser.Apex.ApexParserTokenTypes.LITERAL_Long;
                }
				else if (t.getText() == "Object")
				{
					t.setText("Object");
					t.Type = Belvelio.Parser.Apex.ApexParserTokenTypes.LITERAL_Object;
				}
				else if (t.getText() == "String")
				{
					t.setText("String");
					t.Type = Belvelio.Parser.Apex.ApexParserTokenTypes.LITERAL_String;
				} 
                
				// A token reaches this check either through the retagging above or because it was
				// already lexed as a literal type. For example, an IDENT "Integer" first becomes
				// TypeName and is then also given the built-in definition here.
				if(t.Type == Belvelio.Parser.Apex.ApexParserTokenTypes.LITERAL_Blob || 
					t.Type == Belvelio.Parser.Apex.ApexParserTokenTypes.LITERAL_void ||
                    t.Type == Belvelio.Parser.Apex.ApexParserTokenTypes.LITERAL_Boolean ||
                    t.Type == Belvelio.Parser.Apex.ApexParserTokenTypes.LITERAL_Date ||
                    t.Type == Belvelio.Parser.Apex.ApexParserTokenTypes.LITERAL_Datetime ||
                    t.Type == Belvelio.Parser.Apex.ApexParserTokenTypes.LITERAL_Decimal ||
                    t.Type == Belvelio.Parser.Apex.ApexParserTokenTypes.LITERAL_Double ||
					t.Type == Belvelio.Parser.Apex.ApexParserTokenTypes.LITERAL_ID ||
					t.Type == Belvelio.Parser.Apex.ApexParserTokenTypes.LITERAL_Integer ||
                    t.Type == Belvelio.Parser.Apex.ApexParserTokenTypes.LITERAL_Long ||
					t.Type == Belvelio.Parser.Apex.ApexParserTokenTypes.LITERAL_Object ||
					t.Type == Belvelio.Parser.Apex.ApexParserTokenTypes.LITERAL_String)
				{
					graph.TypeName = t.getText();
					//Create a built in type definition (this is basically a simple type or value type)
					graph.Definition = AddBuiltInDefinition(graph.TypeName);
				}
				else if(t.Type == Belvelio.Parser.Apex.ApexParserTokenTypes.ARRAY_DECLARATOR)
				{
					// The walk continues into the declarator's first child rather than its next
					// sibling. Each nested declarator therefore adds one more rank: two nested
					// declarators give two ranks.
					Belvelio.Dom.RankSpecifier rankSpec = new Belvelio.Dom.RankSpecifier();
					rankSpec.Dimensions = 1;
					rankSpec._father = graph;
					graph.ArrayRanks.Add(rankSpec);
					t = t.getFirstChild();
					continue;
				}

				// Non-array elements advance to the next sibling, and the walk ends when there is
				// none.
				t = t.getNextSibling();
			}
			// This runs after the walk so the symbol uses the final TypeName.
			AddSymbol(graph, graph.TypeName);
			// A position one character wide is shifted and widened to the short name. For example,
			// column 10 with length 1 and short name Account becomes column 11 with length 7.
			if(graph.LinePragma.Length == 1 && graph.ShortName.Length > 1)
			{
				graph.LinePragma.Column += 1;
				graph.LinePragma.Length = graph.ShortName.Length;
			}

			
			return graph;
		}
	}
}
