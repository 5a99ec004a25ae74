/*
 * Builds a CustomAttribute graph node from a PHP attribute subtree, and maps target words to
 * AttributeTarget values. The one-argument GetGraph creates an empty CustomAttribute and hands it
 * to the overload. The overload walks the node's children once, taking the name from some token
 * types and the parameter expressions from another. ParseTarget is a separate static lookup that
 * needs no tree.
 */
using System;
using Belvelio.Dom;
using Belvelio.ParserToDom;

namespace Belvelio.PhpParserToDom
{
    public class PhpCustomAttribute : PhpAST, ICustomAttribute
    {
        public PhpCustomAttribute(antlr.BaseAST tok) : base(tok) { }

        public override IGraph GetGraph(CSharpGraph father)
        {
            CustomAttribute graph = new CustomAttribute();
            return GetGraph(graph, father);
        }

        public CustomAttribute GetGraph(CustomAttribute graph, CSharpGraph father)
        {
	        base.GetGraph(graph,father);

	        PhpAST t = getFirstChild();

	        // Children are visited in order, and Name is overwritten each time a naming child is
	        // met, so the last one wins.
	        while (t != null)
	        {
		        if (t.Type == 5)
		        {
			        PhpAST t1 = t.getFirstChild();
                    // A type-5 child with no children sets Name to the empty string instead of
                    // keeping an earlier value.
                    graph.Name = (t1 != null) ? t1.getText() : "";
		        }
		        else if (t.Type == 4 || t.Type == 102)
		        {
                    graph.Name = t.getText();
		        }
		        else if (t.Type == 35)
		        {
			        PhpAST t1 = t.getFirstChild();
			        // Each expression is parsed and added to Parameters, then everything up to the
			        // next type-117 node is skipped, and the step below moves past it. With
			        // children [E1, 117, E2], both E1 and E2 are added; with [E1, E2, 117, E3], E2
			        // is skipped.
			        while (t1 != null)
			        {
				        if (t1 is PhpExpression)
				        {
					        Belvelio.Dom.Expression expr = PhpExpression.Parse(((PhpExpression)t1),graph);
					        graph.Parameters.Add(expr);

					        while (t1 != null && t1.Type != 117)
					        {
						        t1 = t1.getNextSibling();
					        }
				        }
				        // The inner skip stops at null when no type-117 node follows the last
				        // expression, and that ends this loop; non-expression children are stepped
				        // over one at a time.
				        if (t1 != null)
				        {
					        t1 = t1.getNextSibling();
				        }
			        }
		        }

		        t = t.getNextSibling();
	        }

	        return graph;
        }

        /// <summary>
        /// Matches without regard to case because of ToLower, so "Field" and "FIELD" both give
        /// AttributeTarget.Field. A null name throws NullReferenceException from ToLower.
        /// </summary>
        public static AttributeTarget ParseTarget(string name)
        {
            AttributeTarget target;
            switch (name.ToLower())
            {
                // Both "parameter" and "param" give AttributeTarget.Parameter.
                case ("parameter"):
                case ("param"):
                    target = AttributeTarget.Parameter;
                    break;
                case ("field"):
                    target = AttributeTarget.Field;
                    break;
                case ("propertyindexer"):
                    target = AttributeTarget.PropertyIndexer;
                    break;
                case ("propertygetaccessor"):
                    target = AttributeTarget.PropertyGetAccessor;
                    break;
                case ("propertysetaccessor"):
                    target = AttributeTarget.PropertySetAccessor;
                    break;
                case ("eventfield"):
                    target = AttributeTarget.EventField;
                    break;
                case ("eventproperty"):
                    target = AttributeTarget.EventProperty;
                    break;
                case ("eventadd"):
                    target = AttributeTarget.EventAdd;
                    break;
                case ("eventremove"):
                    target = AttributeTarget.EventRemove;
                    break;
                case ("event"):
                    target = AttributeTarget.Event;
                    break;
                case ("property"):
                    target = AttributeTarget.Property;
                    break;
                case ("return"):
                    target = AttributeTarget.Return;
                    break;
                case ("type"):
                    target = AttributeTarget.Type;
                    break;
                case ("assembly"):
                    target = AttributeTarget.Assembly;
                    break;
                case ("module"):
                    target = AttributeTarget.Module;
                    break;
                case ("class"):
                    target = AttributeTarget.Class;
                    break;
                case ("struct"):
                    target = AttributeTarget.Struct;
                    break;
                case ("interface"):
                    target = AttributeTarget.Interface;
                    break;
                case ("enum"):
                    target = AttributeTarget.Enum;
                    break;
                case ("delegate"):
                    target = AttributeTarget.Delegate;
                    break;
                case ("method"):
                    target = AttributeTarget.Method;
                    break;
                // Any other word yields AttributeTarget.Empty rather than an error.
                default:
                    target = AttributeTarget.Empty;
                    break;
            }
            return target;
        }
    }
}
