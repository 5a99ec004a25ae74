/*
 * Turns an ANTLR JavaScript syntax tree into the shared DOM graph. JavascriptCompileUnit puts
 * every file into one static CompileUnit. It checks the license flags, opens a scope and makes
 * sure a default namespace exists. It then adds a namespace and a class for the file and passes
 * the top-level tokens to the out-of-class walkers. The other node classes each build one DOM
 * object by calling the base GetGraph, scanning their child tokens and registering the result with
 * AddDefinition. Most type nodes wrap this in OpenScope/CloseScope so that members are defined
 * inside the type.
 */
namespace Belvelio.JavascriptParserToDom
{
	using System;
	using System.IO;
	using System.Reflection;
	using System.Windows.Forms;
	using antlr.collections;
	using FileHelper = CxGeneral.FileHelper;
	
	using Belvelio.Dom;
	using Belvelio.ParserToDom;
	using Belvelio.Plugin;

	public class JavascriptCompileUnit : JavascriptAST, ICompileUnit
	{
		/// <summary>
		/// Shared by every instance, so the namespaces and classes of all files build up in one
		/// graph. SetDefaultNamespace relies on this to reuse a default namespace made for an
		/// earlier file.
		/// </summary>
		public static CompileUnit static_cu = new CompileUnit();
		public static long num_of_methods = 0;

		public JavascriptCompileUnit(antlr.BaseAST tok) : base(tok){}

		public override IGraph GetGraph(CSharpGraph father)
		{
			// If none of the three license flags is set, a modal error box is shown and the
			// process ends with exit code -1 before any graph work.
			if (!Configuration.CxLicense["Audit"] && !Configuration.CxLicense["Wizard"] && !Configuration.CxLicense["Console"])
			{
				MessageBox.Show("You are not allowed to use this product", "No License Found (code 27)",
					MessageBoxButtons.OK, MessageBoxIcon.Error);
				Environment.Exit(-1);
			}

			// Always builds into the shared static unit, never into a fresh CompileUnit.
			CompileUnit graph = static_cu;
			return GetGraph(graph, father);
		}

		public CompileUnit GetGraph(CompileUnit graph, CSharpGraph father)
		{
			if (!Configuration.CxLicense["Audit"] && !Configuration.CxLicense["Wizard"] && !Configuration.CxLicense["Console"])
			{
				MessageBox.Show("You are not allowed to use this product", "No License Found (code 28)",
					MessageBoxButtons.OK, MessageBoxIcon.Error);
				Environment.Exit(-1);
			}

			// Any exception below is logged, and the graph as built up to that point is still
			// returned to the caller.
			try
			{
				base.GetGraph(graph as IGraph, father);

				// make sure only one compilUnit is 'Opened'
				OpenScope(graph);

				NamespaceDecl defaultNamespaceDecl = null;

				// The file name is recorded on the graph only when PluginManager.IsExist returns
				// false for it.
				if (!PluginManager.IsExist(FileName))
				{
					graph.FileName.Add(FileName);
				}

				// set the 'proper' graph name (filename)  - it can have a different namespace
				graph.Name.Add(Path.GetFileNameWithoutExtension(Path.GetFileName(FileName)));

				// creating the namespace name
				string fileNoExtention = Path.GetFileNameWithoutExtension((FileName)).Replace(".", "_").Replace("-", "_");

				JavascriptAST tok = getFirstChild();
				// When the root's first child is a class-contents wrapper, the walk steps inside
				// it so that the sibling walks below see the statements themselves.
				if (tok.getType() == JAVASCRIPTTYPE.JAVASCRIPT_CLASS_CONTENTS)
					tok = tok.getFirstChild(); // go into contents node
				JavascriptAST temptok = null;
				// temptok keeps the starting token. Each pass below moves tok forward, so tok is
				// reset from temptok before the next pass.
				temptok = tok;
				// Generating and getting the defaultNamespaceDecl

				defaultNamespaceDecl = SetDefaultNamespace(graph);

				//**************** INTERCEPTION POINT ***************

				#region File Namespace

				NamespaceDecl fileNamespace = CreateFileNamespace(defaultNamespaceDecl, FileName, fileNoExtention);

				#endregion // File Namespace

				tok = temptok;
				// The file namespace must already exist here, because CreateFileClass below takes
				// it as the container for the file class.
				GetTypesAndImports(graph, defaultNamespaceDecl, fileNamespace, tok);

				//**************** INTERCEPTION POINT ***************

				#region File Class

				string fileClass = fileNoExtention;
				ClassDecl fileClassDecl  = CreateFileClass(fileNamespace, fileClass);

				#endregion File Class

				tok = temptok;
				GetOutOfClassNonMethods(fileClassDecl, tok);

				tok = temptok;
				// sometimes the tok is filecontent. -> 
				if (tok.getType() == JAVASCRIPTTYPE.JAVASCRIPT_FILECONTENTS) {
					tok = tok.getFirstChild();
				}
				GetOutOfClassMethods(fileClassDecl, tok);

				// The loop runs only when vars exists and has entries.
				if (vars != null && vars.Count > 0)
				{
					//remained var;
					foreach (SingleVar singlevar in vars)
					{
						// An entry tied to a method is logged with the method's position;
						// otherwise an entry tied to a class is logged with the class's position.
						if (singlevar.method != null)
						{
							Log.Write("tested method variable in " + singlevar.method.LinePragma);
						}
						else if (singlevar.cls != null)
						{
							Log.Write(string.Format("tested class variable {0} in {1}", new object[]{singlevar.decl.Definition.Name, singlevar.cls.LinePragma}));
						}
					}
				}

				CloseScope();
			}
			catch (Exception ex)
			{
				Log.Write(MethodBase.GetCurrentMethod().Module + "->" + MethodBase.GetCurrentMethod().Name + @": " + ex);
			}
			return graph;
		}

