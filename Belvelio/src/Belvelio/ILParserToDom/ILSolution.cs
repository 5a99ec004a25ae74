using System;
using System.IO;
using System.Windows.Forms;
using System.Diagnostics;
using System.Threading;
using System.Reflection;


using CxGeneral;
using Belvelio.Dom;
using Belvelio.ParserToDom;
using Belvelio.CSParserToDom;

namespace Belvelio.ILParserToDom
{
	public class ILSolution : CSAST , ISolution
	{
		string[] p_filenames;
		/// <summary>
		/// Received ONE filename to parse as a SOLUTION
		/// </summary>
		/// <param name="filename">The file to parse</param>
		public ILSolution(string filename)
		{
			p_filenames=new string[1];
			p_filenames[0]=filename;
		}

		/// <summary>
        /// Received an array of filenames to parse as a SOLUTION
		/// </summary>
        /// <param name="filenames">An array of Filenames to parse</param>
		public ILSolution(string[] filenames)
		{
			p_filenames = filenames;
			if (filenames.Length>0)
			{
				CSAST.filename=filenames[0];
				FileName = filenames[0];
			}
		}
		public override IGraph GetGraph(CSharpGraph father)
		{
			// A license for any one of Audit, Wizard or Console is enough; with none the process
			// exits with code -1 after the message.
			if (!Configuration.CxLicense["Audit"] && !Configuration.CxLicense["Wizard"] && !Configuration.CxLicense["Console"])
			{
				MessageBox.Show("You are not allowed to use this product","No License Found (code 29)",MessageBoxButtons.OK,MessageBoxIcon.Error);
				Environment.Exit(-1);
			}
			return this.GetGraph(null,father);
		}
		public Solution GetGraph(Solution graph,CSharpGraph father)
		{
			//check if reflector is installed at the configured path
			if(Configuration.REFLECTOR_PATH!="" && File.Exists(Configuration.REFLECTOR_PATH))
			{
				string dirname = Path.Combine(Application.StartupPath, Configuration.SourceDir);
				//if the dirname of the file to dissasemble has source in it 
				//delete the directrory, (than the dissamble and reflector will work on it)
				try
				{
					if (Directory.Exists(dirname))
					{
						// Only a path containing "source" (any case) is deleted recursively, so a
						// misconfigured SourceDir pointing elsewhere is left untouched.
						if (dirname.ToLower().Contains("source"))  
						{
							Directory.Delete(dirname,true);
						}
					}
				}
				catch(Exception e)
				{
					Log.Write(MethodBase.GetCurrentMethod().Name + ": " + e);
				}
				int nFile=1;
				DateTime dt=DateTime.Now;
				Configuration.System_Phase.StartNewStage(p_filenames.Length);

			
				// A failing file is logged and skipped, so the remaining files are still
				// disassembled into the same directory.
				foreach (string filename in p_filenames)
				{
					//dissassamble each file to dirname
					try
					{
						Configuration.System_Phase.NextStep(Path.GetFileName(filename));
						nFile++;

						//disassamble an IL file into dirname
						Process p=Process.Start(Configuration.REFLECTOR_PATH,"/s \""+ filename + "\" \"" + dirname);

						int j=0;
						//if it takes more than 2 minutes = 120000ms,
						//kill the process, and log an error
						while(!p.HasExited && j<1200)
						{
							Thread.Sleep(100);
							j++;
						}

						// j only reaches 1200 when the loop gave up, so the process may still be
						// running; ExitCode must not be read here because it throws on a live
						// process.
						if (j >=1200)
						{
							//there is a timeout of 2 minutes(see above) for the disassembily process
							//kills the disassebmler after ticks and logs a timeout error
							try{p.Kill();}catch{}
							Log.Write(new Exception("The file " +filename+ " cannot be disassembled!\n\rMaximum time has been exceeded"));
						}
						else if (p.ExitCode!=0)
						{
							//disassembligit has a bad exit code, log an error
							Log.Write(new Exception("The file " +filename+ " cannot be disassembled!\n\rError code " + p.ExitCode));
						}
					}
					catch(Exception e)
					{
						Log.Write(MethodBase.GetCurrentMethod().Name + ": " + e);
					}
				}
			}
			else
			{
				Log.Write(new Exception("Reflector path is not found"));
				Directory.CreateDirectory(Path.Combine(Application.StartupPath, Configuration.SourceDir));
				// The path is concatenated, not combined, so SourceDir must end with a separator
				// for output.cs to land inside the directory.
				ParsingHelpers.WriteToFile(Path.Combine(Application.StartupPath, Configuration.SourceDir) + "output.cs","//Cannot dissasemble the IL file." +
					"\n\r//Reflector is not found." +
					"\n\r//Please check the Reflector path in the Config file." ,false,"IlSolution:GetGraph");
				return new Solution();
			}
			//if the dissambler succeeded in making a directory call parse it by CS
			if (Directory.Exists(Path.Combine(Application.StartupPath, Configuration.SourceDir)))
			{
				CSSolution csSmart = new CSSolution(Path.Combine(Application.StartupPath, Configuration.SourceDir));
				return (Solution)csSmart.GetGraph(null);
			}
			else
			{
				Log.Write(new Exception("There is a problem with Reflector or its add-in. Please check that the Comand Line Disassembler add-in is installed"));
				Directory.CreateDirectory(Path.Combine(Application.StartupPath, Configuration.SourceDir));
				ParsingHelpers.WriteToFile(Path.Combine(Application.StartupPath, Configuration.SourceDir) + "output.cs","//Cannot dissasemble the IL file." +
					"\n\r//There is a problem with Reflector or its add-in. " +
					"\n\r//Please check that the Comand Line Disassembler add-in is installed" ,false,"IlSolution:GetGraph");
				return new Solution();
			}
		}


   }
}
