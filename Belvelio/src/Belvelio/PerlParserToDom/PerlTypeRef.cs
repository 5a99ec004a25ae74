/*
 * Builds a TypeRef graph node from a type node or from the children of a CAST node. It takes the
 * type name from an identifier, rewrites "String" and "int" tokens into built-in token types, and
 * attaches a built-in definition for built-in types. The result is then registered as a symbol
 * under its type name.
 */
using System;
using Belvelio.ParserToDom;
using Belvelio.Dom;

namespace Belvelio.PerlParserToDom
{
	/// <summary>
	/// PerlTypeRef class
	/// </summary>
	public class PerlTypeRef : PerlExpression, ITypeRef
	{
		public PerlTypeRef(antlr.BaseAST tok) : base(tok)
		{
		}

		public override IGraph GetGraph(CSharpGraph father)
		{
			TypeRef graph = new TypeRef();
			return this.GetGraph(graph, father);
		}

		public TypeRef GetGraph(TypeRef graph, CSharpGraph father)
		{
			// set shared attributes
			base.GetGraph(graph, father);

			PerlAST child;
			// A CAST node keeps its type in its children, and all of them are scanned. Any other
			// node is itself the type, and the loop stops after examining only that node.
			if (this.Type == PerlTreeParserTokenTypes.CAST)
				child = this.getFirstChild();
			else
				child = this;

			while (child != null)
			{
				if (child.Type == PerlTreeParserTokenTypes.UNQUALIFIED_IDENT)
				{
					graph.TypeName = child.getText();
				}
				else if (child.Type == PerlTreeParserTokenTypes.QUALIFIED_IDENT)
				{
					graph.TypeName = PerlQualIdent.GetFullName(new PerlQualIdent(child._tok));
				}

				#region C# types conformances
				// The text stays the same, but the token type changes in place so the built-in
				// check below matches. For example, an identifier "int" first sets TypeName "int",
				// then becomes INT and receives a built-in definition.
				if (child.getText() == "String")
				{
					child.setText("String");
					child.Type = PerlTreeParserTokenTypes.STRING;
				}
				if (child.getText() == "int")
				{
					child.setText("int");
					child.Type = PerlTreeParserTokenTypes.INT;
				}
				#endregion

				// Built-in types take their raw text as the name and get a definition from
				// AddBuiltInDefinition. Across several CAST children, the last matching child sets
				// the name.
				if (child.Type == PerlTreeParserTokenTypes.BUILTIN_TYPE || 
					child.Type == PerlTreeParserTokenTypes.STRING ||
					child.Type == PerlTreeParserTokenTypes.INT ||
                    child.Type == PerlTreeParserTokenTypes.INT_REP ||
					child.Type == PerlTreeParserTokenTypes.LONG ||
					child.Type == PerlTreeParserTokenTypes.LONG_REP || 
					child.Type == PerlTreeParserTokenTypes.DOUBLE ||
					(
					child.Type == PerlTreeParserTokenTypes.UNQUALIFIED_IDENT && 
				    child.getText() == "string"
				    ))
				{
					graph.TypeName = child.getText();
					graph.Definition = this.AddBuiltInDefinition(graph.TypeName);
				}
				
				if (this.Type != PerlTreeParserTokenTypes.CAST)
					break;
				child = child.getNextSibling();
			}

			// The symbol is registered under the final TypeName. If no child matched, that is
			// whatever name the graph already held.
			this.AddSymbol(graph, graph.TypeName);

			return graph;
		}
	}
}