		private void GetTypesAndImports(CompileUnit graph, NamespaceDecl dns, NamespaceDecl fileNamespace, JavascriptAST tok)
		{
				// Steps through the siblings until none is left. If getNextSibling throws,
				// CatchToken is given the failing token and a header naming this method, and it
				// returns the token to continue from.
				while (tok != null)
				{
					try
					{
						tok = tok.getNextSibling();
					}
					catch (Exception ex)
					{
						string strHeader = MethodBase.GetCurrentMethod().Module + "->" + MethodBase.GetCurrentMethod().Name + @" (types and imports): ";
						tok = CatchToken(tok, ex, strHeader);
					}
				}
		}

		private NamespaceDecl CreateFileNamespace(NamespaceDecl dns, string fileName, string cleanFileName)
		{
			NamespaceDecl file_ns = new NamespaceDecl();
			string namespaceName;
			bool alreadyExists;

			if (fileName.ToLower().Contains(@"\app\models\"))
			// the js files in these folders belong to the global namespace,
			// the namespace declaration in these files is not taken into account
			{
				file_ns = dns;
				return file_ns;
			}
			else
			{
				// -----> continue with the file namespace 
				string namespaceDesignation = FileHelper.GetRelativeFileNameHash(relativeProjectPath, filename);
				// For example, "my-lib.js" gives the cleaned name "my_lib" and the namespace name
				// "CxJSNamespace_my_lib_" followed by the relative-path hash.
				namespaceName = "CxJSNamespace_" + cleanFileName + "_" + namespaceDesignation;
				alreadyExists = false;

				// namespaceLocations is static and keyed by file name. When a name is seen again,
				// only a log line is written and the first mapping is kept, but a new namespace
				// object is still added below.
				if (JavascriptAST.namespaceLocations.Contains(fileName))
				{
					Log.Write("tested Javascript namespace - multiple filename: " + fileName);
				}
			else
					JavascriptAST.namespaceLocations.Add(fileName, namespaceName);

				// The new namespace is placed under the default namespace and opened as the
				// current scope, so the file class created afterwards is defined inside it.
				dns.Namespaces.Add(ref file_ns);
				OpenScope(file_ns);
			}

			if (!alreadyExists){
				file_ns.Name = namespaceName;
				file_ns._father = dns;
				LinePragma temp = new LinePragma(file_ns.LinePragma);
				temp.FileName = fileName;
				temp.Line = 1;
				temp.Column = 1000;
				file_ns.LinePragma = temp;
				AddDefinition(file_ns, file_ns.Name, file_ns);
			}
			return file_ns;
		}

		private NamespaceDecl SetDefaultNamespace(CompileUnit graph)
		{
			//get the default namespace where we will put all the Classes in the files (HTML , PHP ,.. )
			NamespaceDecl defaultNamespace = null;
			try
			{
				bool defaultNSflag = false;
				// Looks for a namespace whose Text equals DEFAULT_NAMESPACE and reuses the first
				// match. Because the unit is shared, a new default namespace is normally created
				// only for the first file.
				foreach (NamespaceDecl temp in graph.Namespaces)
				{
					if (temp.Text == JavascriptConst.DEFAULT_NAMESPACE)
					{
						defaultNSflag = true;
						defaultNamespace = temp;
						break;
					}
				}

				if (!defaultNSflag)
				{
					// A new default namespace is registered with AddDefinition before it is
					// appended to the graph's namespaces.
					defaultNamespace = new NamespaceDecl();
					defaultNamespace.Name = JavascriptConst.DEFAULT_NAMESPACE;
					defaultNamespace._father = graph;

					// This is done so we do not have a 0 in filename
					defaultNamespace.LinePragma.Line=1;
					defaultNamespace.LinePragma.Column=1;
					defaultNamespace.LinePragma.Length=0;

					AddDefinition(defaultNamespace, defaultNamespace.Name, defaultNamespace);
					graph.Namespaces.Add(ref defaultNamespace);
				}
			}
			catch (Exception ex)
			{
				// On failure the error is logged and whatever was assigned so far is returned,
				// which can be null.
				Log.Write(MethodBase.GetCurrentMethod().Module + "->" + MethodBase.GetCurrentMethod().Name + @": " + ex);
			}
			return defaultNamespace;
		}

		protected ClassDecl CreateFileClass(NamespaceDecl containerNamespace, string cleanFileName)
		{
			ClassDecl fileClassDecl = new ClassDecl();
			// The scope is opened before the class is named, so the out-of-class walkers define
			// their members inside this class.
			OpenScope(fileClassDecl);

			// The default name is "CxJSClass_", then the cleaned file name, then "_" and the
			// relative-path hash, for example "CxJSClass_my_lib_" plus the hash.
			string fileClass = "CxJSClass_" + cleanFileName + "_" + FileHelper.GetRelativeFileNameHash(relativeProjectPath, filename);

			// This check is case-sensitive, unlike the models check. For a view file, the name
			// comes from the first viewFolders key that FileName starts with: its last path part,
			// with dots turned into underscores, passed through SetControllerName.
			if (FileName.Contains(@"\app\views\"))
			{
				foreach (string s in JavascriptAST.viewFolders.Keys)
				{
					if (FileName.StartsWith(s))
					{
						string tempCleanFileName = Path.GetFileNameWithoutExtension(s).Replace(".", "_");
						tempCleanFileName = SetControllerName(tempCleanFileName);
						fileClass = tempCleanFileName;
						break;
					}
				}
			}
			fileClassDecl.Name = fileClass;
			fileClassDecl._father = containerNamespace;
			fileClassDecl.LinePragma = new LinePragma(containerNamespace.LinePragma);
			// The members collection points back to the class, so members added later resolve
			// their parent.
			fileClassDecl.Members._father = fileClassDecl;

			AddDefinition(fileClassDecl, fileClassDecl.Name, fileClassDecl);
			containerNamespace.Types.Add(fileClassDecl);

			return fileClassDecl;
		}
	}

	//Java for using
	public class JavascriptNamespaceNode : JavascriptAST, INamespaceNode
	{
		public JavascriptNamespaceNode(antlr.BaseAST tok) : base(tok){}

		public override IGraph GetGraph(CSharpGraph father)
		{
			NamespaceDecl graph = new NamespaceDecl();
			return GetGraph(graph, father);
		}

		public NamespaceDecl GetGraph(NamespaceDecl graph, CSharpGraph father)
		{
			base.GetGraph(graph as IGraph, father);

			// Every identifier child overwrites Name, so the last QUALIDENT or IDENT child decides
			// the namespace name.
			for(JavascriptAST tok = getFirstChild(); tok != null; tok = tok.getNextSibling())
			{
				if(tok.Type == JAVASCRIPTTYPE.JAVASCRIPTQUALIDENT)
				{
					graph.Name = JavascriptQualIdent.GetFullName(tok as JavascriptQualIdent);
				}
				else if (tok.Type == JAVASCRIPTTYPE.JAVASCRIPTIDENT)
				{
					graph.Name = JavascriptIdent.GetName(tok as JavascriptIdent);
				}
			}

			return graph;
		}
	}

	public class JavascriptUsingNode : JavascriptAST, IUsingNode
	{
		public JavascriptUsingNode(antlr.BaseAST tok) : base(tok){}

		public override IGraph GetGraph(CSharpGraph father)
		{
			Import graph = new Import();
			return GetGraph(graph, father);
		}

		public Import GetGraph(Import graph, CSharpGraph father)
		{
			base.GetGraph(graph as IGraph, father);
			JavascriptAST tok = getFirstChild();

			if (tok != null)
			{
				if(tok.Type == JAVASCRIPTTYPE.JAVASCRIPTQUALIDENT)
				{
					string name = JavascriptQualIdent.GetFullName(tok as JavascriptQualIdent);
					// Drops the last dotted segment: "a.b.C" becomes "a.b". A name with no dot
					// ("a", index -1) or a leading dot (index 0) is kept whole.
					int index = name.LastIndexOf('.');

					if (index > 0)
						name = name.Substring(0, index);
					graph.Namespace = name;
				}
				else if (tok.Type == JAVASCRIPTTYPE.JAVASCRIPTIDENT)
				{
					graph.Namespace = JavascriptIdent.GetName(tok as JavascriptIdent);
				}
				// FullName is copied from Namespace. If the first child is neither kind of
				// identifier, Namespace keeps whatever value it already had.
				graph.FullName = graph.Namespace;
			}

			return graph;
		}
	}

	public abstract class JavascriptTypeMemberNode : JavascriptAST, ITypeMemberNode
	{
		public JavascriptTypeMemberNode(antlr.BaseAST tok) : base(tok){}

		public MemberDecl GetGraph(MemberDecl graph, CSharpGraph father)
		{
			base.GetGraph(graph as IGraph, father);

			JavascriptAST tok = getFirstChild();
			while(tok != null)
			{
				// Only modifier-attribute children are handled. Each custom attribute inside one
				// is turned into a CustomAttribute whose target is set to Empty.
				if (tok is JavascriptModifierAttributes)
				{
					// If there are several modifier nodes, the last one's flags replace
					// Attributes, while custom attributes from all of them are collected.
					graph.Attributes = ParseModifiers ((JavascriptModifierAttributes) tok);
					
					JavascriptAST temptok;
					temptok = tok.getFirstChild();
					while(temptok != null)
					{
						if (temptok is JavascriptCustomAttribute)
						{
							CustomAttribute attr = (CustomAttribute) ((JavascriptCustomAttribute) temptok).GetGraph(graph);
							attr.AttributeTarget = AttributeTarget.Empty;
							graph.CustomAttributes.Add(attr);
						}
						temptok = temptok.getNextSibling();
					}
				}
				tok = tok.getNextSibling();
			}
			return graph;
		}

		protected Modifiers ParseModifiers(JavascriptModifierAttributes tok)
		{
			// A node with no children gives Empty. Otherwise the flags are ORed together, so
			// repeated keywords change nothing and unknown words are ignored; "final" maps to
			// Sealed and "native" to Extern.
			if (tok.getNumberOfChildren() == 0)
				return Modifiers.Empty;

			JavascriptAST tempTok = tok.getFirstChild();
			Modifiers modifier = Modifiers.Empty;
			while(tempTok != null)
			{
				switch(tempTok.getText())
				{
					case "new":
						modifier |= Modifiers.New;
						break;
					case "public":
						modifier |= Modifiers.Public;
						break;
					case "protected":
						modifier |= Modifiers.Protected;
						break;
					case "internal":
						modifier |= Modifiers.Internal;
						break;
					case "private":
						modifier |= Modifiers.Private;
						break;
					case "static":
						modifier |= Modifiers.Static;
						break;
					case "virtual":
						modifier |= Modifiers.Virtual;
						break;
					case "final":
						modifier |= Modifiers.Sealed;
						break;
					case "override":
						modifier |= Modifiers.Override;
						break;
					case "abstract":
						modifier |= Modifiers.Abstract;
						break;
					case "native":
						modifier |= Modifiers.Extern;
						break;
					default: break;
				}
				tempTok = tempTok.getNextSibling();
			}

			return modifier;
		}
	}

	public abstract class JavascriptTypeNode : JavascriptTypeMemberNode, ITypeNode
	{
		public JavascriptTypeNode(antlr.BaseAST tok) : base(tok){}

		public TypeDecl GetGraph(TypeDecl graph, CSharpGraph father)
		{
			// curType is set before the member parsing in the base call, so the members can see
			// the type that holds them.
			curType = graph;
			base.GetGraph(graph, father);

			JavascriptAST tok = getFirstChild();
			while(tok != null)
			{
				switch(tok.Type)
				{
					case JAVASCRIPTTYPE.JAVASCRIPTIDENT:
						graph.Name = tok.getText();
						break;
					case JAVASCRIPTTYPE.JAVASCRIPT_EXTENDS:
						((JavascriptBaseTypes) tok).GetGraph(graph.BaseTypes, graph);
						break;
					case JAVASCRIPTTYPE.JAVASCRIPT_IMPLEMENTS:
						((JavascriptBaseTypes) tok).GetGraph(graph.BaseTypes, graph);
						break;
					case JAVASCRIPTTYPE.JAVASCRIPT_CLASS_CONTENTS:
						((JavascriptMembers) tok).GetGraph(graph.Members, graph);
						break;
				}
				tok = tok.getNextSibling();
			}
			return graph;
		}
	}

	public class JavascriptInterfaceNode : JavascriptTypeNode, IInterfaceNode
	{
		public JavascriptInterfaceNode(antlr.BaseAST tok) : base(tok){}

		public override IGraph GetGraph(CSharpGraph father)
		{
			InterfaceDecl graph = new InterfaceDecl();
			return GetGraph(graph, father);
		}

		public InterfaceDecl GetGraph(InterfaceDecl graph, CSharpGraph father)
		{
			// The scope is opened before the children are parsed so that members land inside the
			// interface. AddDefinition runs afterwards because Name is only known after the
			// children have been scanned.
			OpenScope(graph);
			base.GetGraph(graph, father);
			graph.TypeAttributes = TypeModifiers.Interface;
			AddDefinition(graph, graph.Name, graph);
			CloseScope();
			return graph;
		}
	}

	public class JavascriptClassNode : JavascriptTypeNode, IClassNode
	{
		public JavascriptClassNode(antlr.BaseAST tok) : base(tok){}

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

	public class JavascriptEnumNode : JavascriptTypeNode, IEnumNode
	{
		public JavascriptEnumNode(antlr.BaseAST tok) : base(tok){}

		public override IGraph GetGraph(CSharpGraph father)
		{
			// An enum is built as a ClassDecl and is set apart only by its Enum type attribute.
			ClassDecl graph = new ClassDecl();
			return GetGraph(graph, father);
		}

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

	public class JavascriptStructNode : JavascriptTypeNode, IStructNode
	{
		public JavascriptStructNode(antlr.BaseAST tok) : base(tok){}

		public override IGraph GetGraph(CSharpGraph father)
		{
			StructDecl graph = new StructDecl();
			return GetGraph(graph, father);
		}

		public StructDecl GetGraph(StructDecl graph, CSharpGraph father)
		{
			OpenScope(graph);
			base.GetGraph(graph, father);
			graph.TypeAttributes = TypeModifiers.Struct;
			AddDefinition(graph, graph.Name, graph);
			CloseScope();
			return graph;
		}
	}

	public class JavascriptDelegateNode : JavascriptTypeNode, IDelegateNode
	{
		public JavascriptDelegateNode(antlr.BaseAST tok) : base(tok){}

		public override IGraph GetGraph(CSharpGraph father)
		{
			DelegateDecl graph = new DelegateDecl();
			return GetGraph(graph, father);
		}

		public DelegateDecl GetGraph(DelegateDecl graph, CSharpGraph father)
		{
			// Unlike the other type nodes, no scope is opened here. The return type comes from the
			// TYPEREF child and the parameters from the DECLARGS child.
			base.GetGraph(graph, father);
			for(JavascriptAST tok = getFirstChild(); tok != null; tok = tok.getNextSibling())
			{
				if(tok.Type == JAVASCRIPTTYPE.JAVASCRIPTTYPEREF)
				{
					graph.ReturnType = (TypeRef) ((JavascriptTypeRef) tok).GetGraph(graph);
				}
				else if(tok.Type == JAVASCRIPTTYPE.JAVASCRIPTDECLARGS)
				{
					((JavascriptDeclArgs)tok).GetGraph(graph.Parameters, graph);
				}
			}

			graph.TypeAttributes = TypeModifiers.Delegate;
			AddDefinition(graph, graph.Name, graph);
			return graph;
		}
	}
}
