/*
 * Builds a ParamDecl graph node for a declared parameter by reading the declaration node's
 * children one at a time. Depending on each child's token type, it sets the parameter type, name,
 * params flag, custom attributes or ref/out direction. When a kind repeats, the later child
 * overwrites the earlier one. After the scan, the parameter is registered as a definition under
 * its final name and type.
 */
using System;
using Belvelio.ParserToDom;
using Belvelio.Dom;

namespace Belvelio.PerlParserToDom
{
	/// <summary>
	/// DeclArg class (DeclArg is perl specific)
	/// </summary>
	public class PerlDeclArg : PerlExpression, IDeclArg
	{
		public PerlDeclArg(antlr.BaseAST tok) : base(tok)
		{
		}

		public override IGraph GetGraph(CSharpGraph father)
		{
			ParamDecl graph = new ParamDecl();
			return this.GetGraph(graph, father);
		}

		public ParamDecl GetGraph(ParamDecl graph, CSharpGraph father)
		{
			// set shared attributes
			base.GetGraph(graph, father);

			for (PerlAST child = this.getFirstChild(); child != null; child = child.getNextSibling())
			{
				// A CAST child holds the declared type and is converted through PerlTypeRef.
				if (child.Type == PerlTreeParserTokenTypes.CAST)
				{
					graph.Type = (TypeRef) ((PerlTypeRef)child).GetGraph(graph);
				}
				else if (child.Type == PerlTreeParserTokenTypes.LIST
					&& (child.getFirstChild().Type == PerlTreeParserTokenTypes.PERCENTOP || child.getFirstChild().Type == PerlTreeParserTokenTypes.SCALAROP))
				{
					// Nothing
				}
				else if (child.Type == PerlTreeParserTokenTypes.LIST)
				{
					//test_type_test($hash1, $hash2);
					graph.Name = child.getText() + child.getFirstChild().getText();
					graph.LinePragma.Length += graph.Name.Length;
				}
				else if (child.Type == PerlTreeParserTokenTypes.UNQUALIFIED_IDENT)
				{
					graph.Name = child.getText();
				}
				else if (child.Type == PerlTreeParserTokenTypes.ATTRVALUE)
				{
					// Attribute(s) are specified with a single or
					// several ATTRVALUE-node, one for each attribute.
					PerlAST attributeOrArg = child.getFirstChild();
					// An ATTRVALUE node with no children adds nothing.
					if (attributeOrArg == null)
						continue;

					// A bare "params" marks a variable-length parameter, and the rest of that
					// ATTRVALUE's children are skipped.
					if (attributeOrArg.getText() == "params")
					{
						// params keyword is set without attribute value
						graph.IsParams = true;
						continue;
					}

					// Anything except 'params' is custom attribute

					// Args
					while (attributeOrArg != null)
					{
						// Only PerlCustomAttribute children become attributes. Other children are
						// stepped over.
						if (attributeOrArg is PerlCustomAttribute)
						{
							CustomAttribute customAttribute = (CustomAttribute)((PerlCustomAttribute)attributeOrArg).GetGraph(graph);
							// Attributes on a parameter carry no explicit target.
							customAttribute.AttributeTarget = AttributeTarget.Empty;
							graph.CustomAttributes.Add(customAttribute);
						}
						attributeOrArg = attributeOrArg.getNextSibling();
					}

				}
				else if (child.Type == PerlTreeParserTokenTypes.REF)
				{
					// REF and OUT children set the passing direction. If both appear, the later
					// one wins.
					graph.Direction = ParamDirection.Ref;
				}
				else if (child.Type == PerlTreeParserTokenTypes.OUT)
				{
					graph.Direction = ParamDirection.Out;
				}
			}

			// add symbol to current symbol table
			this.AddDefinition(graph, graph.Name, graph.Type);

			return graph;
		}
	}
}
