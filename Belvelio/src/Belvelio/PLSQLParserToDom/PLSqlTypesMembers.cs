/*
 * Maps PL/SQL type and member nodes onto DOM declarations. PLSqlTypeMemberNode reads modifier and
 * custom attribute children into a MemberDecl. PLSqlTypeNode adds name, base types and members,
 * and serves as base for the interface, class, enum, struct and delegate nodes. Each of these
 * creates its declaration, sets its TypeAttributes kind and registers it with AddDefinition; all
 * but the delegate node wrap that work in OpenScope and CloseScope.
 */
using Belvelio.Dom;
using Belvelio.ParserToDom;
using System;
using System.Reflection;

namespace Belvelio.PLSQLParserToDom
{
    public abstract class PLSqlTypeMemberNode : PLSqlAST, ITypeMemberNode 
    {
        public PLSqlTypeMemberNode(antlr.BaseAST tok) : base(tok) { }


        /// <summary>
        /// For each PLSqlModifierAttributes child, Attributes is replaced by the parsed flags, so
        /// the last such child wins, and every PLSqlCustomAttribute under it is added with
        /// AttributeTarget.Empty.
        /// </summary>
        public MemberDecl GetGraph(MemberDecl graph, CSharpGraph father)
        {
            base.GetGraph(graph, father);
            for (PLSqlAST t = getFirstChild(); t != null; t = t.getNextSibling())
            {
                if (t is PLSqlModifierAttributes)
                {
                    graph.Attributes = ParseModifiers((PLSqlModifierAttributes)t);
                    for (PLSqlAST c = t.getFirstChild(); (c != null); c = c.getNextSibling())
                    {
                        if ((c is PLSqlCustomAttribute))
                        {
                            CustomAttribute custAttribute =
                                (CustomAttribute)((PLSqlCustomAttribute)c).GetGraph(graph);
                            custAttribute.AttributeTarget = AttributeTarget.Empty;
                            graph.CustomAttributes.Add(custAttribute);
                        }
                    }
                }
            }
            return graph;
        }

        /// <summary>
        /// Returns Empty for a node with no children; otherwise ORs one flag per recognised word
        /// and ignores other text, so 'public static final' gives Public | Static | Sealed and a
        /// repeated word changes nothing. 'final' maps to Sealed and 'native' to Extern.
        /// </summary>
        protected Modifiers ParseModifiers(PLSqlModifierAttributes tok)
        {
            if (tok.getNumberOfChildren() == 0)
                return Modifiers.Empty;
            PLSqlAST t = tok.getFirstChild();
            Modifiers databaseModifier = Modifiers.Empty;
            while (t != null)
            {
                switch (t.getText())
                {
                    case "new":
                        databaseModifier |= Modifiers.New;
                        break;
                    case "public":
                        databaseModifier |= Modifiers.Public;
                        break;
                    case "protected":
                        databaseModifier |= Modifiers.Protected;
                        break;
                    case "internal":
                        databaseModifier |= Modifiers.Internal;
                        break;
                    case "private":
                        databaseModifier |= Modifiers.Private;
                        break;
                    case "static":
                        databaseModifier |= Modifiers.Static;
                        break;
                    case "virtual":
                        databaseModifier |= Modifiers.Virtual;
                        break;
                    case "final":
                        databaseModifier |= Modifiers.Sealed;
                        break;
                    case "override":
                        databaseModifier |= Modifiers.Override;
                        break;
                    case "abstract":
                        databaseModifier |= Modifiers.Abstract;
                        break;
                    case "native" :
                        databaseModifier |= Modifiers.Extern;
                        break;
                }
                t = t.getNextSibling();
            }
            return databaseModifier;
        }
    }

    public abstract class PLSqlTypeNode : PLSqlTypeMemberNode, ITypeNode 
    {
        public PLSqlTypeNode(antlr.BaseAST tok) : base(tok) { }

