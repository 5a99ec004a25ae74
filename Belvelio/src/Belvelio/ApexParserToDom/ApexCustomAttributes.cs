/*
 * Turns an attribute-section node into a CustomAttributeCollection by walking its children in
 * order. Target children (type 66) update a running target parsed through
 * ApexCustomAttribute.ParseTarget. Each ANNOTATION child is converted by ApexCustomAttribute and
 * added with the current target. The single-argument GetGraph always throws, so callers must pass
 * a collection to the typed overload.
 */
using System;
using System.Security.Permissions;
using Belvelio.Dom;
using Belvelio.ParserToDom;
using antlr;

namespace Belvelio.ApexParserToDom
{
    /// <summary>
    /// The implementation of the custom attributes.
    /// </summary>
    public class ApexCustomAttributes : ApexAST, ICustomAttributes
    {
        public ApexCustomAttributes(BaseAST tok) : base(tok) { }

        public override IGraph GetGraph(CSharpGraph father) 
        {
            throw new MethodAccessException("Code should never call GetGraph() on CustomAttributes");
        }

        public CustomAttributeCollection GetGraph(CustomAttributeCollection graph, CSharpGraph father)
        {
            base.GetGraph( graph, father );

            // Starts as Empty and is never reset, so a target applies to every later annotation in
            // the same section, not only the next one.
            AttributeTarget attTarget = AttributeTarget.Empty;
            
            // for each attribute grab the attribute target and parse it
            for( ApexAST c=getFirstChild(); c != null; c=c.getNextSibling())
            {
                // A target node with no child leaves the previous target in place.
                if(c.Type == 66)
                {
                    ApexAST t = c.getFirstChild();
                    if(t != null)
                    {
                        attTarget = ApexCustomAttribute.ParseTarget( t.getText() );
                    }
                }
                else
                if(c.Type == ApexLexer.ANNOTATION)
                {
                    CustomAttribute att = (CustomAttribute)((ApexCustomAttribute)c).GetGraph(graph);
                    att.AttributeTarget = attTarget;
                    
                    graph.Add( att );
                }
            }
            
            return graph;
        }
    }
}
