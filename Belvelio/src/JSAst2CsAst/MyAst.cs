/*
 * Tree node that prints itself with its text, its token name and number, and its source position,
 * looking names up in CSParser's token table.
 */
using System;
using CodeCritic;
using CodeCritic.Parser;
using GARVILIO.CSharp.Parse.PLSQL;
using System.Runtime.CompilerServices;

namespace JSAst2CsAst {
	public class MyAst : LinePragmaCommonAST
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override string ToString() {

			LinePragmaCommonAST node = this;
			System.Text.StringBuilder outBuf =new System.Text.StringBuilder();
			bool nodeShown = false ;

			if ( !nodeShown ) {
				outBuf.Append( '[' );
				outBuf.Append( getText() );
				outBuf.Append( ",<" );
				outBuf.Append( getType( this.Type ) );
				// The number follows the name with no separator.
				outBuf.Append( this.Type );
				outBuf.Append( ">]" );
				nodeShown = true;
				node = this;
			}

			if ( node != null ) {
				int line	= node.Line	;
				int column	= node.Column ;
				int length	= node.Length;
				string txt	= String.Format( "Line {0},Column {1} Length {2}", line, column, length );
				outBuf.Append( txt );
			}

			return outBuf.ToString();
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public string getType( int i )
		{
			// A negative type is logged and reported as Unknown Type instead of being used as a
			// table index.
			if(i < 0 )
			{
				string tempString = "tested type " + i + " when getting it.";
				Belvelio.Log.Write( tempString );
				return "Unknown Type";
			}

			// Surrounding double quotes are stripped, so quoted literal token names print bare; an
			// index past the end of the table throws.
			return CSParser.tokenNames_[ i ].Trim(new char[]{'"'});
		}

		public Translator.SyntaxNodeAdapter nodeAdapter;
	}
}