        /// <summary>
        /// curType is set to this declaration before the base call and is not restored here.
        /// Children are read in order: IDENT sets the name (the last one wins), BASECLASSES and
        /// IMPLEMENTS_CLAUSE both append to BaseTypes, and CLASS__ fills Members.
        /// </summary>
        public TypeDecl GetGraph(TypeDecl graph, CSharpGraph father)
        {
            curType = graph;
            base.GetGraph(graph, father);
            for (PLSqlAST t = getFirstChild(); t != null; t = t.getNextSibling())
            {
                if (t.Type == PLSqlTokenTypes.IDENT)
                {
                    graph.Name = t.getText();
                }
                else if (t.Type == PLSqlTokenTypes.BASECLASSES)
                {
                    ((PLSqlBaseTypes)t).GetGraph(graph.BaseTypes, (CSharpGraph)graph);
                }
                else if (t.Type == PLSqlTokenTypes.IMPLEMENTS_CLAUSE)
                {
                    ((PLSqlBaseTypes)t).GetGraph(graph.BaseTypes, (CSharpGraph)graph);
                }
                else if (t.Type == PLSqlTokenTypes.CLASS__)
                {
                    ((PLSqlMembers)t).GetGraph(graph.Members, (CSharpGraph)graph);
                }
            }
            return graph;
        }
    }

    public class PLSqlInterfaceNode : PLSqlTypeNode, IInterfaceNode 
    {
        public PLSqlInterfaceNode(antlr.BaseAST tok) : base(tok) { }

        public override IGraph GetGraph(CSharpGraph father)
        {
            InterfaceDecl graph = new InterfaceDecl();
            return GetGraph(graph, father);
        }

        /// <summary>
        /// The scope opens before the base call and closes after AddDefinition; the name registered
        /// is the one the base call read from the IDENT child.
        /// </summary>
        public InterfaceDecl GetGraph(InterfaceDecl graph, CSharpGraph father)
        {
            OpenScope(graph);
            base.GetGraph(graph, father);
            graph.TypeAttributes = TypeModifiers.Interface;
            AddDefinition(graph, graph.Name, graph);
            CloseScope();
            return graph;
        }
    }

    public class PLSqlClassNode : PLSqlTypeNode, IClassNode 
    {
        public PLSqlClassNode(antlr.BaseAST tok) : base(tok) { }

        public override IGraph GetGraph(CSharpGraph father)
        {
            ClassDecl graph = new ClassDecl();
            return GetGraph(graph, father);
        }

        public ClassDecl GetGraph(ClassDecl graph, CSharpGraph father)
        {
            OpenScope(graph);
            base.GetGraph(graph, father);
            graph.TypeAttributes = TypeModifiers.Class;
            AddDefinition(graph, graph.Name, graph);
            CloseScope();
            return graph;
        }
    }

    public class PLSqlEnumNode : PLSqlTypeNode, IEnumNode 
    {
        public PLSqlEnumNode(antlr.BaseAST tok) : base(tok) { }

        public override IGraph GetGraph(CSharpGraph father)
        {
            ClassDecl graph = new ClassDecl();
            return GetGraph(graph, father);
        }

        /// <summary>
        /// The enum is built as a ClassDecl and differs from a class only by TypeModifiers.Enum.
        /// </summary>
        public ClassDecl GetGraph(ClassDecl graph, CSharpGraph father)
        {
            OpenScope(graph);
            base.GetGraph(graph, father);
            graph.TypeAttributes = TypeModifiers.Enum;
            AddDefinition(graph, graph.Name, graph);
            CloseScope();
            return graph;
        }
    }

    public class PLSqlStructNode : PLSqlTypeNode, IStructNode 
    {
        public PLSqlStructNode(antlr.BaseAST tok) : base(tok) { }

        public override IGraph GetGraph(CSharpGraph father)
        {
            StructDecl graph = new StructDecl();
            return GetGraph(graph, father);
        }

        public StructDecl GetGraph(StructDecl graph,
                                         CSharpGraph father)
        {
            OpenScope(graph);
            base.GetGraph(graph, father);
            graph.TypeAttributes = TypeModifiers.Struct;
            AddDefinition(graph, graph.Name, graph);
            CloseScope();
            return graph;
        }
    }

    public class PLSqlDelegateNode : PLSqlTypeNode, IDelegateNode 
    {
        public PLSqlDelegateNode(antlr.BaseAST tok) : base(tok) { }

        public override IGraph GetGraph(CSharpGraph father)
        {
            DelegateDecl graph = new DelegateDecl();
            return GetGraph(graph, father);
        }
        /// <summary>
        /// Unlike the other type nodes this opens no scope, so AddDefinition registers the name,
        /// read by the base call, in whatever scope is current.
        /// </summary>
        public DelegateDecl GetGraph(DelegateDecl graph, CSharpGraph father)
        {
            base.GetGraph(graph, father);
            for (PLSqlAST t = getFirstChild(); t != null; t = t.getNextSibling())
            {
                
            }
            graph.TypeAttributes = TypeModifiers.Delegate;
            AddDefinition(graph, graph.Name, graph);
            return graph;
        }
    }

}
