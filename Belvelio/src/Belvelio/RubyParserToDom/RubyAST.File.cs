using System;
using System.Collections;
using System.Reflection;
using Belvelio.Dom;
using GARVILIO.CSharp.SymbolTable;

namespace Belvelio.RubyParserToDom
{
    /// <summary>
    /// The file- and type-level parts the walkers call: the file class that holds a file's top-level
    /// code, the code of a class body outside its methods (its static constructor), the required files,
    /// and the declarations Ruby leaves implicit (locals of a method, @ and @@ variables of a class).
    /// </summary>
    public partial class RubyAST
    {
        /// <summary>The class named cleanName that holds a file's or module's code; its scope is left open for the caller to close.</summary>
        protected ClassDecl CreateFileClass(NamespaceDecl containerNamespace, string cleanName)
        {
            ClassDecl fileClass = new ClassDecl();
            fileClass._no = ++mno;
            OpenScope(fileClass);
            fileClass.Name = cleanName;
            fileClass._father = containerNamespace;
            fileClass.LinePragma = new LinePragma(containerNamespace.LinePragma);
            fileClass.TypeAttributes = TypeModifiers.Class;
            fileClass.Members._father = fileClass;
            AddDefinition(fileClass, fileClass.Name, fileClass);
            containerNamespace.Types.Add(fileClass);
            return fileClass;
        }

        /// <summary>
        /// The statements among tok and its siblings that are neither types nor members run when the
        /// class is loaded: they become the body of its static constructor.
        /// </summary>
        protected void GetOutOfClassNonMethods(ClassDecl cls, RubyAST tok)
        {
            ConstructorDecl ctor = null;
            for (; tok != null; tok = tok.getNextSibling())
            {
                if (tok is RubyTypeMemberNode || tok is RubyCommentNode || tok is RubyConstantDeclStmt
                    || (tok.Type == RubyTokenTypes.EXPR && tok.getFirstChild() is RubyTypeMemberNode)
                    || !(tok is RubyStatement || tok is RubyExpression || tok is RubyStatements))
                    continue;
                Scope outer = CurrentScope;
                try
                {
                    if (ctor == null)
                    {
                        ctor = new ConstructorDecl();
                        ctor._no = ++mno;
                        ctor._father = cls.Members;
                        ctor.LinePragma = tok.LinePragma;
                        ctor.Attributes = Modifiers.Static;
                        ctor.Statements._father = ctor;
                        ctor.Parameters._father = ctor;
                        OpenScope(ctor);
                        ctor.Name = cls.Name;
                        AddDefinition(ctor, ctor.Name, null);
                        cls.Members.Add(ctor);
                    }
                    CurrentScope = ctor.Scope;
                    RubyStatements.Add(tok, ctor.Statements, ctor);
                }
                catch (Exception ex)
                {
                    Log.Write(MethodBase.GetCurrentMethod().Name + ": " + ex);
                }
                CurrentScope = outer;
            }
        }

        /// <summary>The methods among tok and its siblings become methods of cls.</summary>
        protected void GetOutOfClassMethods(ClassDecl cls, RubyAST tok)
        {
            for (; tok != null; tok = tok.getNextSibling())
            {
                try
                {
                    if (tok is RubyMethodNode)
                        cls.Members.Add((MethodDecl)tok.GetGraph(cls.Members));
                }
                catch (Exception ex)
                {
                    Log.Write(MethodBase.GetCurrentMethod().Name + ": " + ex);
                }
            }
        }

        /// <summary>A required or loaded file is listed once.</summary>
        protected void AddToRequireList(Import importGraph, CSharpGraph father, string fileName)
        {
            if (!requireList.Contains(fileName))
                requireList.Add(fileName);
        }

        /// <summary>Each name a method uses that nothing declares (not @, @@ or $) becomes a local variable of the method.</summary>
        protected void AddMethodVars(MethodDecl graph)
        {
            foreach (string name in UndeclaredNames(graph.Scope, false, false))
            {
                VariableDeclStmt stmt = new VariableDeclStmt();
                stmt._no = ++mno;
                stmt._father = graph;
                stmt.LinePragma = graph.LinePragma;
                stmt.Delcarators._father = stmt;
                Declarator decl = new Declarator();
                decl._no = ++mno;
                decl._father = stmt.Delcarators;
                decl.LinePragma = graph.LinePragma;
                decl.Name = name;
                AddDefinition(decl, name, null);
                stmt.Delcarators.Add(decl);
                graph.Statements.Add(stmt);
            }
        }

        /// <summary>Each instance variable (@x) the type's code uses becomes a field of the type.</summary>
        protected void AddClassFields(TypeDecl graph)
        {
            AddFields(graph, false);
        }

        /// <summary>For "class", each class variable (@@x) the type's code uses becomes a static field; else as AddClassFields.</summary>
        protected void AddVarsToOneType(TypeDecl graph, string kind)
        {
            AddFields(graph, kind == "class");
        }

        private void AddFields(TypeDecl graph, bool classVars)
        {
            foreach (string name in UndeclaredNames(graph.Scope, true, classVars))
            {
                FieldDecl field = new FieldDecl();
                field._no = ++mno;
                field._father = graph.Members;
                field.LinePragma = graph.LinePragma;
                field.Attributes = classVars ? Modifiers.Private | Modifiers.Static : Modifiers.Private;
                field.Delcarators._father = field;
                Declarator decl = new Declarator();
                decl._no = ++mno;
                decl._father = field.Delcarators;
                decl.LinePragma = graph.LinePragma;
                decl.Name = name;
                AddDefinition(decl, name, null);
                field.Delcarators.Add(decl);
                graph.Members.Add(field);
            }
        }

        /// <summary>
        /// The names of the unresolved references made in scope or the scopes inside it that nothing
        /// in reach declares: with typeVars the @ (or, with classVars, @@) variables, else the plain names.
        /// </summary>
        private static ArrayList UndeclaredNames(Scope scope, bool typeVars, bool classVars)
        {
            ArrayList names = new ArrayList();
            if (scope == null)
                return names;
            foreach (Definition d in SymbolTable)
            {
                string name = d.Name;
                if (!(d.SourceGraph is UnknownReference) || string.IsNullOrEmpty(name) || names.Contains(name))
                    continue;
                bool isTypeVar = name.StartsWith("@");
                if (typeVars != isTypeVar || (typeVars && classVars != name.StartsWith("@@")) || name.StartsWith("$"))
                    continue;
                Scope s = d.Scope;
                while (s != null && s != scope)
                    s = s.EnclosingScope;
                if (s != null && scope.Lookup(name) == null)
                    names.Add(name);
            }
            return names;
        }
    }
}
