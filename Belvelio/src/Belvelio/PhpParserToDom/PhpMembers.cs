/*
 * Walks the children of a class body node and turns each recognised kind into a member declaration
 * added to one MemberDeclCollection. Methods are converted first as ordinary methods; depending on
 * their name, they are converted again from the same token as a constructor or destructor. Fields
 * come from two node kinds, constants come from CONSTANT_DECL, and any other child is skipped. The
 * father passed in must be a TypeDecl, because its Name is compared with method names.
 */
using System;
using System.Runtime.CompilerServices;
using Belvelio.Dom;
using Belvelio.ParserToDom;

namespace Belvelio.PhpParserToDom
{
    public class PhpMembers : PhpAST, IMembers
    {
        private bool staticConstWasSet;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public PhpMembers(antlr.BaseAST tok)
            : base(tok)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override IGraph GetGraph(CSharpGraph father)
        {
            MemberDeclCollection graph = new MemberDeclCollection();
            return GetGraph(graph, father);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
           public MemberDeclCollection GetGraph(MemberDeclCollection graph, CSharpGraph father)
        {
            PhpAST node;
            MemberDecl newMember;

            base.GetGraph((IGraph) graph, father);

            for (node = getFirstChild();
                node  !=  null;
                node = node.getNextSibling()) {

                // A METHOD_DECL node is a method; its position is taken from its first MethodNode child,
                // if there is one.
                if (node.Type  ==  PhpParser.METHOD_DECL) {
                    PhpAST c=node.getFirstChild();

                    while(c!=null && c.Type!=PhpLexer.MethodNode) {
                        c=c.getNextSibling();
                    }

                    if(c!=null)
                        node.LinePragma=c.LinePragma;

                    // The method conversion always runs first, since its Name decides the member
                    // kind; the converted method is discarded when it is replaced below.
                    newMember = (MethodDecl) ((PhpMethodNode) node).GetGraph(graph);

                    // A method named like the enclosing type, or "__construct", becomes a
                    // ConstructorDecl, so for a type Foo both Foo and __construct do. The
                    // replacement keeps the LinePragma chosen above.
                    if (((MethodDecl) newMember).Name  ==  ((TypeDecl) father).Name ||
                        ((MethodDecl) newMember).Name  ==  "__construct") {
                        newMember = (ConstructorDecl)
                                    new PhpConstructorNode(node._tok) {LinePragma = newMember.LinePragma}.GetGraph(graph);
                    }
                    else if (((MethodDecl) newMember).Name  ==  "__destruct") {
                        newMember = (DestructorDecl)
                                    new PhpDestructorNode(node._tok) {LinePragma = newMember.LinePragma}.GetGraph(graph);
                    }

                    graph.Add(newMember);
                }
                else if (node.Type  ==  20) {
                    // Here the child node itself must be a PhpFieldNode, otherwise the cast
                    // throws.
                    newMember = (FieldDecl) ((PhpFieldNode) node).GetGraph(graph);
                    graph.Add(newMember);
                }
                else if ( node.Type == 57 ) {
                    // For type 57 a new PhpFieldNode is wrapped around the node's token, and
                    // nothing is added when the node has no children.
                    PhpAST child = node.getFirstChild();
                    if ( child != null ) {
                        PhpFieldNode field = new PhpFieldNode( node._tok );
                        FieldDecl decl = ( FieldDecl )field.GetGraph( graph );
                        graph.Add( decl );
                    }
                }
                else if (node.Type  ==  PhpParser.CONSTANT_DECL) {
                    PhpAST child = node.getFirstChild();
                    if (child  !=  null) {

                        // The constant is built from the first child's token, not from the
                        // CONSTANT_DECL node itself.
                        PhpConstantNode constant = new PhpConstantNode(child._tok);
                        graph.Add((ConstantDecl) constant.GetGraph( graph));
                    }
                }
            }

            return graph;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
           private MemberDecl CreateStaticConstructor( PhpAST tok,
                                                   MemberDeclCollection graph)
        {
            PhpAST node;

            for (node = tok; node  !=  null; node = node.getNextSibling()) {
            }

            // Builds a constructor from the given token, then replaces all its modifiers with
            // Static alone.
            ConstructorDecl decl = 
                (ConstructorDecl) new PhpConstructorNode( tok._tok ).GetGraph((CSharpGraph)graph);
            
            decl.Attributes = Modifiers.Static;

            return decl;
        }
    }
}
