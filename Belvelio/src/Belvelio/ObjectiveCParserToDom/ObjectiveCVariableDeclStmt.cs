using System;
using antlr.collections;
using antlr.collections.impl;
using antlr;
using Belvelio.Dom;
using Belvelio.ObjectiveCParserToDom;


namespace Belvelio.ObjectiveCParserToDom
{
    /// <summary>
    /// Builds a VariableDeclStmt from type, declarator and modifier children that may come in any
    /// order.
    /// </summary>
    public class ObjectiveCVariableDeclStmt : ObjectiveCStatement, Belvelio.ParserToDom.IVariableDeclStmt
    {

        #region VariableDeclStmt
        /// <summary>
        /// Constructor for the VariableDeclStmt object
        /// </summary>
        /// <param name="tok">The AST node to build the Dom object apon</param>
        public ObjectiveCVariableDeclStmt(antlr.BaseAST tok)
            : base(tok)
        {
        }

        /// <param name="father">The father Dom node - the node we are now under</param>
        /// <returns>Return a new Dom node of the current ST node we hold</returns>
        public override Belvelio.Dom.IGraph GetGraph(CSharpGraph father)
        {
            VariableDeclStmt result = new VariableDeclStmt();
            return GetGraph(result, father); //GetGraph
        }

        /// <summary>
        /// Parse the Modifiers token for the OC grammar
        /// </summary>
        /// <param name="tok">The Modifiers token</param>
        /// <returns>The Belvelio.Dom.Modifiers for the VariableDeclStmt</returns>
        protected Belvelio.Dom.Modifiers ParseModifiers(ObjectiveCModifierAttributes tok)
        {
            // A modifier node with no children gives Empty without walking any siblings.
            if (tok.getNumberOfChildren() == 0)
            {
                return Belvelio.Dom.Modifiers.Empty;
            }

            ObjectiveCAST t = tok.getFirstChild();
            Belvelio.Dom.Modifiers result = Belvelio.Dom.Modifiers.Empty;
            while (t != null)
            {
                // Texts not listed here are dropped silently, and repeated ones are harmless
                // because the flags are combined with OR.
                switch (t.getText())
                {
                    case "public":
                        result |= Belvelio.Dom.Modifiers.Public;
                        break;
                    case "protected":
                        result |= Belvelio.Dom.Modifiers.Protected;
                        break;
                    case "internal":
                        result |= Belvelio.Dom.Modifiers.Internal;
                        break;
                    case "private":
                        result |= Belvelio.Dom.Modifiers.Private;
                        break;
                    case "static":
                        result |= Belvelio.Dom.Modifiers.Static;
                        break;
                    case "virtual":
                        result |= Belvelio.Dom.Modifiers.Virtual;
                        break;
                    case "override":
                        result |= Belvelio.Dom.Modifiers.Override;
                        break;
                    case "abstract":
                        result |= Belvelio.Dom.Modifiers.Abstract;
                        break;
                    case "extern":
                        result |= Belvelio.Dom.Modifiers.Extern;
                        break;
                    case "readonly":
                        result |= Belvelio.Dom.Modifiers.Readonly;
                        break;
                    case "volatile":
                        result |= Belvelio.Dom.Modifiers.Volatile;
                        break;
                }
                t = t.getNextSibling();
            }
            return result;
        }


        /// <summary>
        /// The standard procedure to get the ST tree and this Dom node is to build it again as the Dom node type. 
        /// That's why this function exists. This is the main function.
        /// </summary>
        /// <param name="graph">the current Dom node we are in the building process in</param>
        /// <param name="father">The father Dom node - the node we are now under</param>
        /// <returns>Return a new Dom node of the current ST node we hold</returns>
        public Belvelio.Dom.VariableDeclStmt GetGraph(VariableDeclStmt graph, CSharpGraph father)
        {
            base.GetGraph(graph, father);
            ObjectiveCAST t = getFirstChild();
            while (t != null)
            {
                // Children are told apart by token type, so unknown kinds of child are skipped
                // rather than failing.
                if (t.Type == ObjectiveCObjectiveCTokenTypes.OBJC__VAR_TYPE)
                {
                    graph.Type = (TypeRef)((ObjectiveCTypeRef)t).GetGraph(graph);
                }
                else if (t.Type == ObjectiveCObjectiveCTokenTypes.OBJC__DECLARATOR)
                {
                    // Each declarator appends itself to the Delcarators list, so several
                    // declarators in one statement all end up in that list.
                    new ObjectiveCDeclarator(t._tok).GetGraph(graph.Delcarators, graph);
                }
                else if (t.Type == ObjectiveCObjectiveCTokenTypes.OBJC__MODIFIER_ATTRIBUTES)
                {
                    // Assignment here means a second modifier node would replace the first instead
                    // of adding to it.
                    graph.Attributes = ParseModifiers((ObjectiveCModifierAttributes)t);
                }
                t = t.getNextSibling();
            }
            // The type is copied only after the whole walk, because the type child may come after
            // the declarators; if no type child exists each declarator gets the graph's default
            // Type.
            foreach (Belvelio.Dom.Declarator k in graph.Delcarators)
                k.Definition.Type = graph.Type;
            return graph;
        }//GetGraph
        #endregion


    }//VariableDeclStmt
}
