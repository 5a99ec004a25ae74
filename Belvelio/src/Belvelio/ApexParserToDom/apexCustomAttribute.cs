/*
 * Converts one annotation node into a CustomAttribute whose name and parameter list come from its
 * children, and maps target keywords to AttributeTarget values. GetGraph(father) creates the
 * attribute and delegates to the typed overload. ApexCustomAttributes calls that path for each
 * annotation and stamps the result with the target obtained from ParseTarget. Positional arguments
 * and named name-value pairs end up in the same Parameters collection, in child order.
 */
using System;
using System.Security.Permissions;
using Belvelio.Dom;
using Belvelio.ParserToDom;
using antlr;

namespace Belvelio.ApexParserToDom
{
	/// <summary>
	/// The implementation of a custom attribute.
	/// </summary>
	public class ApexCustomAttribute : ApexAST, ICustomAttribute
	{
        public ApexCustomAttribute(BaseAST tok) : base(tok) { }

        public override IGraph GetGraph(CSharpGraph father) 
        {
            CustomAttribute ret = new CustomAttribute();

			return GetGraph( ret, father );
		}

            
        /// <summary>
        /// Name comes from IDENT children, positional arguments from EXPRESSION groups, and named
        /// arguments from type 52 children.
        /// </summary>
        public CustomAttribute GetGraph(CustomAttribute graph, CSharpGraph father) 
        {
            base.GetGraph( graph, father );

            for( ApexAST c=getFirstChild(); c != null; c=c.getNextSibling() )
            {
                // If several IDENT children occur, the last one sets the name.
                if ( c.Type == ApexLexer.IDENT )
                {
                    graph.Name = c.getText();
                }
                else
                if ( c.Type == ApexLexer.EXPRESSION )
                {
                    for ( ApexAST d=c.getFirstChild(); d != null; d=d.getNextSibling() )
                    {
                        if ( d is ApexExpression )
                        {
                            Expression e = ApexExpression.Parse(((ApexExpression)d), graph );
                            graph.Parameters.Add(e);
                            // After one argument is parsed, siblings are skipped up to the next
                            // type 77 node, and the for-step then moves past that node. As a
                            // result, only the first expression after each such node is parsed:
                            // for children e1, x, 77, e2 the parameters are e1 and e2.
                            while (d != null && d.Type != 77)
                            {
                                d = d.getNextSibling();
                            }
                        }
                        // Reaching the end while skipping ends the scan; without this check the
                        // for-step would call getNextSibling on null.
                        if (d == null)
                        {
                            break;
                        }
                    }
                }
                else
                if ( c.Type == 52 ) {
                    // The first child is the name side and its next sibling the value side. Both
                    // are parsed with the AssignExpr as parent and must be ApexExpression nodes,
                    // otherwise the casts throw InvalidCastException.
                    AssignExpr assignExpr = new AssignExpr();
                    assignExpr._father = graph;
                    ApexAST firstOp = c.getFirstChild();
                    Expression left = ApexExpression.Parse((ApexExpression)firstOp, assignExpr) ;
                    firstOp = firstOp.getNextSibling();
                    Expression right = ApexExpression.Parse((ApexExpression)firstOp, assignExpr) ;
                    assignExpr.Left = left;
                    assignExpr.Right = right;
                    assignExpr.Operator = AssignOperator.Assign;
                    graph.Parameters.Add(assignExpr);

                }
            }

            return graph;
        }

        /// <summary>
        /// Matches case-insensitively by lowercasing, so "Field" and "FIELD" both give
        /// AttributeTarget.Field. "param" is an alias of "parameter", and any unlisted word yields
        /// Empty. name must not be null, since ToLower is called on it directly.
        /// </summary>
        public static AttributeTarget ParseTarget(string name)
        {
            AttributeTarget ret = AttributeTarget.Empty;

            switch( name.ToLower() )
            {
                case "parameter"            :
                case "param"                : ret = AttributeTarget.Parameter; break;
                case "field"                : ret = AttributeTarget.Field; break;
                case "propertyindexer"      : ret = AttributeTarget.PropertyIndexer; break;
                case "propertygetaccessor"  : ret = AttributeTarget.PropertyGetAccessor; break;
                case "propertysetaccessor"  : ret = AttributeTarget.PropertySetAccessor; break;
                case "eventfield"           : ret = AttributeTarget.EventField; break;
                case "eventproperty"        : ret = AttributeTarget.EventProperty; break;
                case "eventadd"             : ret = AttributeTarget.EventAdd; break;
                case "eventremove"          : ret = AttributeTarget.EventRemove; break;
                case "event"                : ret = AttributeTarget.Event; break;
                case "property"             : ret = AttributeTarget.Property; break;
                case "return"               : ret = AttributeTarget.Return; break;
                case "type"                 : ret = AttributeTarget.Type; break;
                case "assembly"             : ret = AttributeTarget.Assembly; break;
                case "module"               : ret = AttributeTarget.Module; break;
                case "class"                : ret = AttributeTarget.Class; break;
                case "struct"               : ret = AttributeTarget.Struct; break;
                case "interface"            : ret = AttributeTarget.Interface; break;
                case "enum"                 : ret = AttributeTarget.Enum; break;
                case "method"               : ret = AttributeTarget.Method; break;
                case "delegate"             : ret = AttributeTarget.Delegate; break;
            }

            return ret;
        }
    }
}
