/*
 * Builds the top of a C# code-model tree, where a solution holds projects, a project holds compile
 * units, and a namespace node holds nested namespaces, imports and types. The + operator and Merge
 * fold a second solution's first compile unit into the first project of the receiving solution.
 * getNumberOfMethods walks the tree from solution to projects, compile units and namespaces, then
 * into types and their nested classes and structs, counting methods and constructors. Exceptions
 * are swallowed at each level, so a failing branch adds nothing and the walk goes on with the
 * rest.
 */
using System;

namespace Belvelio.Dom
{
	/// <summary>
	/// Project node; the constructor leaves CompileUnits empty and FileName empty, so both are
	/// non-null until FileName is assigned null.
	/// </summary>
	public class Project : CSharpGraph
	{
		private string _name;
		/// <summary>
		/// Created once in the constructor and never replaced, since there is no setter; callers
		/// such as Merge fill it in place.
		/// </summary>
		private CompileUnitCollection p_compileUnits;
		private string p_fileName;

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public Project()
		{
			p_compileUnits = new CompileUnitCollection();
			p_fileName = "";
		}

		public override GraphTypes GraphType
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return GraphTypes.CompileUnit;
			}
		}

		public string Name
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return _name;
			}

			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				_name = value;
			}
		}

		[CodeCollectionAttribute]
		public CompileUnitCollection CompileUnits
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return p_compileUnits;
			}
		}

		public override string Text
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				// If Name was never set, _name is null and the concatenation treats it as empty,
				// giving " - Project".
				return _name + " - Project";
			}
		}

		[CodeCollectionAttribute]
		public string FileName
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return p_fileName;
			}

			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				p_fileName = value;
			}
		}

		public override string FullName
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				// A project's FullName is its file name, which is the empty string until set.
				return FileName;
			}
		}
	}

	/// <summary>
	/// Root node of the tree; its Projects collection is where Merge and the method counter start.
	/// </summary>
	public class Solution : CSharpGraph
	{
		private string _name;
		private ProjectsCollection p_projects;
		private string p_fileName;
		private string[] p_fileNames;

		/// <summary>
		/// Returns the non-null side when exactly one is null, and null when both are. Otherwise it
		/// changes s1 and returns it, rather than building a new object. An empty first project is
		/// added when s1 has none, so Merge can copy s2's units into it. Example: s1 has no
		/// projects and s2 has one project with a unit; s1 gets a new Project, then Merge copies
		/// s2's units into it.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static Solution operator +(Solution s1, Solution s2)
		{
			if (s1 != null && s2 == null)
			{
				return s1;
			}
			if (s1 == null && s2 != null)
			{
				return s2;
			}
			if (s1 == null && s2 == null)
			{
				return null;
			}
			if (s1.Projects.Count == 0)
			{
				s1.Projects.Add(new Project());
			}
			return s1.Merge(s2);
		}
		/// <summary>
		/// Looks only at Projects[0] and its CompileUnits[0] on both sides. If this side's first
		/// project already has a unit, s's first unit's namespaces, file names, names and imports
		/// are appended to it. If that project has no units, all of s's first project's units are
		/// added. If this side has no projects, nothing changes. Returns this.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public Solution Merge(Solution s)
		{
			if (((Projects != null && Projects.Count > 0) && Projects[0].CompileUnits != null) && Projects[0].CompileUnits.Count > 0)
			{
				if (s != null && s.Projects != null && s.Projects.Count > 0 && s.Projects[0].CompileUnits != null && s.Projects[0].CompileUnits.Count > 0)
				{
					Projects[0].CompileUnits[0].Namespaces.AddRange(s.Projects[0].CompileUnits[0].Namespaces);
					foreach (NamespaceDecl nScopes in s.Projects[0].CompileUnits[0].Namespaces)
					{
						// Moved namespaces are reparented so their _father points at the compile
						// unit whose collection now holds them.
						nScopes._father = Projects[0].CompileUnits[0];
					}
					// On a compile unit, FileName and Name are collections, so the merged unit
					// keeps the entries of both sources.
					Projects[0].CompileUnits[0].FileName.AddRange(s.Projects[0].CompileUnits[0].FileName);
					Projects[0].CompileUnits[0].Name.AddRange(s.Projects[0].CompileUnits[0].Name);
					Projects[0].CompileUnits[0].Imports.AddRange(s.Projects[0].CompileUnits[0].Imports);
				}
			}
			else if (((Projects != null && Projects.Count > 0) && Projects[0].CompileUnits != null) && Projects[0].CompileUnits.Count == 0)
			{
				if (s != null && s.Projects != null && s.Projects.Count > 0 && s.Projects[0].CompileUnits != null && s.Projects[0].CompileUnits.Count > 0)
				{
					Projects[0].CompileUnits.AddRange(s.Projects[0].CompileUnits);
					// Only the unit at index 0 gets _father set to this project; any further units
					// added from s keep their previous parent.
					Projects[0].CompileUnits[0]._father = Projects[0];
				}
			}
			return this;
		}

		public override GraphTypes GraphType
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return GraphTypes.CompileUnit;
			}
		}

		public string Name
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return _name;
			}

			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				_name = value;
			}
		}

		[CodeCollectionAttribute]
		public ProjectsCollection Projects
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return p_projects;
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public Solution()
		{
			p_projects = new ProjectsCollection();
			p_fileName = "";
			// Every Solution gets these same two ids, so the ids do not tell one solution apart
			// from another.
			p_projects.NodeId = 1;
			NodeId = 2;
		}

		public override string Text
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return _name + " - Solution";
			}
		}

		[CodeCollectionAttribute]
		public string FileName
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return p_fileName;
			}

			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				p_fileName = value;
			}
		}

		public override string FullName
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return FileName;
			}
		}

		/// <summary>
		/// Returns BuildMethodsGraphs' count, or 0 if it throws; BuildMethodsGraphs catches its own
		/// errors, so a partial count normally comes back.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public int getNumberOfMethods()
		{
			try
			{				
                return BuildMethodsGraphs();               
			}
			catch
			{
			}
			return 0;
		}

		/// <summary>
		/// Adds up ParseNameSpace over every namespace of each non-null compile unit in each
		/// non-null project. countMethods is declared outside the try, so an error while
		/// enumerating ends the walk but still returns the count gathered so far. An error inside
		/// one namespace loses only that namespace's count.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private int BuildMethodsGraphs()
		{
            int countMethods = 0;
            
            try
            {
                if (this != null)
                {
                    {
                        // Enumerators are driven by hand with finally blocks that dispose them, as
                        // foreach would.
                        var projectEnumerator = this.Projects.GetEnumerator();
                        try
                        {
                            while (projectEnumerator.MoveNext())
                            {
                                Project p = projectEnumerator.Current;

                                if (p != null)
                                {
                                    var unitEnumerator = p.CompileUnits.GetEnumerator();
                                    try
                                    {
                                        while (unitEnumerator.MoveNext())
                                        {
                                            CompileUnit c = unitEnumerator.Current;
                                            if (c != null)
                                            {
                                                foreach (NamespaceDecl nd in c.Namespaces)
                                                {
                                                    try
                                                    {
                                                        countMethods += ParseNameSpace(nd);
                                                    }
                                                    catch
                                                    {
                                                    }
                                                }
                                            }
                                        }
                                    }
                                    finally
                                    {
                                        System.IDisposable disposable = unitEnumerator as System.IDisposable;
                                        if (disposable != null) disposable.Dispose();
                                    }
                                }
                            }
                        }
                        finally
                        {
                            System.IDisposable disposable = projectEnumerator as System.IDisposable;
                            if (disposable != null) disposable.Dispose();
                        }
                    }
                }
            }
            catch
            {
            }
          
            return countMethods;           
		}
        
		/// <summary>
		/// Counts nested namespaces first, then the types of this namespace. Example: namespace A
		/// holds namespace B, with 2 methods, and class C, with 3 methods and 1 constructor; the
		/// result is 2 + 4 = 6. Errors are caught separately for nested namespaces and for each
		/// type, so one bad type does not drop the count of the others.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private int ParseNameSpace(NamespaceDecl ncDecl)
		{
			int iCounts = 0;
			try
			{
				try
				{
					// If this loop throws, the counts already added from earlier nested namespaces
					// are kept, the rest are skipped, and the types below are still counted.
					foreach (NamespaceDecl ns in ncDecl.Namespaces)
					{
						iCounts += this.ParseNameSpace(ns);
					}
				}
				catch
				{
				}

				// A null Types collection makes this loop throw; the outer catch then returns just
				// the nested-namespace count.
				foreach (TypeDecl typeDecl in ncDecl.Types)
				{
					if (typeDecl != null)
					{
						// Interfaces add zero, and their members are never visited.
						if (typeDecl is InterfaceDecl)
						{
						}
						else
						{
							try
							{
								iCounts += this.ParseMember(typeDecl);
							}
							catch
							{
							}
						}
					}
				}
			}
			catch
			{
			}

			return iCounts;
		}
	
		/// <summary>
		/// Adds 1 for each MethodDecl or ConstructorDecl member and recurses into nested ClassDecl
		/// and StructDecl members. Any other member kind adds nothing. Example: a class with 2
		/// methods, 1 constructor, 1 property and a nested struct with 1 method gives 4. Each
		/// member has its own try, so one failing member is skipped without losing the running
		/// total.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private int ParseMember(TypeDecl td)
		{
			int iCounts = 0;
			foreach (MemberDecl md in td.Members)
			{
				try
				{
					if (md is MethodDecl || md is ConstructorDecl)
					{
						iCounts++;
					}
					else if (md is ClassDecl)
					{
						iCounts += this.ParseMember((TypeDecl)md);
					}
					else if (md is StructDecl)
					{
						iCounts += this.ParseMember((TypeDecl)md);						
					}
				}
				catch
				{
				}
			}
			return iCounts;
		}
	}

	/// <summary>
	/// Node for an import, carrying a namespace string and an alias string that are both null until
	/// set.
	/// </summary>
	public class Import : CSharpGraph
	{
		private string p_namespace;
		private string p_alias;

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public Import()
		{
		}

		public override GraphTypes GraphType
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return GraphTypes.Import;
			}
		}

		[CodeElementAttribute]
		public string Namespace
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return p_namespace;
			}

			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				p_namespace = value;
			}
		}

		/// <summary>
		/// The getter defers to the base implementation, while the setter writes the inherited
		/// _fullName field directly.
		/// </summary>
		public override string FullName
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return base.FullName;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				_fullName = value;
			}
		}

		[CodeElementAttribute]
		public string Alias
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return p_alias;
			}

			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				p_alias = value;
			}
		}

		public override string Text
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				// Text is the constant "Import" whatever the namespace or alias.
				return "Import";
			}
		}
	}

	/// <summary>
	/// Namespace node; the constructor creates empty collections and a fresh Definition, while
	/// Scope stays null until assigned.
	/// </summary>
	public class NamespaceDecl : CSharpGraph, IScope, IDeclaration
	{
		private NamespaceDeclCollection p_namespaces;
		private ImportCollection p_imports;
		private TypeDeclCollection p_types;
		/// <summary>
		/// Name and Text read through this definition, so the node and its symbol-table entry
		/// always share one name.
		/// </summary>
		private GARVILIO.CSharp.SymbolTable.IDefinition p_definition;
		private GARVILIO.CSharp.SymbolTable.Scope p_scope;

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public NamespaceDecl()
		{
			p_namespaces = new NamespaceDeclCollection();
			p_imports = new ImportCollection();
			p_types = new TypeDeclCollection();
			p_definition = new GARVILIO.CSharp.SymbolTable.Definition();
		}

		[CodeCollectionAttribute]
		public NamespaceDeclCollection Namespaces
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return p_namespaces;
			}
		}

		public override GraphTypes GraphType
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return GraphTypes.NamespaceDecl;
			}
		}

		[CodeCollectionAttribute]
		public ImportCollection Imports
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return p_imports;
			}
		}

		[CodeElementAttribute]
		public string Name
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return p_definition.Name;
			}

			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				p_definition.Name = value;
			}
		}

		[CodeCollectionAttribute]
		public TypeDeclCollection Types
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return p_types;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				// Replaces the whole collection, so a caller holding the old one no longer sees
				// this node's types.
				p_types = value;
			}
		}

		public GARVILIO.CSharp.SymbolTable.IDefinition Definition
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return p_definition;
			}
		}

		public GARVILIO.CSharp.SymbolTable.Scope Scope
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return p_scope;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				p_scope = value;
			}
		}

		public override string Text
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				// Text is the bare namespace name, which is null until Name is set.
				return p_definition.Name;
			}
		}
	}
}
