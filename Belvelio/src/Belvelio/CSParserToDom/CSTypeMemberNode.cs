/*
 * Holds the member-level parsing that every type node also uses. The children are walked once, and
 * modifiers, custom attributes and comments are copied onto the member graph. Modifier keywords
 * are combined into one flags value. The type walk calls this first and then runs its own pass
 * over the same children.
 */
using System;

using Belvelio.ParserToDom;
using Belvelio.Dom;

namespace Belvelio.CSParserToDom
{
	public abstract class CSTypeMemberNode : CSAST, ITypeMemberNode
	{
		protected const int CustomAttributeTokenType = 99;
		protected const int CommentTokenType = 0;

        public CSTypeMemberNode(antlr.BaseAST tok) : base(tok) { }

		/// <summary>
		/// Each recognized child writes into the given graph. If there are several modifier nodes,
		/// the last one decides Attributes, while custom attributes and comments are added to their
		/// collections.
		/// </summary>
		public MemberDecl GetGraph(MemberDecl graph, CSharpGraph father)
		{
			base.GetGraph(graph, father);

			CSAST t = getFirstChild();
			while (t != null)
			{
				// Modifier nodes are matched by class rather than by token type, so any
				// CSModifierAttributes child is handled here whatever its token type.
				if (t is CSModifierAttributes)
				{
					graph.Attributes = this.ParseModifiers((CSModifierAttributes) t);
				}

				else if (t.Type == CustomAttributeTokenType)
				{
					((CSCustomAttributes) t).GetGraph(graph.CustomAttributes, graph);
				}

                else if (t.Type == CommentTokenType)
                {
                    ((CSCommentNode)t).GetGraph(graph.Comments, graph);
                }

				t = t.getNextSibling();
			}

			return graph;
		}

		/// <summary>
		/// Each keyword's flag is ORed into the result. Unknown text is ignored, and a repeated
		/// keyword has no further effect. For example, children "public" and "static" give Public |
		/// Static, and a node with no children gives Empty.
		/// </summary>
		protected Modifiers ParseModifiers(CSModifierAttributes tok)
		{
			if (tok.getNumberOfChildren() == 0)
			{
				return Modifiers.Empty;
			}

			CSAST current = tok.getFirstChild();
			Modifiers result = Modifiers.Empty;

			while (current != null)
			{
				switch (current.getText())
				{ 
					case "new":
						result = result | Modifiers.New;
						break;
					case "public":
						result = result | Modifiers.Public;
						break;
					case "protected":
						result = result | Modifiers.Protected;
						break;
					case "internal":
						result = result | Modifiers.Internal; 
						break;
					case "private":
						result = result | Modifiers.Private; 
						break;
					case "static":
						result = result | Modifiers.Static; 
						break;
					case "virtual":
						result = result | Modifiers.Virtual; 
						break;
					case "sealed":
						result = result | Modifiers.Sealed; 
						break;
					case "override":
						result = result | Modifiers.Override; 
						break;
					case "abstract":
						result = result | Modifiers.Abstract; 
						break;
					case "extern":
						result = result | Modifiers.Extern; 
						break;
					case "unsafe":
						result = result | Modifiers.Unsafe; 
						break;
					case "readonly":
						result = result | Modifiers.Readonly;
						break;
					case "volatile":
						result = result | Modifiers.Volatile;
						break;
				}

				current = current.getNextSibling();
			}

			return result;
		}
	}
}
