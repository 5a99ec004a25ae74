/*
 * Runs the parse steps shared by class, struct, interface, enum and delegate nodes. It records the
 * graph as the current type, runs the member-level pass for attributes and comments, and then
 * walks the children again for modifiers, name, members and base types. The derived nodes set
 * TypeAttributes after calling this, so their kind replaces what is set here.
 */
using System;

using Belvelio.ParserToDom;
using Belvelio.Dom;

namespace Belvelio.CSParserToDom
{
	public abstract class CSTypeNode : CSTypeMemberNode, ITypeNode
	{
		private const int ModifiersTokenType = 66;
		private const int BaseTypesTokenType = 68;
		private const int ObjBlockTokenType = 69;
		private const int IdentTokenType = 102;

        public CSTypeNode(antlr.BaseAST tok) : base(tok) { }

		public TypeDecl GetGraph(TypeDecl graph, CSharpGraph father)
		{
			// Set before either pass, so code reached while parsing the members sees this graph as
			// the current type.
			this.curType = graph;
			base.GetGraph(graph, father);

			CSAST t = getFirstChild();
			while (t != null)
			{
				if (t.Type == ModifiersTokenType)
				{
					graph.TypeAttributes = this.ParseTypeModifiers((CSModifierAttributes)t);
				}
				else if (t.Type == IdentTokenType)
				{
					// The type name is the text of the identifier child. If there is no such
					// child, Name keeps whatever the base pass set.
					graph.Name = t.getText();
				}
				else if (t.Type == ObjBlockTokenType)
				{
				    ((CSMembers)t).GetGraph(graph.Members, graph);
				}
				else if (t.Type == BaseTypesTokenType)
				{
					((CSBaseTypes)t).GetGraph(graph.BaseTypes, graph);
				}

				t = t.getNextSibling();
			}

			return graph;
		}

		protected TypeModifiers ParseTypeModifiers(CSModifierAttributes tok)
		{
			// A modifiers node with no children gives TypeModifiers.Empty.
			if (tok.getNumberOfChildren() == 0)
			{
				return TypeModifiers.Empty;
			}

			CSAST current = tok.getFirstChild();
			TypeModifiers result = TypeModifiers.Empty;
			while (current != null)
			{

				current = current.getNextSibling();
			}

			return result;
		}

	}
}
