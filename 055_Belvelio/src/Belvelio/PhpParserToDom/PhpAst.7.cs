using System;
using System.Collections;
using System.ComponentModel;
using System.Reflection;
using System.Runtime.CompilerServices;

using GARVILIO;
using GARVILIO.Collections;
using GARVILIO.CSharp;
using GARVILIO.CSharp.Parse;
using GARVILIO.CSharp.SymbolTable;
using Belvelio.Dom;
using Belvelio.ParserToDom;

namespace Belvelio.PhpParserToDom
{
    /// <summary>
    /// Description of PhpParserToDom.
    /// </summary>
    public partial class PhpAST : Belvelio.ParserToDom.IAST
    {
        #region Constructors

        /// <summary>
        /// Resolves the definition of the type that the target of the member access in d evaluates
        /// to, so a member can be looked up on that type. It returns null for type and unknown
        /// references, for sources it cannot follow, and whenever any step throws; the catch logs
        /// the exception and the method falls through to the null at the end.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private GARVILIO.CSharp.SymbolTable.Definition GetTargetDefinition(GARVILIO.CSharp.SymbolTable.Definition d)
        {
            try
            {
                Reference r2;
                if (d.SourceGraph is TypeRef || d.SourceGraph is UnknownReference)
                {
                    return null;
                }
                else if (!((d.SourceGraph is ClassDecl) ||
                        (d.SourceGraph is StructDecl) ||
                        (d.SourceGraph is InterfaceDecl) ||
                        (d.SourceGraph is PropertyDecl) ||
                        (d.SourceGraph is Declarator)))
                {
                    if((d.SourceGraph as MemberAccess).Target is MethodInvokeExpr)
                    {
                        MethodInvokeExpr mie = (d.SourceGraph as MemberAccess).Target as MethodInvokeExpr;

                        MethodRef mr = mie.Target;

                        // A call on an unresolved receiver yields the first recorded definition of
                        // that receiver.
                        if (mr.Target is UnknownReference)
                        {
                            int defId = (int)((GARVILIO.CSharp.SymbolTable.Definition)(mr.Target as UnknownReference).Definition).Definition_Id[0];
                            return (GARVILIO.CSharp.SymbolTable.Definition)GeneralAST.AllSymbols[defId];
                        }

                        MemberAccess ma = (MemberAccess)mr.Target;
                        Reference r = ma;
                        GARVILIO.CSharp.SymbolTable.Definition d2;
                        GARVILIO.CSharp.SymbolTable.Definition t;
                        GARVILIO.CSharp.SymbolTable.Definition y;
                        // Resolves the object the invoked method is called on. The first entry of
                        // Definition_Id is preferred; without one, the same resolution is applied
                        // recursively.
                        t = (GARVILIO.CSharp.SymbolTable.Definition)r.Definition;
                        if(t != null && t.Definition_Id != null && t.Definition_Id.Count  > 0)
                        {
                            y = (GARVILIO.CSharp.SymbolTable.Definition)GeneralAST.AllSymbols[t.Definition_Id[0]];
                        } else {
                            y = GetTargetDefinition(t);
                        }
                        if (y != null && y.Type != null)
                        {
                            // d2 is the declared type of that object, and the accessed name is
                            // searched in its scope and then up its base classes.
                            d2 = ((GARVILIO.CSharp.SymbolTable.Definition)GeneralAST.AllSymbols[y.Type.Definition.Id]);
                            if(d2 != null)
                            {
                                GARVILIO.CSharp.SymbolTable.Definition d3 = d2.Scope.Lookup(d.Name);
                                if ( (d3 == null) && (d2.SourceGraph != null) && (d2.SourceGraph is TypeDecl))
                                {
                                    TypeDecl td1 = d2.SourceGraph as TypeDecl;
                                    // Caps the base-class walk at 500 steps so a cyclic
                                    // inheritance chain in the analysed code cannot loop forever.
                                    // When the cap is hit, d3 stays null and the method returns
                                    // null.
                                    int lim = 500;
                                    // Each step looks the name up in the scope of the first base
                                    // type of td1, then moves td1 to its base class. A non-class
                                    // type ends the walk after one lookup.
                                    while (td1 != null && td1.BaseTypes != null && td1.BaseTypes.Count > 0 && td1.BaseTypes[0].Definition != null && td1.BaseTypes[0].Definition.Scope != null && d3 == null)
                                    {
                                        lim -= 1;
                                        if (lim <=0)
                                        {
                                            break;
                                        }
                                        
                                        d3 = td1.BaseTypes[0].Definition.Scope.Lookup(d.Name);
                                        if(d3 != null && d3.SourceGraph != null ){
                                            MethodDecl ms1 = d3.SourceGraph as MethodDecl;
                                            // A private method found in a base class cannot be
                                            // reached from the derived type, so it is discarded
                                            // and the walk continues to the next base.
                                            if (ms1 != null && ms1.Attributes == Modifiers.Private){
                                                d3 = null;
                                            }
                                        }
                                        if(td1 != null && td1 is ClassDecl )
                                        {
                                            td1 = (td1 as ClassDecl).BaseClass;
                                        }
                                        else
                                        {
                                            td1 = null;
                                        }
                                    }
                                }
                                
                                if (d3!= null)
                            {
                                TypeRef tr = null;
                                if (d3.SourceGraph is PropertyDecl)
                                {
                                    tr = (d3.SourceGraph as PropertyDecl).Type;
                                }
                                else if (d3.SourceGraph is Declarator)
                                {
                                    // A field's name is held by a Declarator, so its type comes
                                    // from the enclosing FieldDecl. A declarator outside a field
                                    // gives null.
                                    FieldDecl f = (FieldDecl)(d3.SourceGraph as CSharpGraph).GetAncOfType(typeof(FieldDecl));
                                    if (f != null)
                                    {
                                        tr = f.Type;
                                    }
                                    else
                                    {
                                        return null;
                                    }
                                }
                                else if (d3.SourceGraph is MethodDecl)
                                {
                                    // For a method member this returns d2, the type the lookup
                                    // started from, not the method's return type.
                                    return d2;
                                }
                                else
                                {
                                    return null;
                                }

                                return (GARVILIO.CSharp.SymbolTable.Definition)GeneralAST.AllSymbols[tr.Definition.Id];
                            }
                        }
                        }
                        return null;
                    }
                    else if ((d.SourceGraph as MemberAccess).Target is SubExpr)
                    {
                        SubExpr se = (d.SourceGraph as MemberAccess).Target as SubExpr;

                        int lim = 500;
                        // Unwraps nested parentheses until a method call is found. A cast or
                        // object creation recurses on its target type, and a literal or any other
                        // expression gives null. The loop is capped at 500 levels.
                        while (se.Expression != null && !(se.Expression is MethodInvokeExpr))
                        {
                            lim -= 1;
                            if (lim <= 0)
                            {
                                break;
                            }
                            if (se.Expression is CastExpr)
                            {
                                CastExpr ce = se.Expression as CastExpr;
                                return GetTargetDefinition((GARVILIO.CSharp.SymbolTable.Definition)ce.TargetType.Definition);
                            }
                            else if (se.Expression is PrimitiveExpr)
                            {
                                se = null;
                                return null;
                            }
                            else if (se.Expression is ObjectCreateExpr)
                            {
                                ObjectCreateExpr oce = se.Expression as ObjectCreateExpr;
                                return GetTargetDefinition((GARVILIO.CSharp.SymbolTable.Definition)oce.CreateType.Definition);
                            }
                            else if (se.Expression != null && se.Expression is SubExpr)
                            {
                                se = se.Expression as SubExpr;
                            }
                            else{
                                return null;
                            }
                        }

                        MethodInvokeExpr mie = (MethodInvokeExpr)se.Expression;
                    
                        MethodRef mr = mie.Target;

                        if (mr.Target is UnknownReference)
                        {
                            int codRef = (int)((GARVILIO.CSharp.SymbolTable.Definition)(mr.Target as UnknownReference).Definition).Definition_Id[0];
                            return (GARVILIO.CSharp.SymbolTable.Definition)GeneralAST.AllSymbols[codRef];
                        }

                        MemberAccess ma = (MemberAccess)mr.Target;
                    
                        Reference r = ma;
                    
                        GARVILIO.CSharp.SymbolTable.Definition t = (GARVILIO.CSharp.SymbolTable.Definition)r.Definition;
                        return GetTargetDefinition(t);
                    }
                    else if ((d.SourceGraph as MemberAccess).Target is ObjectCreateExpr)
                    {
                        ObjectCreateExpr o = (ObjectCreateExpr)(d.SourceGraph as MemberAccess).Target;
                        int defId = o.CreateType.Definition.Id;
                        return (GARVILIO.CSharp.SymbolTable.Definition)GeneralAST.AllSymbols[defId];
                    }
                    else if ((d.SourceGraph as MemberAccess).Target is CastExpr)
                    {
                        CastExpr c = (CastExpr)(d.SourceGraph as MemberAccess).Target;
                        int defId = c.TargetType.Definition.Id;
                        return (GARVILIO.CSharp.SymbolTable.Definition)GeneralAST.AllSymbols[defId];
                    }
                    else if ((d.SourceGraph as MemberAccess).Target is PrimitiveExpr)
                    {
                        PrimitiveExpr j = (PrimitiveExpr)(d.SourceGraph as MemberAccess).Target;
                        // The result type of a literal is used directly as the definition.
                        return (GARVILIO.CSharp.SymbolTable.Definition)j.ResultType;
                    }
                    else if ((d.SourceGraph as MemberAccess).Target is AssignExpr)
                    {
                        return null;
                    }
                    else if ((d.SourceGraph as MemberAccess).Target is TypeOfExpr)
                    {
                        return null;
                    }
                    if ((d.SourceGraph as MemberAccess).Target is Reference)
                    {
                        r2 = (Reference)(d.SourceGraph as MemberAccess).Target;
                    }
                    else
                    {
                        r2 = null;
                    }
                    if (r2 is IndexerRef)
                    {
                        IndexerRef ir = (IndexerRef)(d.SourceGraph as MemberAccess).Target;
                        if (ir.Target is UnknownReference)
                        {
                            UnknownReference ur = (UnknownReference)ir.Target;
                            int definitionId = ur.Definition.Id;
                            return (GARVILIO.CSharp.SymbolTable.Definition)GeneralAST.AllSymbols[definitionId];
                        }
                        else if (ir.Target is MemberAccess)
                        {
                            MemberAccess ma = (MemberAccess)ir.Target;
                            int definitionId = ma.Definition.Id;
                            return (GARVILIO.CSharp.SymbolTable.Definition)GeneralAST.AllSymbols[definitionId];
                        }
                    }
                    if (r2 is BuiltInType)
                    {
                        // An Id of 0 is treated as unresolved, so the built-in is looked up by its
                        // text in the global scope.
                        if (r2.Definition != null && r2.Definition.Id > 0)
                        {
                            return (GARVILIO.CSharp.SymbolTable.Definition)r2.Definition;
                        }
                        else
                        {
                            if (GeneralAST.GlobalScope.Lookup(r2.Text) != null)
                            {
                                r2.Definition = GeneralAST.GlobalScope.Lookup(r2.Text);
                                int definitionId = GeneralAST.GlobalScope.Lookup(r2.Definition.Name).Id;
                                return (GARVILIO.CSharp.SymbolTable.Definition)GeneralAST.AllSymbols[definitionId];
                            }

                            // An unknown built-in is registered first, so the global lookup that
                            // follows finds it and later calls take the branch above.
                            AddBuiltInDefinition(r2.Text);
                            r2.Definition = GeneralAST.GlobalScope.Lookup(r2.Text);
                            int definitionId2 = GeneralAST.GlobalScope.Lookup(r2.Definition.Name).Id;
                            return (GARVILIO.CSharp.SymbolTable.Definition)GeneralAST.AllSymbols[definitionId2];
                        }
                    }
                }
                else
                {
                    // Declaration sources reach this point with r2 null. Only a ClassDecl resolves
                    // further; the others return null.
                    r2 = null;
                }
                int id;
                // A class declaration or a this reference resolves to the nearest enclosing type
                // scope. The search is capped at 500 levels.
                if (d.SourceGraph is ClassDecl || (r2 != null && r2 is ThisRef))
                {

                    if (d.Scope is TypeScope)
                    {
                        id = ((TypeScope)d.Scope).Definition.Id;
                    }
                    else
                    {
                        Scope cScope = d.Scope.EnclosingScope;
                        int lim = 500;
                        while (cScope != null && !(cScope is TypeScope))
                        {
                            lim -= 1;
                            if (lim <= 0)
                            {
                                break;
                            }
                            cScope = cScope.EnclosingScope;
                        }
                        id = ((TypeScope)cScope).Definition.Id;
                    }
                }
                else if (r2 != null && r2 is BaseRef)
                {
                    // A base reference resolves to the first base type of the enclosing class.
                    // Null is returned when that type is not a class or has no base types.
                    Scope cScope = d.Scope.EnclosingScope;
                    int lim = 500;
                    while (cScope != null && !(cScope is TypeScope))
                    {
                        lim -= 1;
                        if (lim <= 0)
                        {
                            break;
                        }
                        cScope = cScope.EnclosingScope;
                    }
                    ClassDecl cDecl = ((TypeScope)cScope).Definition.SourceGraph as ClassDecl;
                    if (cDecl != null && cDecl.BaseTypes.Count > 0)
                    {
                        id = cDecl.BaseTypes[0].Definition.Id;
                    }
                    else
                    {
                        return null;
                    }

                }
                else if (r2 is IndexerRef)
                {
                    // Unwraps at most three chained indexers, for example a[i][j][k], to reach the
                    // indexed variable. A deeper chain, or a base other than an unknown reference,
                    // gives null.
                    IndexerRef ir = (IndexerRef)r2;
                    if (ir.Target is IndexerRef){
                        ir = (IndexerRef)ir.Target;
                        if (ir.Target is IndexerRef){
                            ir = (IndexerRef)ir.Target;
                        }
                    }
                    if (ir.Target is UnknownReference)
                    {
                        id = ((UnknownReference)ir.Target).Definition.Id;
                    }
                    else
                    {
                        return null;
                    }
                }
                else if (r2 is Reference && r2.Definition != null)
                {
                    // A reference that records definition ids resolves to the first of them rather
                    // than to the reference's own Id.
                    if (((GARVILIO.CSharp.SymbolTable.Definition)r2.Definition).Definition_Id != null && ((GARVILIO.CSharp.SymbolTable.Definition)r2.Definition).Definition_Id.Count > 0)
                    {
                        id = (int)((GARVILIO.CSharp.SymbolTable.Definition)r2.Definition).Definition_Id[0];
                    }
                    else
                    {
                        id = r2.Definition.Id;
                    }
                }
                else
                {
                    return null;
                }
                return (GARVILIO.CSharp.SymbolTable.Definition)GeneralAST.AllSymbols[id];
            }
            catch (System.Exception e)
            {
                Log.Write(MethodBase.GetCurrentMethod().Name + ": " + e);
            }
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private GARVILIO.CSharp.SymbolTable.Definition GetClassDefinition(GARVILIO.CSharp.SymbolTable.Definition d)
        {

            GARVILIO.CSharp.SymbolTable.Definition classDef = null;
            try
            {
                if(d != null && d.SourceGraph != null)
                {
                    // Returns the definition of the class that encloses d's source graph. It gives
                    // null when there is no source graph or no enclosing class.
                    CSharpGraph classGraph = ((CSharpGraph)d.SourceGraph).Class;
                    if (classGraph != null)
                    {
                        return ((GARVILIO.CSharp.SymbolTable.Definition)((CSharpGraph)d.SourceGraph).Class.Definition);
                    }
                }
            }
            catch (System.Exception e)
            {
                Log.Write(MethodBase.GetCurrentMethod().Name + ": " + e);
            }
            return classDef;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private GARVILIO.CSharp.SymbolTable.Definition GetBaseClassDefinition(GARVILIO.CSharp.SymbolTable.Definition d)
        {
            GARVILIO.CSharp.SymbolTable.Definition baseClassDef = null;
            try
            {
                baseClassDef = GetClassDefinition(d);
                if (baseClassDef != null)
                {
                    if (baseClassDef.SourceGraph != null && baseClassDef.SourceGraph is ClassDecl)
                    {
                        ClassDecl cd = (ClassDecl)baseClassDef.SourceGraph;
                        // Only a class as the first base type counts. An interface there gives
                        // null.
                        if (cd.BaseTypes.Count > 0 && cd.BaseTypes[0].Definition.SourceGraph is ClassDecl)
                        {
                            GARVILIO.CSharp.SymbolTable.Definition candidateDef = (GARVILIO.CSharp.SymbolTable.Definition)((ClassDecl)cd.BaseTypes[0].Definition.SourceGraph).Definition;
                            // Prevents returning d itself when the first base type resolves back
                            // to the same definition.
                            if (candidateDef != d)
                            {
                                return candidateDef;
                            }
                        }
                    }
                }
            }
            catch (System.Exception e)
            {
                Log.Write(MethodBase.GetCurrentMethod().Name + ": " + e);
            }
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public PhpAST()
            : base()
        {
            AllMembers = Configuration.ALL_MEMBERS;
            PROCESS_ASPX = Configuration.PROCESS_ASPX;
            antlrAstFactory = new LinePragmaPhpASTFactory();
            FullNames = new SortedList();
            FullNamesHashTable = new System.Collections.Hashtable();
            FullNamesArray = new SortedList();

            VisitedClassesInst = new SortedList();
            VisitedClassesDefs = new SortedList();

            // A new node starts dirty with an empty file name and fresh caches.
            isDirty = true;
            p_filename = "";
            p_linePragma = new LinePragma();
            
            namespaceList = new SortedList();
            nsIds = new Hashtable();
        }
        #endregion

        #region IAST Members

        /// <summary>
        /// Always null; assigned values are discarded.
        /// </summary>
        public virtual System.Collections.IDictionary UserData
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return null; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { }
            
        }

        public string FileName
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return p_filename; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { p_filename = value; }
        }

        public int Type
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return ttype; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { ttype = value; }
        }

