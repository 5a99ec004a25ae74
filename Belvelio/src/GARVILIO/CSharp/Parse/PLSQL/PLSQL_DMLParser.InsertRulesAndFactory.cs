namespace GARVILIO.CSharp.Parse.PLSQL {
	#pragma warning disable 162
	
	
	using IList 		= System.Collections.IList;
	using ArrayList 	= System.Collections.ArrayList;
	
	using IDictionary	= System.Collections.IDictionary;
	using Hashtable 	= System.Collections.Hashtable;
	using Comparer		= System.Collections.Comparer;
	using DictionaryEntry    = System.Collections.DictionaryEntry;
	
	using antlr;
	using antlr.collections;
using System.Collections;
using System.Windows.Forms;

	
	public partial class PLSQL_DMLParser : antlr.LLkParser
	{
	
	public void static_returning_clause() //throws RecognitionException, TokenStreamException 
	{
		
		returnAST = null;
		antlr.ASTPair currentAST = antlr.ASTPair.GetInstance();
		LinePragmaCommonAST static_returning_clause_AST = null;
		
		try {      // for error handling
			LinePragmaCommonAST tmp230_AST = null;
			int _ttype = this.LA(1);switch(_ttype){
				case RETURN:
			{
				tmp230_AST = (LinePragmaCommonAST) astFactory.create(this.LT(1));
				astFactory.addASTChild(currentAST, tmp230_AST);
				match(RETURN);
				break;
			}
			case RETURNING:
			{
				LinePragmaCommonAST tmp231_AST = null;
				tmp231_AST = (LinePragmaCommonAST) astFactory.create(this.LT(1));
				astFactory.addASTChild(currentAST, tmp231_AST);
				match(RETURNING);
				break;
			}
			default:
			{
				throw new antlr.NoViableAltException(this.LT(1), this.getFilename());
			}
			}
			{
			expression();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(currentAST, returnAST);
			}
			}
			{ // ( ... )*
			for (;;)
			{
				if ((LA(1)==COMMA))
				{
					LinePragmaCommonAST tmp232_AST = null;
					tmp232_AST = (LinePragmaCommonAST) astFactory.create(this.LT(1));
					astFactory.addASTChild(currentAST, tmp232_AST);
					match(COMMA);
					expression();
					if (0 == inputState.guessing)
					{
						astFactory.addASTChild(currentAST, returnAST);
					}
				}
				else
				{
					break;
				}
				
			}
			}    // ( ... )*
			into_clause();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(currentAST, returnAST);
			}
			static_returning_clause_AST = (LinePragmaCommonAST) currentAST.root;
		}
		catch (antlr.RecognitionException ex)
		{
			if (0 == inputState.guessing)
			{
				reportError(ex);
				recover(ex, tokenSet_66_);
			}
			else
			{
				throw ex;
			}
		}
		returnAST = static_returning_clause_AST;
		antlr.ASTPair.PutInstance(currentAST);
	}
	
	public void error_logging_clause() //throws RecognitionException, TokenStreamException 
	{
		
		returnAST = null;
		antlr.ASTPair currentAST = antlr.ASTPair.GetInstance();
		LinePragmaCommonAST error_logging_clause_AST = null;
		
		try {      // for error handling
			LinePragmaCommonAST tmp233_AST = null;
			tmp233_AST = (LinePragmaCommonAST) astFactory.create(this.LT(1));
			astFactory.addASTChild(currentAST, tmp233_AST);
			match(LOG);
			LinePragmaCommonAST tmp234_AST = null;
			tmp234_AST = (LinePragmaCommonAST) astFactory.create(this.LT(1));
			astFactory.addASTChild(currentAST, tmp234_AST);
			match(ERRORS);
			{
			if ((LA(1)==INTO))
			{
				error_logging_into_part();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(currentAST, returnAST);
				}
			}
			else if ((tokenSet_67_.member(LA(1)))) {
			}
			else
			{
				throw new antlr.NoViableAltException(this.LT(1), this.getFilename());
			}
			
			}
			{
			bool synPredMatched320 = false;
			if ((tokenSet_17_.member(LA(1))))
			{
				int _m320 = mark();
				synPredMatched320 = true;
				inputState.guessing++;
				try {
					{
					match(LPAREN);
					}
				}
				catch (antlr.RecognitionException)
				{
					synPredMatched320 = false;
				}
				rewind(_m320);
inputState.guessing--;
			}
			if ( synPredMatched320 )
			{
				expression();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(currentAST, returnAST);
				}
			}
			else if ((tokenSet_68_.member(LA(1)))) {
			}
			else
			{
				throw new antlr.NoViableAltException(this.LT(1), this.getFilename());
			}
			
			}
			{
			switch (LA(1))
			{
			case antlr.Token.EOF_TYPE:
			case 10:
			case LPAREN:
			case SELECT:
			case 97:
			case INTO:
			case 246:
			case WHEN:
			case ELSE:
			{
				break;
			}
			case REJECT:
			{
				error_logging_reject_part();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(currentAST, returnAST);
				}
				break;
			}
			default:
			{
				throw new antlr.NoViableAltException(this.LT(1), this.getFilename());
			}
			}
			}
			error_logging_clause_AST = (LinePragmaCommonAST) currentAST.root;
		}
		catch (antlr.RecognitionException ex)
		{
			if (0 == inputState.guessing)
			{
				reportError(ex);
				recover(ex, tokenSet_69_);
			}
			else
			{
				throw ex;
			}
		}
		returnAST = error_logging_clause_AST;
		antlr.ASTPair.PutInstance(currentAST);
	}
	
	public void column_based_update_set_clause() //throws RecognitionException, TokenStreamException 
	{
		
		returnAST = null;
		antlr.ASTPair currentAST = antlr.ASTPair.GetInstance();
		LinePragmaCommonAST column_based_update_set_clause_AST = null;
		
		try {      // for error handling
			switch (LA(1))
			{
			case 160:
			case 161:
			case 162:
			{
				{
				column_name();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(currentAST, returnAST);
				}
				LinePragmaCommonAST tmp237_AST = null;
				tmp237_AST = (LinePragmaCommonAST) astFactory.create(this.LT(1));
				astFactory.addASTChild(currentAST, tmp237_AST);
				match(EQUALS);
				expression();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(currentAST, returnAST);
				}
				}
				column_based_update_set_clause_AST = (LinePragmaCommonAST) currentAST.root;
				break;
			}
			case LPAREN:
			{
				{
				LinePragmaCommonAST tmp238_AST = null;
				tmp238_AST = (LinePragmaCommonAST) astFactory.create(this.LT(1));
				astFactory.addASTChild(currentAST, tmp238_AST);
				match(LPAREN);
				column_name();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(currentAST, returnAST);
				}
				{ // ( ... )*
				for (;;)
				{
					if ((LA(1)==COMMA))
					{
						LinePragmaCommonAST tmp239_AST = null;
						tmp239_AST = (LinePragmaCommonAST) astFactory.create(this.LT(1));
						astFactory.addASTChild(currentAST, tmp239_AST);
						match(COMMA);
						column_name();
						if (0 == inputState.guessing)
						{
							astFactory.addASTChild(currentAST, returnAST);
						}
					}
					else
					{
						break;
					}
					
				}
				}    // ( ... )*
				LinePragmaCommonAST tmp240_AST = null;
				tmp240_AST = (LinePragmaCommonAST) astFactory.create(this.LT(1));
				astFactory.addASTChild(currentAST, tmp240_AST);
				match(RPAREN);
				LinePragmaCommonAST tmp241_AST = null;
				tmp241_AST = (LinePragmaCommonAST) astFactory.create(this.LT(1));
				astFactory.addASTChild(currentAST, tmp241_AST);
				match(EQUALS);
				subquery();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(currentAST, returnAST);
				}
				}
				column_based_update_set_clause_AST = (LinePragmaCommonAST) currentAST.root;
				break;
			}
			default:
			{
				throw new antlr.NoViableAltException(this.LT(1), this.getFilename());
			}
			}
		}
		catch (antlr.RecognitionException ex)
		{
			if (0 == inputState.guessing)
			{
				reportError(ex);
				recover(ex, tokenSet_70_);
			}
			else
			{
				throw ex;
			}
		}
		returnAST = column_based_update_set_clause_AST;
		antlr.ASTPair.PutInstance(currentAST);
	}
	
	public void insert_statement() //throws RecognitionException, TokenStreamException 
	{
		
		returnAST = null;
		antlr.ASTPair currentAST = antlr.ASTPair.GetInstance();
		LinePragmaCommonAST insert_statement_AST = null;
		antlr.IToken  ins = null;
		LinePragmaCommonAST ins_AST = null;
		
		try {      // for error handling
			ins = this.LT(1);
			ins_AST = (LinePragmaCommonAST) astFactory.create(ins);
			astFactory.addASTChild(currentAST, ins_AST);
			match(INSERT);
			switch (LA(1))
			{
			case INTO:
			{
				single_table_insert(ins_AST);
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(currentAST, returnAST);
				}
				break;
			}
			case ALL:
			case FIRST:
			case WHEN:
			{
				multi_table_insert();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(currentAST, returnAST);
				}
				break;
			}
			default:
			{
				throw new antlr.NoViableAltException(this.LT(1), this.getFilename());
			}
			}
			insert_statement_AST = (LinePragmaCommonAST) currentAST.root;
		}
		catch (antlr.RecognitionException ex)
		{
			if (0 == inputState.guessing)
			{
				reportError(ex);
				recover(ex, tokenSet_1_);
			}
			else
			{
				throw ex;
			}
		}
		returnAST = insert_statement_AST;
		antlr.ASTPair.PutInstance(currentAST);
	}
	
	public void single_table_insert(LinePragmaCommonAST ins) //throws RecognitionException, TokenStreamException 
	{
		
		returnAST = null;
		antlr.ASTPair currentAST = antlr.ASTPair.GetInstance();
		LinePragmaCommonAST single_table_insert_AST = null;
		
		try {      // for error handling
			insert_into_clause(ins);
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(currentAST, returnAST);
			}
			switch (LA(1))
			{
			case VALUES:
			{
				values_clause();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(currentAST, returnAST);
				}
				{
				switch (LA(1))
				{
				case RETURN:
				case RETURNING:
				{
					static_returning_clause();
					if (0 == inputState.guessing)
					{
						astFactory.addASTChild(currentAST, returnAST);
					}
					break;
				}
				case antlr.Token.EOF_TYPE:
				case LOG:
				{
					break;
				}
				default:
				{
					throw new antlr.NoViableAltException(this.LT(1), this.getFilename());
				}
				}
				}
				break;
			}
			case 10:
			case LPAREN:
			case SELECT:
			{
				select_statement();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(currentAST, returnAST);
				}
				break;
			}
			default:
			{
				throw new antlr.NoViableAltException(this.LT(1), this.getFilename());
			}
			}
			{
			switch (LA(1))
			{
			case antlr.Token.EOF_TYPE:
			{
				break;
			}
			case LOG:
			{
				error_logging_clause();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(currentAST, returnAST);
				}
				break;
			}
			default:
			{
				throw new antlr.NoViableAltException(this.LT(1), this.getFilename());
			}
			}
			}
			single_table_insert_AST = (LinePragmaCommonAST) currentAST.root;
		}
		catch (antlr.RecognitionException ex)
		{
			if (0 == inputState.guessing)
			{
				reportError(ex);
				recover(ex, tokenSet_1_);
			}
			else
			{
				throw ex;
			}
		}
		returnAST = single_table_insert_AST;
		antlr.ASTPair.PutInstance(currentAST);
	}
	
	public void multi_table_insert() //throws RecognitionException, TokenStreamException 
	{
		
		returnAST = null;
		antlr.ASTPair currentAST = antlr.ASTPair.GetInstance();
		LinePragmaCommonAST multi_table_insert_AST = null;
		
		try {      // for error handling
			if ((LA(1)==ALL) && (LA(2)==INTO))
			{
				{
				LinePragmaCommonAST tmp242_AST = null;
				tmp242_AST = (LinePragmaCommonAST) astFactory.create(this.LT(1));
				astFactory.addASTChild(currentAST, tmp242_AST);
				match(ALL);
				{ // ( ... )+
				int _cnt323=0;
				for (;;)
				{
					if ((LA(1)==INTO))
					{
						multi_table_element();
						if (0 == inputState.guessing)
						{
							astFactory.addASTChild(currentAST, returnAST);
						}
					}
					else
					{
						if (_cnt323 >= 1) { break; } else { throw new antlr.NoViableAltException(this.LT(1), this.getFilename());; }
					}
					
					_cnt323++;
				}
				}    // ( ... )+
				}
			}
			else if ((LA(1)==FIRST) || (LA(1)==ALL) || (LA(1)==WHEN))
			{
				conditional_insert_clause();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(currentAST, returnAST);
				}
			}
			else
			{
				throw new antlr.NoViableAltException(this.LT(1), this.getFilename());
			}
			select_statement();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(currentAST, returnAST);
			}
			multi_table_insert_AST = (LinePragmaCommonAST) currentAST.root;
		}
		catch (antlr.RecognitionException ex)
		{
			if (0 == inputState.guessing)
			{
				reportError(ex);
				recover(ex, tokenSet_1_);
			}
			else
			{
				throw ex;
			}
		}
		returnAST = multi_table_insert_AST;
		antlr.ASTPair.PutInstance(currentAST);
	}
	
	public void insert_into_clause(LinePragmaCommonAST ins) //throws RecognitionException, TokenStreamException 
	{
		
		returnAST = null;
		antlr.ASTPair currentAST = antlr.ASTPair.GetInstance();
		LinePragmaCommonAST insert_into_clause_AST = null;
		
		try {      // for error handling
			LinePragmaCommonAST tmp243_AST = null;
			tmp243_AST = (LinePragmaCommonAST) astFactory.create(this.LT(1));
			astFactory.addASTChild(currentAST, tmp243_AST);
			match(INTO);
			general_table_ref();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(currentAST, returnAST);
			}
			{
			if ((LA(1)==LPAREN))
			{
				LinePragmaCommonAST tmp244_AST = null;
				tmp244_AST = (LinePragmaCommonAST) astFactory.create(this.LT(1));
				astFactory.addASTChild(currentAST, tmp244_AST);
				match(LPAREN);
				column_name();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(currentAST, returnAST);
				}
				{ // ( ... )*
				for (;;)
				{
					if ((LA(1)==COMMA))
					{
						LinePragmaCommonAST tmp245_AST = null;
						tmp245_AST = (LinePragmaCommonAST) astFactory.create(this.LT(1));
						astFactory.addASTChild(currentAST, tmp245_AST);
						match(COMMA);
						column_name();
						if (0 == inputState.guessing)
						{
							astFactory.addASTChild(currentAST, returnAST);
						}
					}
					else
					{
						break;
					}
					
				}
				}    // ( ... )*
				LinePragmaCommonAST tmp246_AST = null;
				tmp246_AST = (LinePragmaCommonAST) astFactory.create(this.LT(1));
				astFactory.addASTChild(currentAST, tmp246_AST);
				match(RPAREN);
			}
			else if ((tokenSet_71_.member(LA(1)))) {
			}
			else
			{
				throw new antlr.NoViableAltException(this.LT(1), this.getFilename());
			}
			
			}
			insert_into_clause_AST = (LinePragmaCommonAST) currentAST.root;
		}
		catch (antlr.RecognitionException ex)
		{
			if (0 == inputState.guessing)
			{
				reportError(ex);
				recover(ex, tokenSet_71_);
			}
			else
			{
				throw ex;
			}
		}
		returnAST = insert_into_clause_AST;
		antlr.ASTPair.PutInstance(currentAST);
	}
	
	public void values_clause() //throws RecognitionException, TokenStreamException 
	{
		
		returnAST = null;
		antlr.ASTPair currentAST = antlr.ASTPair.GetInstance();
		LinePragmaCommonAST values_clause_AST = null;
		
		try {      // for error handling
			LinePragmaCommonAST tmp247_AST = null;
			tmp247_AST = (LinePragmaCommonAST) astFactory.create(this.LT(1));
			astFactory.addASTChild(currentAST, tmp247_AST);
			match(VALUES);
			expression_list();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(currentAST, returnAST);
			}
			values_clause_AST = (LinePragmaCommonAST) currentAST.root;
		}
		catch (antlr.RecognitionException ex)
		{
			if (0 == inputState.guessing)
			{
				reportError(ex);
				recover(ex, tokenSet_72_);
			}
			else
			{
				throw ex;
			}
		}
		returnAST = values_clause_AST;
		antlr.ASTPair.PutInstance(currentAST);
	}
	
	public void multi_table_element() //throws RecognitionException, TokenStreamException 
	{
		
		returnAST = null;
		antlr.ASTPair currentAST = antlr.ASTPair.GetInstance();
		LinePragmaCommonAST multi_table_element_AST = null;
		
		try {      // for error handling
			insert_into_clause(null);
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(currentAST, returnAST);
			}
			{
			switch (LA(1))
			{
			case VALUES:
			{
				values_clause();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(currentAST, returnAST);
				}
				break;
			}
			case 10:
			case LPAREN:
			case SELECT:
			case INTO:
			case WHEN:
			case ELSE:
			case LOG:
			{
				break;
			}
			default:
			{
				throw new antlr.NoViableAltException(this.LT(1), this.getFilename());
			}
			}
			}
			{
			switch (LA(1))
			{
			case 10:
			case LPAREN:
			case SELECT:
			case INTO:
			case WHEN:
			case ELSE:
			{
				break;
			}
			case LOG:
			{
				error_logging_clause();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(currentAST, returnAST);
				}
				break;
			}
			default:
			{
				throw new antlr.NoViableAltException(this.LT(1), this.getFilename());
			}
			}
			}
			multi_table_element_AST = (LinePragmaCommonAST) currentAST.root;
		}
		catch (antlr.RecognitionException ex)
		{
			if (0 == inputState.guessing)
			{
				reportError(ex);
				recover(ex, tokenSet_73_);
			}
			else
			{
				throw ex;
			}
		}
		returnAST = multi_table_element_AST;
		antlr.ASTPair.PutInstance(currentAST);
	}
	
	public void conditional_insert_clause() //throws RecognitionException, TokenStreamException 
	{
		
		returnAST = null;
		antlr.ASTPair currentAST = antlr.ASTPair.GetInstance();
		LinePragmaCommonAST conditional_insert_clause_AST = null;
		
		try {      // for error handling
			switch (LA(1))
			{
			case ALL:
			{
				LinePragmaCommonAST tmp248_AST = null;
				tmp248_AST = (LinePragmaCommonAST) astFactory.create(this.LT(1));
				astFactory.addASTChild(currentAST, tmp248_AST);
				match(ALL);
				break;
			}
			case FIRST:
			{
				LinePragmaCommonAST tmp249_AST = null;
				tmp249_AST = (LinePragmaCommonAST) astFactory.create(this.LT(1));
				astFactory.addASTChild(currentAST, tmp249_AST);
				match(FIRST);
				break;
			}
			case WHEN:
			{
				break;
			}
			default:
			{
				throw new antlr.NoViableAltException(this.LT(1), this.getFilename());
			}
			}
			{ // ( ... )+
			int _cnt335=0;
			for (;;)
			{
				if ((LA(1)==WHEN))
				{
					conditional_insert_when_part();
					if (0 == inputState.guessing)
					{
						astFactory.addASTChild(currentAST, returnAST);
					}
				}
				else
				{
					if (_cnt335 >= 1) { break; } else { throw new antlr.NoViableAltException(this.LT(1), this.getFilename());; }
				}
				
				_cnt335++;
			}
			}    // ( ... )+
			{
			switch (LA(1))
			{
			case 10:
			case LPAREN:
			case SELECT:
			{
				break;
			}
			case ELSE:
			{
				conditional_insert_else_part();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(currentAST, returnAST);
				}
				break;
			}
			default:
			{
				throw new antlr.NoViableAltException(this.LT(1), this.getFilename());
			}
			}
			}
			conditional_insert_clause_AST = (LinePragmaCommonAST) currentAST.root;
		}
		catch (antlr.RecognitionException ex)
		{
			if (0 == inputState.guessing)
			{
				reportError(ex);
				recover(ex, tokenSet_74_);
			}
			else
			{
				throw ex;
			}
		}
		returnAST = conditional_insert_clause_AST;
		antlr.ASTPair.PutInstance(currentAST);
	}
	
	public void conditional_insert_when_part() //throws RecognitionException, TokenStreamException 
	{
		
		returnAST = null;
		antlr.ASTPair currentAST = antlr.ASTPair.GetInstance();
		LinePragmaCommonAST conditional_insert_when_part_AST = null;
		
		try {      // for error handling
			LinePragmaCommonAST tmp250_AST = null;
			tmp250_AST = (LinePragmaCommonAST) astFactory.create(this.LT(1));
			astFactory.addASTChild(currentAST, tmp250_AST);
			match(WHEN);
			expression();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(currentAST, returnAST);
			}
			LinePragmaCommonAST tmp251_AST = null;
			tmp251_AST = (LinePragmaCommonAST) astFactory.create(this.LT(1));
			astFactory.addASTChild(currentAST, tmp251_AST);
			match(THEN);
			{ // ( ... )+
			int _cnt338=0;
			for (;;)
			{
				if ((LA(1)==INTO))
				{
					multi_table_element();
					if (0 == inputState.guessing)
					{
						astFactory.addASTChild(currentAST, returnAST);
					}
				}
				else
				{
					if (_cnt338 >= 1) { break; } else { throw new antlr.NoViableAltException(this.LT(1), this.getFilename());; }
				}
				
				_cnt338++;
			}
			}    // ( ... )+
			conditional_insert_when_part_AST = (LinePragmaCommonAST) currentAST.root;
		}
		catch (antlr.RecognitionException ex)
		{
			if (0 == inputState.guessing)
			{
				reportError(ex);
				recover(ex, tokenSet_75_);
			}
			else
			{
				throw ex;
			}
		}
		returnAST = conditional_insert_when_part_AST;
		antlr.ASTPair.PutInstance(currentAST);
	}
	
	public void conditional_insert_else_part() //throws RecognitionException, TokenStreamException 
	{
		
		returnAST = null;
		antlr.ASTPair currentAST = antlr.ASTPair.GetInstance();
		LinePragmaCommonAST conditional_insert_else_part_AST = null;
		
		try {      // for error handling
			LinePragmaCommonAST tmp252_AST = null;
			tmp252_AST = (LinePragmaCommonAST) astFactory.create(this.LT(1));
			astFactory.addASTChild(currentAST, tmp252_AST);
			match(ELSE);
			{ // ( ... )+
			int _cnt342=0;
			for (;;)
			{
				if ((LA(1)==INTO))
				{
					multi_table_element();
					if (0 == inputState.guessing)
					{
						astFactory.addASTChild(currentAST, returnAST);
					}
				}
				else
				{
					if (_cnt342 >= 1) { break; } else { throw new antlr.NoViableAltException(this.LT(1), this.getFilename());; }
				}
				
				_cnt342++;
			}
			}    // ( ... )+
			conditional_insert_else_part_AST = (LinePragmaCommonAST) currentAST.root;
		}
		catch (antlr.RecognitionException ex)
		{
			if (0 == inputState.guessing)
			{
				reportError(ex);
				recover(ex, tokenSet_74_);
			}
			else
			{
				throw ex;
			}
		}
		returnAST = conditional_insert_else_part_AST;
		antlr.ASTPair.PutInstance(currentAST);
	}
	
	public void error_logging_into_part() //throws RecognitionException, TokenStreamException 
	{
		
		returnAST = null;
		antlr.ASTPair currentAST = antlr.ASTPair.GetInstance();
		LinePragmaCommonAST error_logging_into_part_AST = null;
		
		try {      // for error handling
			LinePragmaCommonAST tmp253_AST = null;
			tmp253_AST = (LinePragmaCommonAST) astFactory.create(this.LT(1));
			astFactory.addASTChild(currentAST, tmp253_AST);
			match(INTO);
			tableview_name();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(currentAST, returnAST);
			}
			error_logging_into_part_AST = (LinePragmaCommonAST) currentAST.root;
		}
		catch (antlr.RecognitionException ex)
		{
			if (0 == inputState.guessing)
			{
				reportError(ex);
				recover(ex, tokenSet_67_);
			}
			else
			{
				throw ex;
			}
		}
		returnAST = error_logging_into_part_AST;
		antlr.ASTPair.PutInstance(currentAST);
	}
	
	public void error_logging_reject_part() //throws RecognitionException, TokenStreamException 
	{
		
		returnAST = null;
		antlr.ASTPair currentAST = antlr.ASTPair.GetInstance();
		LinePragmaCommonAST error_logging_reject_part_AST = null;
		
		try {      // for error handling
			LinePragmaCommonAST tmp254_AST = null;
			tmp254_AST = (LinePragmaCommonAST) astFactory.create(this.LT(1));
			astFactory.addASTChild(currentAST, tmp254_AST);
			match(REJECT);
			match(LIMIT);
			switch (LA(1))
			{
			case UNLIMITED:
			{
				LinePragmaCommonAST tmp255_AST = null;
				tmp255_AST = (LinePragmaCommonAST) astFactory.create(this.LT(1));
				astFactory.addASTChild(currentAST, tmp255_AST);
				match(UNLIMITED);
				break;
			}
			case LPAREN:
			case ALL:
			case 30:
			case 32:
			case 123:
			case 125:
			case 127:
			case 146:
			case 156:
			case 157:
			case 160:
			case 161:
			case 162:
			case 163:
			case 164:
			case 168:
			case 169:
			case 170:
			case 171:
			case 172:
			case 173:
			case 174:
			case 175:
			case 176:
			case 177:
			case 178:
			case 179:
			case 180:
			case 181:
			case 186:
			case 187:
			{
				expression();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(currentAST, returnAST);
				}
				break;
			}
			default:
			{
				throw new antlr.NoViableAltException(this.LT(1), this.getFilename());
			}
			}
			error_logging_reject_part_AST = (LinePragmaCommonAST) currentAST.root;
		}
		catch (antlr.RecognitionException ex)
		{
			if (0 == inputState.guessing)
			{
				reportError(ex);
				recover(ex, tokenSet_69_);
			}
			else
			{
				throw ex;
			}
		}
		returnAST = error_logging_reject_part_AST;
		antlr.ASTPair.PutInstance(currentAST);
	}
	public LinePragmaCommonAST getAST()
	{
		return (LinePragmaCommonAST) returnAST;
	}
	
	private void initializeFactory()
	{
		if ( astFactory == null )
		{
			astFactory = new antlr.ASTFactory("LinePragmaCommonAST");
		}
		initializeASTFactory( astFactory );
	}
	public static void initializeASTFactory( antlr.ASTFactory factory )
	{
		factory.setMaxNodeType(353);
	}
	    
	private static long[] mk_tokenSet_0_()
	{
		long[] data = new long[8];
		data[0]=2147488768L;
		data[1]=8589934592L;
		data[3]=18014398509481984L;
		return data;
	}
	private static long[] mk_tokenSet_1_()
	{
		long[] data = { 2L, 0L, 0L, 0L, 0L, 0L};
		return data;
	}
	private static long[] mk_tokenSet_2_()
	{
		long[] data = new long[8];
		data[0]=2147488770L;
		data[1]=8589934592L;
		data[3]=18014398509481984L;
		return data;
	}
	private static long[] mk_tokenSet_3_()
	{
		long[] data = new long[8];
		data[0]=2147496962L;
		data[1]=8589934592L;
		data[3]=2323857407723175936L;
		return data;
	}
	private static long[] mk_tokenSet_4_()
	{
		long[] data = { 2147487744L, 0L, 0L, 0L, 0L, 0L};
		return data;
	}
	}
}
