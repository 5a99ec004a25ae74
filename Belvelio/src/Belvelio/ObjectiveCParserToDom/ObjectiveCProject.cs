using System;
using System.Windows.Forms;
using Belvelio.Dom;
using Belvelio.ParserToDom;

namespace Belvelio.ObjectiveCParserToDom
{
	/// <summary>
	/// The project of a Objective-C solution. Its files are parsed by the generated ObjectiveCLexer/ObjectiveCParser, which are not
	/// in the repository (no grammar either), so each file is logged as not parsed and the project stays empty.
	/// </summary>
	public class ObjectiveCProject : ObjectiveCAST, IProject
	{
		private readonly string[] p_fileNames;

		public ObjectiveCProject(string[] filenames)
		{
			p_fileNames = filenames;
			if (filenames.Length > 0)
				FileName = filenames[0];
		}

		public Project GetGraph(Project graph, CSharpGraph father)
		{
			if (!Configuration.CxLicense["Audit"] && !Configuration.CxLicense["Wizard"] && !Configuration.CxLicense["Console"])
			{
				MessageBox.Show("You are not allowed to use this product", "No License Found (code 26)", MessageBoxButtons.OK, MessageBoxIcon.Stop);
				System.Environment.Exit(-1);
			}
			base.GetGraph(graph, father);
			graph.FileName = FileName;
			foreach (string filename in p_fileNames)
				Log.Write("No Objective-C parser in this build: '" + filename + "' was not parsed.");
			return graph;
		}
	}
}
