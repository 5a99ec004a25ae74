using System;
using System.Collections;
using System.Reflection;
using Belvelio.Dom;

namespace Belvelio.VBParserToDom
{
	/// <summary>
	/// The file-level part of the walker that VBCompileUnit calls to put a module's code into its file class.
	/// </summary>
	public partial class VBAST
	{
		/// <summary>A variable left undeclared by a file, with the method or class it was met in.</summary>
		public struct SingleVar
		{
			public TypeRef type;
			public Declarator decl;
			public TypeDecl cls;
			public MemberDecl method;
		}

		public static ArrayList vars = new ArrayList();
		/// <summary>File name to the namespace made for it; a repeated file name keeps its first entry.</summary>
		public static SortedList namespaceLocations = new SortedList(10);
		/// <summary>Files given a namespace so far; negative while types go to the default namespace.</summary>
		public static int nsNum;
		/// <summary>Root the file names are made relative to when hashed into namespace names.</summary>
		public string relativeProjectPath = "";
		/// <summary>The dialect named in the file namespaces ("Vb6" for VB6 projects).</summary>
		public string LanguageName = "VB";

		/// <summary>Logs a failure at tok and hands back the node to continue from (its next sibling).</summary>
		protected VBAST CatchToken(VBAST tok, Exception ex, string header)
		{
			Log.Write(header + ex);
			try
			{
				return tok == null ? null : tok.getNextSibling();
			}
			catch (Exception)
			{
				return null;
			}
		}

		/// <summary>
		/// The class that holds a module's members, named after the file (a VB6 module, form or class file is
		/// one class). Its scope is left open for the members; the compile unit closes it.
		/// </summary>
		protected ClassDecl CreateFileClass(NamespaceDecl containerNamespace, string cleanFileName)
		{
			ClassDecl fileClassDecl = new ClassDecl();
			OpenScope(fileClassDecl);
			fileClassDecl.Name = cleanFileName;
			fileClassDecl._father = containerNamespace;
			fileClassDecl.LinePragma = new LinePragma(containerNamespace.LinePragma);
			fileClassDecl.Members._father = fileClassDecl;
			AddDefinition(fileClassDecl, fileClassDecl.Name, fileClassDecl);
			containerNamespace.Types.Add(fileClassDecl);
			return fileClassDecl;
		}

		/// <summary>The module's variables and constants become fields and constants of the file class.</summary>
		protected void GetOutOfClassNonMethods(ClassDecl fileClass, VBAST tok)
		{
			for (; tok != null; tok = tok.getNextSibling())
			{
				try
				{
					if (tok is VBFieldNode)
						fileClass.Members.Add((FieldDecl)tok.GetGraph(fileClass.Members));
					else if (tok is VBConstantNode || tok is VBConstantDeclStmt)
						fileClass.Members.Add((ConstantDecl)new VBConstantNode(tok._tok).GetGraph(fileClass.Members));
				}
				catch (Exception ex)
				{
					Log.Write(MethodBase.GetCurrentMethod().Name + ": " + ex);
				}
			}
		}

		/// <summary>The module's Subs, Functions and Property procedures become members of the file class.</summary>
		protected void GetOutOfClassMethods(ClassDecl fileClass, VBAST tok)
		{
			for (; tok != null; tok = tok.getNextSibling())
			{
				try
				{
					if (tok is VBMethodNode || tok is VBPropertyNode || tok is VBConstructorNode)
						fileClass.Members.Add((MemberDecl)tok.GetGraph(fileClass.Members));
				}
				catch (Exception ex)
				{
					Log.Write(MethodBase.GetCurrentMethod().Name + ": " + ex);
				}
			}
		}
	}
}
