/*
 * Turns one custom-attribute subtree into a CustomAttribute graph node by reading the attribute's
 * name and its argument expressions from the node's children. The one-argument GetGraph creates an
 * empty CustomAttribute and hands it to the two-argument overload. That overload runs the base
 * setup first and then fills the name and the parameters. ParseTarget is a static helper that maps
 * a target keyword to an AttributeTarget value. PLSqlCustomAttributes uses it to tag each
 * attribute it builds.
 */
using System;
using antlr;

using Belvelio.Dom;
using Belvelio.ParserToDom;


namespace Belvelio.PLSQLParserToDom
{
    public class PLSqlCustomAttribute : PLSqlAST, ICustomAttribute
    {
        public PLSqlCustomAttribute(BaseAST tok) : base(tok)
        {
        }

        public override IGraph GetGraph(CSharpGraph father)
        {
            CustomAttribute graph = new CustomAttribute();
            return GetGraph(graph, father);
        }

        /// <summary>
        /// Children are read in order, so if several name-bearing children occur, the last one sets
        /// Name.
        /// </summary>
        public CustomAttribute GetGraph(CustomAttribute graph, CSharpGraph father)
        {
            base.GetGraph(graph, father);

            for (PLSqlAST t = getFirstChild(); t != null; t = t.getNextSibling())
            {
                // For a type-133 child the name comes from its first child, and an empty string is
                // used when that child is missing.
                if (t.Type == 133)
                {
                    PLSqlAST name = t.getFirstChild();
                    graph.Name = name != null ? name.getText() : "";
                }
                else if (t.Type == 161)
                {
                    graph.Name = t.getText();
                }
                else if (t.Type == 6)
                {
                    // Each type-6 child holds the argument list, and its children are scanned for
                    // expressions.
                    for (PLSqlAST a = t.getFirstChild(); a != null; a = a.getNextSibling())
                    {
                        if ((a is PLSqlExpression))
                        {
                            // Each expression parsed here is appended to Parameters with the
                            // attribute as its parent, so argument order is kept.
                            Expression pre = PLSqlExpression.Parse((PLSqlExpression)a, graph);
                            graph.Parameters.Add(pre);

                            // After an argument, siblings are skipped up to the next type-117
                            // node. The loop step then moves past that node. An expression of type
                            // 117 stops the skip at once.
                            while (a != null && a.Type != 117)
                            {
                                a = a.getNextSibling();
                            }
                            // If no type-117 node follows, no later arguments are read.
                            if (a == null)
                                break;
                        }
                    }
                }
            }
            return graph;
        }

        /// <summary>
        /// The name must not be null, because ToLower is called on it directly.
        /// </summary>
        public static AttributeTarget ParseTarget(String name)
        {
            AttributeTarget attrib = AttributeTarget.Empty;
            // Matching is case-insensitive through ToLower. For example, "Param" and "PARAMETER"
            // both give Parameter, and any unlisted word leaves Empty.
            switch (name.ToLower())
            {
                case "parameter":
                case "param":
                    attrib = AttributeTarget.Parameter;
                    break;
                case "field":
                    attrib = AttributeTarget.Field;
                    break;
                case "propertyindexer":
                    attrib = AttributeTarget.PropertyIndexer;
                    break;
                case "propertygetaccessor":
                    attrib = AttributeTarget.PropertyGetAccessor;
                    break;
                case "propertysetaccessor":
                    attrib = AttributeTarget.PropertySetAccessor;
                    break;
                case "eventfield":
                    attrib = AttributeTarget.EventField;
                    break;
                case "eventproperty":
                    attrib = AttributeTarget.EventProperty;
                    break;
                case "eventadd":
                    attrib = AttributeTarget.EventAdd;
                    break;
                case "eventremove":
                    attrib = AttributeTarget.EventRemove;
                    break;
                case "event":
                    attrib = AttributeTarget.Event;
                    break;
                case "property":
                    attrib = AttributeTarget.Property;
                    break;
                case "return":
                    attrib = AttributeTarget.Return;
                    break;
                case "type":
                    attrib = AttributeTarget.Type;
                    break;
                case "assembly":
                    attrib = AttributeTarget.Assembly;
                    break;
                case "module":
                    attrib = AttributeTarget.Module;
                    break;
                case "method":
                    attrib = AttributeTarget.Method;
                    break;
                case "class":
                    attrib = AttributeTarget.Class;
                    break;
                case "struct":
                    attrib = AttributeTarget.Struct;
                    break;
                case "interface":
                    attrib = AttributeTarget.Interface;
                    break;
                case "enum":
                    attrib = AttributeTarget.Enum;
                    break;
                case "delegate":
                    attrib = AttributeTarget.Delegate;
                    break;
            }
            return attrib;
        }
    }
}