        public LinePragma LinePragma
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return p_linePragma; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { p_linePragma = value; }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual IGraph GetGraph(CSharpGraph father)
        {
            return null;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual IGraph GetGraph(IGraph graph, CSharpGraph father)
        {
            try
            {

                graph._father = father;
                // Pre-increment gives each graph a number one higher than the previous call's.
                graph._no = ++mno;
                graph.LinePragma = LinePragma;

            }
            catch (System.Exception e)
            {
                Log.Write(MethodBase.GetCurrentMethod().Name + ": " + e);
            }
            return graph;
        }
        #endregion

        //AST specification

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override string ToString()
        {
            return p_text + " (" + GetType().Name + ")";
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void initialize(int t, String txt)
        {
            setType(t);
            setText(txt);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void initialize(antlr.collections.AST t)
        {
            try
            {
                
                // The text and type are assigned before the cast to CommonAST, so they are kept
                // even when that cast throws.
                p_text = t.getText();
                Type = t.Type;
                _tok = (antlr.CommonAST)t;
                
            }
            catch (System.Exception e)
            {
                Log.Write(MethodBase.GetCurrentMethod().Name + ": " + e);
            }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void initialize(antlr.IToken tok)
        {
            try
            {

                p_text = tok.getText();
                Type = tok.Type;

            }
            catch (System.Exception e)
            {
                Log.Write(MethodBase.GetCurrentMethod().Name + ": " + e);
            }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string getText() { return p_text; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public int getType() { return ttype; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void setText(string text_) { p_text = text_; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void setType(int ttype_) { ttype = ttype_; }

        public static ScopeCollection ScopeTable
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return currentCompileUnit.ScopeTable; }
        }

        public static Scope CurrentScope
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return p_currentScope; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { p_currentScope = value; }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void AddSymbol(ISymbolRef sgraph, String name)
        {
            try
            {
                IDefinition symbol = sgraph.Definition;
                // A definition is created only once per symbol reference. Later calls reuse it,
                // overwrite its name and source graph, and keep the first scope it was given.
                if (symbol == null)
                {

                    symbol = new GARVILIO.CSharp.SymbolTable.Definition();
                    sgraph.Definition = symbol;
                    // Ids come from a shared counter that only grows, so every new definition gets
                    // a distinct key in AllSymbols.
                    symbol.Id = Belvelio.ParserToDom.GeneralAST.defCount++;
                    symbol.Name = name;
                    symbol.SourceGraph = sgraph;


                    // Registers the new definition globally and makes its own Id the first
                    // definition and instance id. Lookups via Definition_Id[0] elsewhere rely on
                    // this to map a fresh symbol to itself.
                    Belvelio.ParserToDom.GeneralAST.AddSymbol(symbol.Id, (GARVILIO.CSharp.SymbolTable.Definition)symbol);

                    ((GARVILIO.CSharp.SymbolTable.Definition)symbol).AddNewDefinitionID(symbol.Id);
                    ((GARVILIO.CSharp.SymbolTable.Definition)symbol).AddNewInstanceID(symbol.Id);
                }

                if (symbol.Scope == null)
                {
                    symbol.Scope = CurrentScope;
                }
                symbol.SourceGraph = sgraph;
                symbol.Name = name;

                SymbolTable.Add((GARVILIO.CSharp.SymbolTable.Definition)symbol);
            }
            catch (System.Exception e)
            {
                Log.Write(MethodBase.GetCurrentMethod().Name + ": " + e);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private ArrayList GetNamespaceList(GARVILIO.CSharp.SymbolTable.Definition d)
        {
            // Results are cached per enclosing class NodeId. Declarations with no class, or with a
            // NodeId of 0 or less, always get an empty list.
            if (d.SourceGraph != null && ((CSharpGraph)d.SourceGraph).Class != null && ((CSharpGraph)d.SourceGraph).Class.NodeId > 0)
            {
                if (namespaceList[((CSharpGraph)d.SourceGraph).Class.NodeId] != null)
                {
                    return (ArrayList)namespaceList[((CSharpGraph)d.SourceGraph).Class.NodeId];
                }
                else if (nsIds.ContainsKey(((CSharpGraph)d.SourceGraph).Class.NodeId))
                {
                    return new ArrayList();
                }
            }
            else
            {
                return new ArrayList();
            }
            // Marks this class as in progress before its list is built. A re-entrant call for the
            // same class, for example through GetRecursiveNamespaceList, then gets an empty list
            // instead of recursing. The mark stays after completion, but a finished class is
            // served from namespaceList first.
            nsIds[((CSharpGraph)d.SourceGraph).Class.NodeId] = 1;
            ArrayList nsList = new ArrayList();
            CSharpGraph sg = (CSharpGraph)d.SourceGraph;
            CSharpGraph sg2 = sg.GetAncOfType(typeof(NamespaceDecl));
            // Imports of each enclosing namespace are collected from the innermost outwards, so
            // inner imports come first and win the de-duplication below.
            while (sg2 != null)
            {
                for (int ii = 0; ii < ((NamespaceDecl)sg2).Imports.Count; ii++)
                {
                    Import imp2 = ((NamespaceDecl)sg2).Imports[ii];
                    nsList.Add(imp2);
                }
                if (sg2._father == null)
                {
                    break;
                }
                // The next namespace is searched from the father, so the walk moves outward rather
                // than finding sg2 again. With no outer namespace, sg2 becomes the compile unit or
                // null, and the loop ends.
                if (((CSharpGraph)sg2._father).GetAncOfType(typeof(NamespaceDecl)) != null) { sg2 = ((CSharpGraph)sg2._father).GetAncOfType(typeof(NamespaceDecl)); }
                else
                {
                    sg2 = ((CSharpGraph)sg2._father).GetAncOfType(typeof(CompileUnit));
                    break;
                }
            }

            if (sg2 != null)
            {
                for (int ii = 0; ii < ((CompileUnit)sg2).Imports.Count; ii++)
                {
                    Import imp2 = ((CompileUnit)sg2).Imports[ii];
                    nsList.Add(imp2);
                }
            }

            if (d.SourceGraph != null && ((CSharpGraph)d.SourceGraph).Namespace != null)
            {
                // The declaration's own namespace is added as an implicit import, so names
                // declared alongside it resolve without a using.
                Import imp2 = new Import();
                imp2.Namespace = ((CSharpGraph)d.SourceGraph).Namespace.Name;
                nsList.Add(imp2);
            }

            ArrayList nsList2 = GetRecursiveNamespaceList(nsList);

            if (nsList2 != null && nsList2.Count > 0)
            {
                foreach (Import imp3 in nsList2)
                {
                    if (!nsList.Contains(imp3))
                    {
                        nsList.Add(imp3);
                    }
                }
            }

            Hashtable checker = new Hashtable();
            {
                ArrayList newnslist = new ArrayList();
                foreach (Import i in nsList)
                {
                    // Only imports from the declaration's own file, or with no file name, are
                    // kept. The first import for each Namespace+Alias pair wins; for example,
                    // Namespace "System" with Alias "S" uses the key "SystemS".
                    if (((CSharpGraph)d.SourceGraph).LinePragma.FileName == i.LinePragma.FileName || string.IsNullOrEmpty(i.LinePragma.FileName))
                    {
                        if (!checker.ContainsKey(i.Namespace + i.Alias))
                        {
                            newnslist.Add(i);
                            checker[i.Namespace + i.Alias] = 1;
                        }
                    }
                }
                if (d.SourceGraph != null && ((CSharpGraph)d.SourceGraph).Class != null)
                {
                    namespaceList[((CSharpGraph)d.SourceGraph).Class.NodeId] = newnslist;
                }
                return newnslist;
            }
        }
    }
}
