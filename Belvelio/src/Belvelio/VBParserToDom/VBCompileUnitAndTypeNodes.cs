/*
 * Converts a parsed VB syntax tree into Belvelio DOM declarations: a compile-unit node, namespace
 * and import nodes, and type nodes for classes, interfaces, enums, structs and delegates.
 * VBCompileUnit.GetGraph fills one static CompileUnit. It opens a scope for it and places the file
 * under a default namespace and, unless the path lies under app\models, under a per-file
 * namespace. It then builds a class named after the file, which receives the members written
 * outside any class. The type nodes share VBTypeNode and VBTypeMemberNode, which read name,
 * modifiers, custom attributes, base types and members from child tokens; each type node except
 * the delegate opens its own scope around that reading.
 */
namespace Belvelio.VBParserToDom
{
    using Belvelio.Dom;
    using Belvelio.ParserToDom;
    using Belvelio.Plugin;
    using CxGeneral;
    using antlr;
    using System;
    using System.IO;
    using System.Reflection;
    using System.Windows.Forms;
    /// <summary>
    /// Holds the name given to the namespace that each compile unit is placed under.
    /// </summary>
    public class VBConst
    {
        public static string DEFAULT_NAMESPACE;

        static VBConst()
        {
            DEFAULT_NAMESPACE = "DefaultNamespace";
        }
    }
    /// <summary>
    /// Root node of one parsed VB file; its GetGraph drives the whole conversion of that file into
    /// the compile-unit graph.
    /// </summary>
    public class VBCompileUnit : VBAST, ICompileUnit, IAST
    {
        /// <summary>
        /// One graph shared by every VBCompileUnit: the single-argument GetGraph passes it in, so
        /// successive files accumulate into the same compile unit, and SetDefaultNamespace finds
        /// the default namespace made by an earlier file instead of adding a second.
        /// </summary>
        public static Belvelio.Dom.CompileUnit static_cu;
        public static long num_of_methods;

        static VBCompileUnit()
        {
            static_cu = new Belvelio.Dom.CompileUnit();
            num_of_methods = 0L;
        }

        public VBCompileUnit(BaseAST tok) : base(tok)
        {
        }

