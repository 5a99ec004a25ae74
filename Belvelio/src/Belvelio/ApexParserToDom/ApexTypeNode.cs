/*
 * Shared conversion for class, enum and interface declarations. First the member-level pass in
 * ApexTypeMemberNode sets modifiers and annotations. Then this code walks the same children again
 * to take the type's name, its sharing clause, its base types and its member block. The subclasses
 * call it between their own scope handling and their own setting of the type kind.
 * setWithSharngAttribute turns the sharing clause into a custom attribute.
 */
using antlr;
using Belvelio.Dom;
using Belvelio.ParserToDom;
using System.Runtime.CompilerServices;

namespace Belvelio.ApexParserToDom
{
    public abstract class ApexTypeNode : ApexTypeMemberNode, ITypeNode
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ApexTypeNode(BaseAST tok)
			: base(tok)
        {}

        [MethodImpl(MethodImplOptions.NoInlining)]
        public TypeDecl GetGraph(TypeDecl graph, CSharpGraph father)
        {
            // This is assigned before anything else, so curType already holds this declaration
            // during base.GetGraph and while the member block is converted.
            curType = graph;
            
            base.GetGraph(graph, father);
            
            for (ApexAST child = this.getFirstChild(); child != null; child = child.getNextSibling())
            {
                // MODIFIERS is the sharing clause, IDENT the type name, both base-type clauses feed BaseTypes,
                // and OBJBLOCK holds the member list.
                if (child.Type == ApexLexer.MODIFIERS)
                {
                    setWithSharngAttribute(graph, child);
                    continue;
                }
                
                if (child.Type == ApexLexer.IDENT)
                {
                    graph.Name = child.getText();
                    continue;
                } 
                
                // Both base-type clauses write into the same BaseTypes collection, so their order among the
                // children decides the order there.
                if (child.Type == ApexLexer.EXTENDS_CLAUSE)
                {
                    ((ApexBaseTypes) child).GetGraph(graph.BaseTypes, graph);
                    continue;
                } 
                
                if (child.Type == ApexLexer.INTERFACE_EXTENDS_CLAUSE)
                {
                    ((ApexBaseTypes) child).GetGraph(graph.BaseTypes, graph);
                }
                else
                {                
                    if (child.Type == ApexLexer.OBJBLOCK)
                    {
                        ((ApexMembers) child).GetGraph(graph.Members, graph);
                    }
                }
            }
            return graph;
        }
        
        /// <summary>
        /// Builds the sharing phrase word by word: with or without starts it again, and sharing
        /// appends to it. The children with, sharing give "with sharing", and without, sharing give
        /// "without sharing". Both start with "with" and become a custom attribute whose name is
        /// that text. A lone sharing gives " sharing", which adds nothing, and any other word is
        /// skipped.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void setWithSharngAttribute(TypeDecl graph, ApexAST tok)
        {
            if (tok.getNumberOfChildren()>0)
            {
                ApexAST child = tok.getFirstChild();
                string withWithoutSharing = "";
                while (child != null)
                {
                    // The text is lowercased, so the keywords match in any case.
                    switch (child.getText().ToLower())
                    {
                        case "without":
                            withWithoutSharing = "without";
                            break;
                        case "with":
                            withWithoutSharing = "with";
                            break;
                        case "sharing":
                            withWithoutSharing += " sharing";
                            break;
                    }
                    child = child.getNextSibling();
                }
                if (withWithoutSharing.StartsWith("with"))
                {
                    CustomAttribute customAttribute = new CustomAttribute();
                    customAttribute.Name = withWithoutSharing;
                    customAttribute._father = graph.CustomAttributes;
                    graph.CustomAttributes.Add(customAttribute);
                    graph.CustomAttributes._father = graph;
                }
            }
        }
    }
}
