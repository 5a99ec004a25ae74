/*
 * Converts an attribute node into a CustomAttribute graph. The name comes from a TYPE or IDENT
 * child and the parameters from an ELIST child. The single-argument GetGraph creates an empty
 * CustomAttribute and fills it through the typed overload. ParseTarget maps a target keyword to an
 * AttributeTarget for the collection class, which stamps that target on each attribute built here.
 */
using System;
using Belvelio.Dom;

namespace Belvelio.ObjectiveCParserToDom
{
	public class ObjectiveCCustomAttribute:ObjectiveCAST,Belvelio.ParserToDom.ICustomAttribute
    {
		public ObjectiveCCustomAttribute(antlr.BaseAST tok): base(tok)
		{
		}

		#region IGraph Members

		public override Belvelio.Dom.IGraph GetGraph(Belvelio.Dom.CSharpGraph father)
		{
			CustomAttribute graph = new CustomAttribute();
			return GetGraph(graph, father);
		}

		/// <summary>
		/// TYPE takes the name from its first child, or an empty name when it has none; IDENT
		/// takes it from the token text.
		/// </summary>
		public Belvelio.Dom.CustomAttribute GetGraph(Belvelio.Dom.CustomAttribute graph, Belvelio.Dom.CSharpGraph father)
		{
			base.GetGraph(graph, father);
			for (ObjectiveCAST child = getFirstChild(); child != null; child = child.getNextSibling())
			{
				if (child.Type == ObjectiveCTokenTypes.TYPE)
				{
					ObjectiveCAST grandchild = child.getFirstChild();
					// If a node has both a TYPE and an IDENT child, whichever comes later sets the
					// final name.
					graph.Name =  (grandchild!=null? grandchild.getText(): "");
				}
				else if (child.Type == ObjectiveCTokenTypes.IDENT)
				{
					graph.Name = child.getText();
				}
				else if (child.Type == ObjectiveCTokenTypes.ELIST)
				{										
					// ELIST holds the argument list; after each expression the scan skips ahead
					// to the next COMMA token, so only the first expression between separators
					// becomes a parameter.
					ObjectiveCAST grandchild = child.getFirstChild();
					// For children expr1, x, COMMA, expr2, the scan adds expr1, jumps to the
					// COMMA, steps past it to expr2 and adds that, so x is never parsed.
					while (grandchild != null)
					{
						if(grandchild is ObjectiveCExpression)
						{
							graph.Parameters.Add(ObjectiveCExpression.Parse((ObjectiveCExpression)grandchild, graph));
							while(grandchild!=null && grandchild.Type!=ObjectiveCTokenTypes.COMMA)
								grandchild = grandchild.getNextSibling();
						}                        
						// When no COMMA follows the last expression, the skip loop runs off the
						// end and this exits the scan.
						if(grandchild == null)
						{
							break;
						}
						// Steps past the COMMA just reached, or past a child that is not an
						// expression.
						grandchild = grandchild.getNextSibling();						
					}					
				}
			}
			return graph;
		}

		/// <summary>
		/// Matching is on the lowercased name, so "Param" and "PARAMETER" both give Parameter; any
		/// unlisted name returns Empty, and the name must not be null.
		/// </summary>
		public static AttributeTarget ParseTarget(string name)
		{
			AttributeTarget target = AttributeTarget.Empty;
			switch (name.ToLower())
			{
				// Both spellings map to the same Parameter target.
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

        #endregion
    }
}
