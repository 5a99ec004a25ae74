using System;
using System.Collections;
using System.Reflection;
using System.Runtime.CompilerServices;
using Belvelio.Dom;
using Belvelio.ParserToDom;
using GARVILIO.CSharp.SymbolTable;

namespace Belvelio.RubyParserToDom
{
    /// <summary>
    /// Ruby's copies of the resolve helpers PHP declares (PhpAst.7.cs, PhpAST.8.cs, PhpAST.6.cs), which the
    /// Ruby resolve passes call: target, class and base-class definitions, the imports in force, the walks
    /// up and down the class hierarchy, built-in definitions.
    /// </summary>
    public partial class RubyAST
    {
        private Hashtable nsIds = new Hashtable();

        /// <summary>The passes that follow ResolveSymbols: PostResolve1, then PostResolve2, each in its own try.</summary>
        private void PostResolveSymbols()
        {
            Log.Write("Enter PostResolveSymbols");
            try
            {
                PostResolve1();
            }
            catch (Exception ex)
            {
                Log.Write(MethodBase.GetCurrentMethod().Name + ": " + ex);
            }
            try
            {
                PostResolve2();
            }
            catch (Exception ex)
            {
                Log.Write(MethodBase.GetCurrentMethod().Name + ": " + ex);
            }
            Log.Write("Exit PostResolveSymbols");
        }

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
                        t = (GARVILIO.CSharp.SymbolTable.Definition)r.Definition;
                        if(t != null && t.Definition_Id != null && t.Definition_Id.Count  > 0)
                        {
                            y = (GARVILIO.CSharp.SymbolTable.Definition)GeneralAST.AllSymbols[t.Definition_Id[0]];
                        } else {
                            y = GetTargetDefinition(t);
                        }
                        if (y != null && y.Type != null)
                        {
                            d2 = ((GARVILIO.CSharp.SymbolTable.Definition)GeneralAST.AllSymbols[y.Type.Definition.Id]);
                            if(d2 != null)
                            {
                                GARVILIO.CSharp.SymbolTable.Definition d3 = d2.Scope.Lookup(d.Name);
                                if ( (d3 == null) && (d2.SourceGraph != null) && (d2.SourceGraph is TypeDecl))
                                {
                                    TypeDecl td1 = d2.SourceGraph as TypeDecl;
                                    int lim = 500;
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

                            AddBuiltInDefinition(r2.Text);
                            r2.Definition = GeneralAST.GlobalScope.Lookup(r2.Text);
                            int definitionId2 = GeneralAST.GlobalScope.Lookup(r2.Definition.Name).Id;
                            return (GARVILIO.CSharp.SymbolTable.Definition)GeneralAST.AllSymbols[definitionId2];
                        }
                    }
                }
                else
                {
                    r2 = null;
                }
                int id;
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
        private ArrayList GetNamespaceList(GARVILIO.CSharp.SymbolTable.Definition d)
        {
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
            nsIds[((CSharpGraph)d.SourceGraph).Class.NodeId] = 1;
            ArrayList nsList = new ArrayList();
            CSharpGraph sg = (CSharpGraph)d.SourceGraph;
            CSharpGraph sg2 = sg.GetAncOfType(typeof(NamespaceDecl));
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

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

        private ArrayList GetRecursiveNamespaceList(ArrayList imports)
        {
            ArrayList imports2 = new ArrayList();
            try
            {
                if (imports != null)
                {
                    foreach (Import i in imports)
                    {
                        string namePart = i.Namespace;

                        namePart = namePart.Substring(namePart.LastIndexOf('.') + 1);
                        ArrayList found = (ArrayList)GeneralAST.AllSymbolsIDByFirstName[namePart];
                        if (found != null)
                        {
                            for (int j = 0; j < found.Count; j++)
                            {
                                string symbolFullname = (string)this.FullNames[found[j]];

                                GARVILIO.CSharp.SymbolTable.Definition def = GeneralAST.AllSymbols[(int)found[j]] as GARVILIO.CSharp.SymbolTable.Definition;
                                if (def != null)
                                {
                                    CSharpGraph graph = def.SourceGraph as CSharpGraph;
                                    if (graph != null && graph.Class != null)
                                    {
                                        ArrayList tempList = GetNamespaceList((GARVILIO.CSharp.SymbolTable.Definition)graph.Class.Definition);
                                        if (tempList != null && tempList.Count > 0)
                                        {
                                            foreach (Import i2 in tempList)
                                            {
                                                if (!imports2.Contains(i2))
                                                    imports2.Add(i2);

                                            }
                                        }

                                    }
                                }
                            }
                        } 
                    }
                }
                           
            }
            catch (Exception ex)
            {

            }
            return imports2;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public GARVILIO.CSharp.SymbolTable.IDefinition AddBuiltInDefinition(string name)
        {
            BuiltInDefinition bd = (BuiltInDefinition)GeneralAST.GlobalScope.DefinitionTable[name];
            if (bd == null)
            {
                bd = new BuiltInDefinition();
                bd.Name = name;
                bd.Scope = GeneralAST.GlobalScope;
                bd.Id = GeneralAST.defCount++;
                GeneralAST.AddSymbol(bd.Id, bd);
                bd.AddNewDefinitionID(bd.Id);
                bd.AddNewInstanceID(bd.Id);
                GeneralAST.GlobalScope.DefinitionTable.Add(name, bd);
            }
            return bd;
        }
        
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        private void Go2Fathers(TypeDecl leafClass, Definition d)
        {
            try
            {
                long attribute = 0;
                bool doesntExists = true;
                bool alreadyInTheList = false;
                Hashtable fathers = new Hashtable();

                if (leafClass.BaseTypes.Count > 0)
                {
                    int bigFatherId = leafClass.BaseTypes[0].Definition.Id;

                    if (bigFatherId > 0 && (((Definition)GeneralAST.AllSymbols[bigFatherId]).SourceGraph is ClassDecl || ((Definition)GeneralAST.AllSymbols[bigFatherId]).SourceGraph is InterfaceDecl))
                    {
                        TypeDecl theFather = (TypeDecl)((Definition)GeneralAST.AllSymbols[bigFatherId]).SourceGraph;

                        while (theFather != null)
                        {
                            if (fathers.ContainsKey(theFather.NodeId))
                                break;
                            fathers[theFather.NodeId] = 1;

                            int i;
                            Definition fatherDefinition = theFather.Definition.Scope.Lookup(d.Name);
                            if (fatherDefinition != null && fatherDefinition is OverloadableDefinition)
                            {
                                for (i = 0; i < ((OverloadableDefinition)fatherDefinition).Definitions.Count; i++)
                                {
                                    attribute = (int)((MemberDecl)((OverloadableDefinition)fatherDefinition).Definitions[i].SourceGraph).Attributes;

                                    if ((attribute & 16) != 16)
                                    {
                                        alreadyInTheList = false;
                                        for (int y = 0; y < d.Definition_Id.Count; y++)
                                            if (((OverloadableDefinition)fatherDefinition).Definitions[i].Id == (int)d.Definition_Id[y])
                                            {
                                                alreadyInTheList = true;
                                                break;
                                            }

                                        if (!alreadyInTheList)
                                            d.AddNewDefinitionID(((OverloadableDefinition)fatherDefinition).Definitions[i].Id);
                                        doesntExists = false;
                                    }
                                }
                            }
                            else if (fatherDefinition != null)
                            {
                                if (fatherDefinition.SourceGraph is MemberDecl)
                                {
                                    MemberDecl md = (MemberDecl)fatherDefinition.SourceGraph;
                                    attribute = (int)md.Attributes;
                                }
                                else if (fatherDefinition.SourceGraph is Declarator)
                                {
                                    Declarator td = (Declarator)fatherDefinition.SourceGraph;
                                    CSharpGraph cg = td.GetAncOfType(typeof(ClassDecl));
                                    if (cg == null)
                                        cg = td.GetAncOfType(typeof(InterfaceDecl));
                                    if (cg == null)
                                        attribute = 0;
                                    else
                                        attribute = (int)((MemberDecl)cg).Attributes;
                                }

                                if ((attribute & 2) == 2 || (attribute & 4) == 4)
                                {
                                    alreadyInTheList = false;
                                    for (i = 0; i < d.Definition_Id.Count; i++)
                                        if (fatherDefinition.Id == (int)d.Definition_Id[i])
                                        {
                                            alreadyInTheList = true;
                                            break;
                                        }

                                    if (!alreadyInTheList)
                                        d.AddNewDefinitionID(fatherDefinition.Id);
                                    if (GetBaseClassDefinition(d) == GetClassDefinition(fatherDefinition))
                                    {
                                        d.Instance_Id.Clear();
                                        d.Instance_Id = (ArrayList)fatherDefinition.Instance_Id.Clone();
                                    }

                                    doesntExists = false;
                                }
                            }

                            if (!(doesntExists && theFather.BaseTypes.Count > 0))
                                break;

                            bigFatherId = theFather.BaseTypes[0].Definition.Id;
                            if (bigFatherId > 0 && GeneralAST.AllSymbols[bigFatherId] != null && (((Definition)GeneralAST.AllSymbols[bigFatherId]).SourceGraph is ClassDecl || ((Definition)GeneralAST.AllSymbols[bigFatherId]).SourceGraph is InterfaceDecl))
                            {
                                ArrayList depCollectionCopy = (ArrayList)theFather.Definition.Definition_Id.Clone();

                                theFather = (TypeDecl)((Definition)GeneralAST.AllSymbols[bigFatherId]).SourceGraph;

                                if (depCollectionCopy.Count == theFather.Definition.Definition_Id.Count && depCollectionCopy.Count > 0 && (int)depCollectionCopy[0] == (int)theFather.Definition.Definition_Id[0])
                                    break;
                            }
                            else
                                break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Log.Write(MethodBase.GetCurrentMethod().Name + ": " + ex);
            }
        }

        /// <summary>
        /// Adds to d the qualifying definitions named d.Name from every class or interface that
        /// derives from rootClass, depth first. Returns false only when the depth limit was reached
        /// somewhere below.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        private bool Go2Children(ClassDecl rootClass, Definition d)
        {
            try
            {
                try
                {
                    bool doesntExists = false;
                    bool alreadyInTheList = false;
                    long attribute = 0;
                    ClassDecl theChild = rootClass;
                    ArrayList children = GetChildrenList(theChild);
                    for (int j = 0; j < children.Count; j++)
                    {
                        if (GetClassDefinition(d).Id != ((TypeDecl)children[j]).Definition.Id)
                        {
                            doesntExists = false;
                            ClassDecl retClass = null;
                            if (children[j] is InterfaceDecl)
                            {
                                retClass = new ClassDecl();
                                retClass._father = ((InterfaceDecl)((TypeDecl)children[j]).Definition.SourceGraph)._father;
                                retClass.Definition.Id = ((InterfaceDecl)((TypeDecl)children[j]).Definition.SourceGraph).Definition.Id;
                                retClass.Definition.SourceGraph = ((InterfaceDecl)((TypeDecl)children[j]).Definition.SourceGraph).Definition.SourceGraph;
                                retClass.Name = ((InterfaceDecl)((TypeDecl)children[j]).Definition.SourceGraph).Name;
                                retClass.Definition.Scope = ((InterfaceDecl)((TypeDecl)children[j]).Definition.SourceGraph).Definition.Scope;
                                retClass.Scope = ((InterfaceDecl)((TypeDecl)children[j]).Definition.SourceGraph).Scope;
                            }
                            else
                                retClass = (ClassDecl)children[j];

                            Definition retClassDefinition = retClass.Definition.Scope.Lookup(d.Name);
                            if (retClassDefinition != null)
                            {
                                if (retClassDefinition is OverloadableDefinition)
                                {
                                    for (int f = 0; f < ((OverloadableDefinition)retClassDefinition).Definitions.Count; f++)
                                    {
                                        attribute = (int)((MemberDecl)((OverloadableDefinition)retClassDefinition).Definitions[f].SourceGraph).Attributes;
                                        if ((attribute & 1) != 1)
                                        {
                                            if ((attribute & 16) != 16
                                                && (attribute & 256) == 256)
                                            {
                                                alreadyInTheList = false;
                                                for (int y = 0; y < d.Definition_Id.Count; y++)
                                                    if (((OverloadableDefinition)retClassDefinition).Definitions[f].Id == (int)d.Definition_Id[y])
                                                    {
                                                        alreadyInTheList = true;
                                                        break;
                                                    }

                                                if (!alreadyInTheList)
                                                    d.AddNewDefinitionID(((OverloadableDefinition)retClassDefinition).Definitions[f].Id);
                                                doesntExists = true;
                                            }

                                            if ((attribute & 1) != 1)
                                                doesntExists = true;
                                        }
                                    }
                                }
                                else if (retClassDefinition.SourceGraph is MemberDecl)
                                {
                                    attribute = (int)((MemberDecl)retClassDefinition.SourceGraph).Attributes;
                                    if ((attribute & 1) != 1)
                                    {
                                        if ((attribute & 16) != 16
                                            && (attribute & 256) == 256)
                                        {
                                            alreadyInTheList = false;
                                            for (int y = 0; y < d.Definition_Id.Count; y++)
                                                if (retClassDefinition.Id == (int)d.Definition_Id[y])
                                                {
                                                    alreadyInTheList = true;
                                                    break;
                                                }

                                            if (!alreadyInTheList)
                                                d.AddNewDefinitionID(retClassDefinition.Id);
                                            doesntExists = true;
                                        }

                                        if ((attribute & 1) != 1)
                                            doesntExists = true;
                                    }
                                }
                            }

                            if (doesntExists || retClassDefinition == null)
                            {
                                Go2ChildrenLevelCounter++;
                                if (Go2ChildrenLevelCounter < 10)
                                {
                                    if (!Go2Children(retClass, d)) //if Go2Children returned reason-fail in the try
                                    {
                                        Go2ChildrenLevelCounter = 0;
                                        return false; // exit entire function and clear counter
                                    }
                                }
                                else            //if counter over 10 return in the middle by reason-exception
                                    return false;

                                Go2ChildrenLevelCounter--;
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    Log.Write(MethodBase.GetCurrentMethod().Name + ": " + ex);
                }
            }
            finally
            {
                try
                {
                    Go2Fathers(rootClass, d);
                }
                catch (Exception ex)
                {
                    Log.Write(MethodBase.GetCurrentMethod().Name + ": " + ex);
                }
            }

            return true;
        }

        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        private ArrayList GetChildrenList(ClassDecl curClass)
        {
            try
            {
                if (cached == null)
                {
                    cached = new SortedList();

                    for (int i = startDefId; i <= GeneralAST.AllSymbols.Count; i++)
                    {
                        Definition curDefnition = (Definition)GeneralAST.AllSymbols[i];
                        if (curDefnition.SourceGraph is ClassDecl || curDefnition.SourceGraph is InterfaceDecl)
                        {
                            TypeDecl curTypeDecl = (TypeDecl)curDefnition.SourceGraph;
                            if (curTypeDecl.BaseTypes.Count > 0)
                            {
                                for (int j = 0; j < curTypeDecl.BaseTypes.Count; j++)
                                {
                                    string baseTypeName = curTypeDecl.BaseTypes[j].FullName;
                                    baseTypeName = baseTypeName.Replace(curTypeDecl.ShortName + ".", "");

                                    if (cached[baseTypeName] == null)
                                        cached[baseTypeName] = new ArrayList();

                                    ((ArrayList)cached[baseTypeName]).Add(curTypeDecl);
                                }
                            }
                        }
                    }
                }

                ArrayList childrenClasses = (ArrayList)cached[curClass.FullName];
                if (childrenClasses != null)
                    return childrenClasses;
                else
                    return new ArrayList();
            }
            catch (Exception ex)
            {
                Log.Write(MethodBase.GetCurrentMethod().Name + ": " + ex);
            }
			return new ArrayList();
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
                        if (cd.BaseTypes.Count > 0 && cd.BaseTypes[0].Definition.SourceGraph is ClassDecl)
                        {
                            GARVILIO.CSharp.SymbolTable.Definition candidateDef = (GARVILIO.CSharp.SymbolTable.Definition)((ClassDecl)cd.BaseTypes[0].Definition.SourceGraph).Definition;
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
    }
}
