using System;
using antlr.collections;
using antlr.collections.impl;
using antlr;
using Belvelio.Dom;
using Belvelio.ObjectiveCParserToDom;


namespace Belvelio.ObjectiveCParserToDom
{
    /// <summary>
    /// Builds a ConstantDeclStmt; unlike the variable form it also accepts a qualified identifier
    /// as a declarator and merges modifier nodes.
    /// </summary>
    public class ObjectiveCConstantDeclStmt : ObjectiveCStatement, Belvelio.ParserToDom.IConstantDeclStmt
    {

        #region ConstandDeclStmt
        /// <summary>
        /// Constructor for the ConstantDeclStmt object
        /// </summary>
        /// <param name="tok">The AST node to build the Dom object apon</param>
        public ObjectiveCConstantDeclStmt(antlr.BaseAST tok)
            : base(tok)
        {
        }

        /// <summary>
        /// The standard procedure to get the AST tree and this Dom node is to build it again as the Dom node type. 
        /// </summary>
        /// <param name="father">The father Dom node - the node we are now under</param>
        /// <returns>Return a new Dom node of the current ST node we hold</returns>
        public override Belvelio.Dom.IGraph GetGraph(CSharpGraph father)
        {
            ConstantDeclStmt result = new ConstantDeclStmt();
            return GetGraph(result, father); //GetGraph
        }

        /// <summary>
        /// Parse the Modifiers token for the OC grammar
        /// </summary>
        /// <param name="tok">The Modifiers token</param>
        /// <returns>The Belvelio.Dom.Modifiers for the ConstantDeclStmt</returns>
        protected Belvelio.Dom.Modifiers ParseModifiers(ObjectiveCModifierAttributes tok)
        {
            if (tok.getNumberOfChildren() == 0)
            {
                return Belvelio.Dom.Modifiers.Empty;
            }

            ObjectiveCAST t = tok.getFirstChild();
            Belvelio.Dom.Modifiers result = Belvelio.Dom.Modifiers.Empty;
            while (t != null)
            {
                switch (t.getText())
                {
                    // Each recognised keyword adds one flag; for example "static" and "const"
                    // together give Static | Readonly.
                    case "new":
                        result |= Belvelio.Dom.Modifiers.New;
                        break;

                    //Access
                    case "public":
                        result |= Belvelio.Dom.Modifiers.Public;
                        break;
                    // "friend" is mapped to the same flag as "public".
                    case "friend":
                        result |= Belvelio.Dom.Modifiers.Public;
                        break;
                    case "protected":
                        result |= Belvelio.Dom.Modifiers.Protected;
                        break;
                    case "private":
                        result |= Belvelio.Dom.Modifiers.Private;
                        break;

                    //Other
                    case "static":
                        result |= Belvelio.Dom.Modifiers.Static;
                        break;
                    case "virtual":
                        result |= Belvelio.Dom.Modifiers.Virtual;
                        break;
                    case "sealed":
                        result |= Belvelio.Dom.Modifiers.Sealed;
                        break;
                    case "override":
                        result |= Belvelio.Dom.Modifiers.Override;
                        break;
                    // An "=" token among the modifiers is recorded as Abstract.
                    case "=":
                        result |= Belvelio.Dom.Modifiers.Abstract;
                        break;
                    case "extern":
                        result |= Belvelio.Dom.Modifiers.Extern;
                        break;
                    // "const" is stored as the Readonly flag.
                    case "const":
                        result |= Belvelio.Dom.Modifiers.Readonly;
                        break;
                    case "volatile":
                        result |= Belvelio.Dom.Modifiers.Volatile;
                        break;
                    case "explicit":
                        result |= Belvelio.Dom.Modifiers.Explicit;
                        break;
                }
                t = t.getNextSibling();
            }
            return result;
        }

        /// <summary>
        /// The standard procedure to get the AST tree and this Dom node is to build it again as the Dom node type. 
        /// This is the main function.
        /// </summary>
        /// <param name="graph">the current Dom node we are in the building process in</param>
        /// <param name="father">The father Dom node - the node we are now under</param>
        /// <returns>Return a new Dom node of the current ST node we hold</returns>
        public Belvelio.Dom.ConstantDeclStmt GetGraph(ConstantDeclStmt graph, CSharpGraph father)
        {
            base.GetGraph(graph, father);
            ObjectiveCAST t = getFirstChild();
            while (t != null)
            {
                if (t.Type == ObjectiveCObjectiveCTokenTypes.OBJC__VAR_TYPE)
                {
                    graph.Type = (TypeRef)((ObjectiveCTypeRef)t).GetGraph(graph);
                }
                else if (t.Type == ObjectiveCObjectiveCTokenTypes.OBJC__DECLARATOR || t is ObjectiveCQualIdent)
                {
                    ObjectiveCDeclarator declarator = new ObjectiveCDeclarator(t._tok);
                    declarator.GetGraph(graph.Delcarators, graph);
                }
                else if (t.Type == ObjectiveCObjectiveCTokenTypes.OBJC__MODIFIER_ATTRIBUTES)
                {
                    // OR-merging keeps the flags from every modifier node, and also keeps any
                    // Attributes the graph already held.
                    graph.Attributes |= ParseModifiers((ObjectiveCModifierAttributes)t);
                }
                t = t.getNextSibling();
            }
            // Done after the walk so a type child that comes late still reaches every declarator.
            foreach (Belvelio.Dom.Declarator k in graph.Delcarators)
                k.Definition.Type = graph.Type;
            return graph;
        }//GetGraph
        #endregion

 
    }//ConstantDeclStmt
}
