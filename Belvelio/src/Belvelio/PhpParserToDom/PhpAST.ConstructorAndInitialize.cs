/*
 * Sets up a PHP syntax-tree node: the constructor copies two settings from Configuration, installs
 * a LinePragmaPhpASTFactory, starts every name, visited-class and namespace table empty, and sets
 * an empty file name with a new LinePragma. The initialize overloads fill the node's type and text
 * from a type/text pair, another AST node or a token. The last two log and swallow any exception.
 */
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

            isDirty = true;
            p_filename = "";
            p_linePragma = new LinePragma();
            
            namespaceList = new SortedList();
            nsIds = new Hashtable();
        }
        #endregion

        #region IAST Members

        /// <summary>
        /// UserData stores nothing: the getter always returns null and the setter discards the
        /// value.
        /// </summary>
        public virtual System.Collections.IDictionary UserData
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return null; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { }
            
        }

        #endregion

        //AST specification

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
                
                p_text = t.getText();
                Type = t.Type;
                // The cast runs after text and type are copied, so an input that is not a
                // CommonAST still leaves those two fields set and then only logs the cast error; a
                // null input fails at the first line and changes nothing.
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

                // Unlike the AST overload, this one leaves _tok unchanged.
                p_text = tok.getText();
                Type = tok.Type;

            }
            catch (System.Exception e)
            {
                Log.Write(MethodBase.GetCurrentMethod().Name + ": " + e);
            }
        }


    }
}
