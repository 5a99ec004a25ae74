/*
 * Turns a tree node that lists base types into a TypeRefCollection. Each child with non-empty text
 * becomes one TypeRef named by that text, numbered from the shared PhpAST.mno counter, parented to
 * the collection and registered with AddSymbol. The one-argument GetGraph creates an empty
 * collection and delegates to the typed overload.
 */
using System;
using antlr;
using Belvelio.ParserToDom;
namespace Belvelio.PhpParserToDom
{
    using Dom = Belvelio.Dom;
    
				public class PhpBaseTypes : PhpAST, IBaseTypes
     {
                		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public PhpBaseTypes(antlr.BaseAST tok) : base(tok) {
}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public override Belvelio.Dom.IGraph GetGraph(Belvelio.Dom.CSharpGraph father) {
            Belvelio.Dom.TypeRefCollection graph = new Belvelio.Dom.TypeRefCollection();    
            return GetGraph(graph, father);
		}

	    /// <summary>
        ///class_extends  : #(PhpLexer.EXTENDS (qual_ident)*);
        /// </summary>
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public  Belvelio.Dom.TypeRefCollection GetGraph(Belvelio.Dom.TypeRefCollection graph, Belvelio.Dom.CSharpGraph father)
		{
            base.GetGraph(graph, father);
			for (PhpAST child = getFirstChild(); child != null;child = child.getNextSibling())
			{
                // Children with null or empty text are skipped, so two named children and one
                // empty child yield a collection of two TypeRefs in child order.
                if (!String.IsNullOrEmpty(child.getText()))
				{
					Dom.TypeRef bt = new Dom.TypeRef();
                    bt._no = ++PhpAST.mno;
                    bt.TypeName = child.getText();
                    bt._father = graph;
                    graph.Add(bt);
                     AddSymbol(bt, bt.TypeName);
                }
			}
			return graph;
		}
     }
}