        public override IGraph GetGraph(Belvelio.Dom.CSharpGraph father)
        {
            // Unless the license grants Audit or Wizard, or else Console, an error box is shown
            // and the process ends with exit code -1 before any graph is built.
            if (!(Configuration.CxLicense["Audit"] || Configuration.CxLicense["Wizard"]) && !Configuration.CxLicense["Console"])
            {
                MessageBox.Show("You are not allowed to use this product", "No License Found (code 27)", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                Environment.Exit(-1);
            }
            Belvelio.Dom.CompileUnit graph = static_cu;
            return this.GetGraph(graph, father);
        }

        public Belvelio.Dom.CompileUnit GetGraph(Belvelio.Dom.CompileUnit graph, Belvelio.Dom.CSharpGraph father)
        {
            // Same license gate as the other overload, since this one can be called directly with
            // a caller-supplied graph.
            if (!(Configuration.CxLicense["Audit"] || Configuration.CxLicense["Wizard"]) && !Configuration.CxLicense["Console"])
            {
                MessageBox.Show("You are not allowed to use this product", "No License Found (code 28)", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                Environment.Exit(-1);
            }
            try
            {
                // Order matters: the base fills the common graph data first, then the compile-unit
                // scope is opened; that scope is closed at the end together with any
                // file-namespace scope.
                base.GetGraph(graph, father);
                base.OpenScope(graph);
                NamespaceDecl decl = null;
                // The file path is recorded on the compile unit only when the plugin manager does
                // not already know it; the short name below is added either way.
                if (!PluginManager.IsExist(base.FileName))
                {
                    graph.FileName.Add(base.FileName);
                }
                // Example: for "my-page.aspx.vb" this adds "my-page.aspx", while cleanFileName
                // becomes "my_page_aspx", with dots and dashes turned into underscores.
                graph.Name.Add(Path.GetFileNameWithoutExtension(Path.GetFileName(base.FileName)));
                string cleanFileName = Path.GetFileNameWithoutExtension(base.FileName).Replace(".", "_").Replace("-", "_");
                // A top-level MEMBERS node wraps the real declarations, so the walk starts at its
                // first child.
                VBAST first = this.getFirstChild();
                if (first.getType() == MEMBERS)
                {
                    first = first.getFirstChild();
                }
                // last keeps the starting token so that each later pass (types and imports,
                // non-methods, methods) walks the same siblings from the beginning.
                VBAST last = first;
                decl = this.SetDefaultNamespace(graph);
                // Returns decl itself for model files, in which case no extra scope was opened.
                NamespaceDecl fileNamespace = this.CreateFileNamespace(decl, base.FileName, cleanFileName);
                first = last;
                this.GetTypesAndImports(graph, decl, fileNamespace, first);
                string name = cleanFileName;
                // The class named after the file collects the fields and methods declared outside
                // any class.
                ClassDecl fileClass = this.CreateFileClass(fileNamespace, name);
                first = last;
                this.GetOutOfClassNonMethods(fileClass, first);
                first = last;
                // Methods sit under a STATEMENTS node, which is unwrapped before they are
                // collected.
                if (first.getType() == VBTokenTypes.STATEMENTS)
                {
                    first = first.getFirstChild();
                }
                this.GetOutOfClassMethods(fileClass, first);
                // Logs each collected variable: a method-bound one by the method's position, a
                // class-bound one by name and class position; entries with neither are skipped.
                if ((VBAST.vars != null) && (VBAST.vars.Count > 0))
                {
                    foreach (VBAST.SingleVar var in VBAST.vars)
                    {
                        if (var.method != null)
                        {
                            Log.Write("tested method variable in " + var.method.LinePragma);
                        }
                        else if (var.cls != null)
                        {
                            Log.Write("tested class variable " + var.decl.Definition.Name + " in " + var.cls.LinePragma);
                        }
                    }
                }
                // Closes the compile-unit scope; a second close is needed only when
                // CreateFileNamespace opened a scope of its own, that is, returned a namespace
                // other than the default one.
                base.CloseScope();
                if (fileNamespace != decl)
                {
                    base.CloseScope();
                }
                return graph;
            }
            catch (Exception exception)
            {
                // A failure is logged with module and method name, and the partly built graph is
                // still returned.
                Log.Write(MethodBase.GetCurrentMethod().Module + "->" + MethodBase.GetCurrentMethod().Name + ": " + exception);
            }
            return graph;
        }

        private void GetTypesAndImports(Belvelio.Dom.CompileUnit graph, NamespaceDecl dns, NamespaceDecl fileNamespace, VBAST tok)
        {
            // Steps along the sibling chain until it ends; when a step throws, CatchToken logs it
            // with the prefix and supplies the token to continue from.
            while (tok != null)
            {
                try
                {
                    tok = tok.getNextSibling();
                }
                catch (Exception exception)
                {
                    string errorMessage = MethodBase.GetCurrentMethod().Module + "->" + MethodBase.GetCurrentMethod().Name + " (types and imports): ";
                    tok = base.CatchToken(tok, exception, errorMessage);
                }
            }
        }

        /// <summary>
        /// Finds the namespace named DEFAULT_NAMESPACE on the compile unit, or creates and
        /// registers it; returns null only if an exception arises before one is found or made.
        /// </summary>
        private NamespaceDecl SetDefaultNamespace(Belvelio.Dom.CompileUnit graph)
        {
            NamespaceDecl item = null;
            try
            {
                bool found = false;
                foreach (NamespaceDecl existing in graph.Namespaces)
                {
                    if (existing.Text == VBConst.DEFAULT_NAMESPACE)
                    {
                        found = true;
                        item = existing;
                        break;
                    }
                }
                if (!found)
                {
                    item = new NamespaceDecl();
                    item.Name = VBConst.DEFAULT_NAMESPACE;
                    item._father = graph;
                    item.LinePragma.Line = 1;
                    item.LinePragma.Column = 1;
                    item.LinePragma.Length = 0;
                    base.AddDefinition(item, item.Name, item);
                    graph.Namespaces.Add(ref item);
                }
            }
            catch (Exception exception)
            {
                Log.Write(MethodBase.GetCurrentMethod().Module + "->" + MethodBase.GetCurrentMethod().Name + ": " + exception);
            }
            return item;
        }

        private void AddTypesToNamespace(NamespaceDecl dns, NamespaceDecl fileNamespace, VBAST tok)
        {
            // A negative nsNum routes types into the default namespace once and then flips the
            // sign, so later calls go to the file namespace; for example, -2 parses into dns and
            // leaves 2.
            if (VBAST.nsNum < 0)
            {
                VBTypes.ParseTypesIntoNamespace(ref tok, dns, true);
                VBAST.nsNum = -VBAST.nsNum;
            }
            else
            {
                VBTypes.ParseTypesIntoNamespace(ref tok, fileNamespace, true);
            }
        }

        private NamespaceDecl CreateFileNamespace(NamespaceDecl dns, string fileName, string cleanFileName)
        {
            NamespaceDecl fileNamespace = new NamespaceDecl();
            // The path test ignores case: files under an app\models folder share the default
            // namespace and get no namespace or scope of their own.
            if (fileName.ToLower().Contains(@"\app\models\"))
            {
                return dns;
            }
            string relativeFileNameHash = FileHelper.GetRelativeFileNameHash(base.relativeProjectPath, VBAST.filename);
            // The name is built as "CxNamespace_" + language + "_" + cleaned file name + "_" + a
            // hash of the relative path, for example "CxNamespace_<language>_my_page_aspx_<hash>",
            // so same-named files in different folders stay apart.
            string namespaceName = "CxNamespace_" + base.LanguageName + "_" + cleanFileName + "_" + relativeFileNameHash;
            bool exists = false;
            // The first name recorded for a path is kept; a repeat of the path is only logged.
            if (VBAST.namespaceLocations.Contains(fileName))
            {
                Log.Write("tested " + base.LanguageName + " namespace - multiple filename: " + fileName);
            }
            else
            {
                VBAST.namespaceLocations.Add(fileName, namespaceName);
            }
            // The new namespace is nested in the default one and its scope is opened here;
            // GetGraph closes it after the file is processed.
            dns.Namespaces.Add(ref fileNamespace);
            base.OpenScope(fileNamespace);
            if (!exists)
            {
                fileNamespace.Name = namespaceName;
                fileNamespace._father = dns;
                LinePragma linePragma = new LinePragma(fileNamespace.LinePragma);
                linePragma.FileName = fileName;
                linePragma.Line = 1;
                linePragma.Column = 0x3e8;
                fileNamespace.LinePragma = linePragma;
                base.AddDefinition(fileNamespace, fileNamespace.Name, fileNamespace);
            }
            return fileNamespace;
        }

        /// <summary>
        /// Builds an Import from the using node with the namespace as its father and appends it to
        /// that namespace's imports.
        /// </summary>
        private static void AddImport(NamespaceDecl ns, VBAST tok)
        {
            Import graph = (Import) ((VBUsingNode)tok).GetGraph(ns);
            string text = tok.getText().ToLower();
            ns.Imports.Add(graph);
        }
    }
    /// <summary>
    /// Builds a NamespaceDecl whose name comes from its child tokens.
    /// </summary>
    public class VBNamespaceNode : VBAST, INamespaceNode, IAST
    {
        public VBNamespaceNode(BaseAST tok) : base(tok)
        {
        }

        public override IGraph GetGraph(Belvelio.Dom.CSharpGraph father)
        {
            NamespaceDecl graph = new NamespaceDecl();
            return this.GetGraph(graph, father);
        }

        /// <summary>
        /// The name comes from a qualified FullName child or a simple Name child; if several occur,
        /// the last one read wins, and with none the name stays unset.
        /// </summary>
        public NamespaceDecl GetGraph(NamespaceDecl graph, Belvelio.Dom.CSharpGraph father)
        {
            base.GetGraph(graph, father);
            for (VBAST child = this.getFirstChild(); child != null; child = child.getNextSibling())
            {
                if (child.Type == VBLexerTokenTypes.FullName)
                {
                    graph.Name = VBQualIdent.GetFullName((VBQualIdent) child);
                }
                else if (child.Type == VBLexerTokenTypes.Name)
                {
                    graph.Name = VBIdent.GetName((VBIdent) child);
                }
            }
            return graph;
        }
    }
    /// <summary>
    /// Builds an Import whose namespace is read from the node's first child.
    /// </summary>
    public class VBUsingNode : VBAST, IUsingNode, IAST
    {
        public VBUsingNode(BaseAST tok) : base(tok)
        {
        }

        public override IGraph GetGraph(Belvelio.Dom.CSharpGraph father)
        {
            Import graph = new Import();
            return this.GetGraph(graph, father);
        }

        public Import GetGraph(Import graph, Belvelio.Dom.CSharpGraph father)
        {
            base.GetGraph(graph, father);
            VBAST first = base.getFirstChild();
            if (first != null)
            {
                if (first.Type == VBLexerTokenTypes.FullName)
                {
                    string fullName = VBQualIdent.GetFullName((VBQualIdent) first);
                    // A qualified import names its namespace whole, as in C#: "System.IO" gives
                    // "System.IO".
                    graph.Namespace = fullName;
                }
                else if (first.Type == VBLexerTokenTypes.Name)
                {
                    // A simple import name is taken as the namespace as it stands.
                    graph.Namespace = VBIdent.GetName((VBIdent) first);
                }
            }
            return graph;
        }
    }
    public abstract class VBTypeMemberNode : VBAST, ITypeMemberNode, IAST
    {
        public VBTypeMemberNode(BaseAST tok) : base(tok)
        {
        }

        /// <summary>
        /// Reads every modifier-attribute child: its modifier words become graph.Attributes,
        /// replacing any set by an earlier such child, and each custom attribute inside is built
        /// against the member and appended with an empty target.
        /// </summary>
        public MemberDecl GetGraph(MemberDecl graph, Belvelio.Dom.CSharpGraph father)
        {
            base.GetGraph(graph, father);
            VBAST first = base.getFirstChild();
            Belvelio.Dom.CustomAttribute item = null;
            while (first != null)
            {
                if (first is VBModifierAttributes)
                {
                    graph.Attributes = this.ParseModifiers((VBModifierAttributes) first);
                    VBAST child = first.getFirstChild();
                    while (child != null)
                    {
                        if (child is VBCustomAttribute)
                        {
                            item = (Belvelio.Dom.CustomAttribute) ((VBCustomAttribute)child).GetGraph(graph);
                            item.AttributeTarget = AttributeTarget.Empty;
                            graph.CustomAttributes.Add(item);
                        }
                        child = child.getNextSibling();
                    }
                }
                first = first.getNextSibling();
            }
            return graph;
        }

        /// <summary>
        /// Maps modifier words, compared in lower case, to flags combined with OR; for example,
        /// "Public" and "static" give Public | Static. Unknown words are ignored, repeats change
        /// nothing, and a node with no children gives Modifiers.Empty. "final" maps to Sealed and
        /// "native" to Extern.
        /// </summary>
        protected Modifiers ParseModifiers(VBModifierAttributes tok)
        {
            if (tok.getNumberOfChildren() == 0)
            {
                return Modifiers.Empty;
            }
            VBAST child = tok.getFirstChild();
            Modifiers empty = Modifiers.Empty;
            while (child != null)
            {
                switch (child.getText().ToLower())
                {
                    case "new":
                        empty |= Modifiers.New;
                        break;

                    case "public":
                        empty |= Modifiers.Public;
                        break;

                    case "protected":
                        empty |= Modifiers.Protected;
                        break;

                    case "internal":
                        empty |= Modifiers.Internal;
                        break;

                    case "private":
                        empty |= Modifiers.Private;
                        break;

                    case "static":
                        empty |= Modifiers.Static;
                        break;

                    case "virtual":
                        empty |= Modifiers.Virtual;
                        break;

                    case "final":
                        empty |= Modifiers.Sealed;
                        break;

                    case "override":
                        empty |= Modifiers.Override;
                        break;

                    case "abstract":
                        empty |= Modifiers.Abstract;
                        break;

                    case "native":
                        empty |= Modifiers.Extern;
                        break;

                    case "global":
                        empty |= Modifiers.Global;
                        break;
                }
                child = child.getNextSibling();
            }
            return empty;
        }
    }
    public abstract class VBTypeNode : VBTypeMemberNode, ITypeNode, IAST
    {
        public VBTypeNode(BaseAST tok) : base(tok)
        {
        }

        /// <summary>
        /// Sets curType to this graph before any child is read. It takes the name from the Name
        /// token; extends and implements clauses both feed BaseTypes, and MEMBERS fills the member
        /// list.
        /// </summary>
        public TypeDecl GetGraph(TypeDecl graph, Belvelio.Dom.CSharpGraph father)
        {
            curType = graph;
            base.GetGraph(graph, father);
            for (VBAST child = base.getFirstChild(); child != null; child = child.getNextSibling())
            {
                if (child.Type == VBLexerTokenTypes.Name)
                {
                    graph.Name = child.getText();
                }
                else if (child.Type == EXTENDS_CLAUSE)
                {
                    ((VBBaseTypes) child).GetGraph(graph.BaseTypes, graph);
                }
                else if (child.Type == IMPLEMENTS_CLAUSE)
                {
                    ((VBBaseTypes) child).GetGraph(graph.BaseTypes, graph);
                }
                else if (child.Type == MEMBERS)
                {
                    ((VBMembers) child).GetGraph(graph.Members, graph);
                }
            }
            return graph;
        }
    }
    public class VBInterfaceNode : VBTypeNode, IInterfaceNode, IAST
    {
        public VBInterfaceNode(BaseAST tok) : base(tok)
        {
        }

        public override IGraph GetGraph(Belvelio.Dom.CSharpGraph father)
        {
            InterfaceDecl graph = new InterfaceDecl();
            return this.GetGraph(graph, father);
        }

        public InterfaceDecl GetGraph(InterfaceDecl graph, Belvelio.Dom.CSharpGraph father)
        {
            // The scope is opened before the children are read so their definitions land inside
            // the interface; the interface itself is defined once its name is known, then the
            // scope closes.
            base.OpenScope(graph);
            base.GetGraph(graph, father);
            graph.TypeAttributes = TypeModifiers.Interface;
            base.AddDefinition(graph, graph.Name, graph);
            base.CloseScope();
            return graph;
        }
    }
    public class VBClassNode : VBTypeNode, IClassNode, IAST
    {
        public VBClassNode(BaseAST tok) : base(tok)
        {
        }

        public override IGraph GetGraph(Belvelio.Dom.CSharpGraph father)
        {
            ClassDecl graph = new ClassDecl();
            return this.GetGraph(graph, father);
        }

        public ClassDecl GetGraph(ClassDecl graph, Belvelio.Dom.CSharpGraph father)
        {
            // Same order as the interface node: open the scope, read the children, mark the type
            // as a class, define it, close the scope.
            base.OpenScope(graph);
            base.GetGraph(graph, father);
            graph.TypeAttributes = TypeModifiers.Class;
            base.AddDefinition(graph, graph.Name, graph);
            base.CloseScope();
            return graph;
        }
    }
    public class VBEnumNode : VBTypeNode, IEnumNode, IAST
    {
        public VBEnumNode(BaseAST tok) : base(tok)
        {
        }

        public override IGraph GetGraph(Belvelio.Dom.CSharpGraph father)
        {
            // An enum is built as a ClassDecl and told apart only by its Enum type attribute.
            ClassDecl graph = new ClassDecl();
            return this.GetGraph(graph, father);
        }

        public ClassDecl GetGraph(ClassDecl graph, Belvelio.Dom.CSharpGraph father)
        {
            base.OpenScope(graph);
            base.GetGraph(graph, father);
            graph.TypeAttributes = TypeModifiers.Enum;
            base.AddDefinition(graph, graph.Name, graph);
            base.CloseScope();
            return graph;
        }
    }
    public class VBStructNode : VBTypeNode, IStructNode, IAST
    {
        public VBStructNode(BaseAST tok) : base(tok)
        {
        }

        public override IGraph GetGraph(Belvelio.Dom.CSharpGraph father)
        {
            StructDecl graph = new StructDecl();
            return this.GetGraph(graph, father);
        }

        public StructDecl GetGraph(StructDecl graph, Belvelio.Dom.CSharpGraph father)
        {
            // Same scope order as the other type nodes, with the type marked as Struct.
            base.OpenScope(graph);
            base.GetGraph(graph, father);
            graph.TypeAttributes = TypeModifiers.Struct;
            base.AddDefinition(graph, graph.Name, graph);
            base.CloseScope();
            return graph;
        }
    }
    public class VBDelegateNode : VBTypeNode, IDelegateNode, IAST
    {
        public VBDelegateNode(BaseAST tok) : base(tok)
        {
        }

        public override IGraph GetGraph(Belvelio.Dom.CSharpGraph father)
        {
            DelegateDecl graph = new DelegateDecl();
            return this.GetGraph(graph, father);
        }

        public DelegateDecl GetGraph(DelegateDecl graph, Belvelio.Dom.CSharpGraph father)
        {
            // Unlike the other type nodes, no scope is opened here, so anything defined while the
            // children are read lands in the enclosing scope.
            base.GetGraph(graph, father);
            for (VBAST child = base.getFirstChild(); child != null; child = child.getNextSibling())
            {
            }
            graph.TypeAttributes = TypeModifiers.Delegate;
            base.AddDefinition(graph, graph.Name, graph);
            return graph;
        }
    }
}
