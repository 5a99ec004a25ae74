/*
 * Supplies the VB6-specific hooks that the Parse2CSProject base class calls while it loads and
 * parses a project. It uses a Vb6Preprocessor, loads plugins for the VB6 solution type and accepts
 * VB6 extensions. The parse hooks do no real work: no error is ever reported, and a fresh parser
 * is returned whatever the input. Each file-conversion hook hands back the name it received, so
 * files reach preprocessing unchanged.
 */
using System.Collections;
using System.Runtime.CompilerServices;

using ASP;

using CxGeneral;
using CxGeneral.Exceptions;
using CxGeneral.Memory;
using CxGeneral.Parallels;
using CxGeneral.PreProcessors.ASP;

using GARVILIO;
using GARVILIO.CSharp.Parse;

using System.Collections.Generic;
using System.Windows.Forms;

using Belvelio.Plugin;
using Belvelio.ParserToDom;

namespace Belvelio.Vb6ParserToDom
{
    public class Vb6Project : Parse2CSProject
    {
        private static long _eventCounter;
        private ArrayList _eventFunctions;

        /// <summary>
        /// Both constructors pass the file name or names straight to the base project and set up no
        /// VB6 state of their own.
        /// </summary>
        public Vb6Project( string filename )
            : base( filename )
        {
        }
        
        public Vb6Project( string[] filenames )
            : base( filenames )
        {
        }

        [MethodImpl( MethodImplOptions.NoInlining )]
        protected override bool getErrorOccured( antlr.LLkParser parser )
        {
            // Returns false for any parser, so this hook never marks a VB6 parse as failed.
            return false;
        }

        [MethodImpl( MethodImplOptions.NoInlining )]
        protected override antlr.LLkParser getParsedParser( string originalFilename, antlr.LLkParser parser, string preProcessedFile )
        {
            // The original file name, the given parser and the preprocessed text are all ignored;
            // each call returns a new parser constructed with 0.
            return new antlr.LLkParser( 0 );
        }

        [MethodImpl( MethodImplOptions.NoInlining )]
        protected override PreProcessor getPreProcessor()
        {
            return new Vb6Preprocessor();
        }

        [MethodImpl( MethodImplOptions.NoInlining )]
        protected override List<string> getPlugins()
        {
            // Plugins are searched for in the folder the application started from, filtered to the
            // VB6 solution type.
            return PluginManager.GetPlugins( Application.StartupPath, SolutionType.VB6 );
        }

        [MethodImpl( MethodImplOptions.NoInlining )]
        protected override ExtensionType getValidExtensions()
        {
            return ExtensionType.VB6;
        }

        #region ConvertFile
        [MethodImpl( MethodImplOptions.NoInlining )]
        protected override string convertASPX( string filename )
        {
            // Like the other convert hooks in this region, this returns its input unchanged, so no
            // file is rewritten or renamed before parsing.
            return filename;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override string convertXML(string filename)
        {
            return filename;
        }

        [MethodImpl( MethodImplOptions.NoInlining )]
        protected override string convertXAML( string filename )
        {
            return filename;
        }

        [MethodImpl( MethodImplOptions.NoInlining )]
        protected override string convertASP( string filename )
        {
            string newFilename;

            newFilename = filename;

            return newFilename;
        }
        #endregion

        #region memento
        [MethodImpl( MethodImplOptions.NoInlining )]
        private string GetVBScriptFromHTML( string fileName )
        {
            return filename;

        }
        #endregion

        [MethodImpl( MethodImplOptions.NoInlining )]
        private string GetVBScriptFromTag( Tag tag, string vbScript )
        {
            return null;
        }
    }
}
