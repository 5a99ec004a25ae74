/*
 * Parses one statement that has no trailing modifier and rewrites its tree. Alias, undef, BEGIN
 * and END blocks, plain expressions, comma-separated targets and splatted targets each take their
 * own branch of the lookahead switch. Subrule results arrive through returnAST and are appended to
 * currentAST. Afterwards, and only when inputState.guessing is zero, the collected pieces are
 * rebuilt into a new root such as METHOD_DEF or a chain of EXPR(=) nodes. expression wraps the
 * tree from andorExpression, turning raise calls into THROW, visibility calls into their own nodes
 * and each-style calls into FOR nodes. The methods use the instance fields isInExpr,
 * createExprNode and is_in_method_defination, and each takes an ASTPair with GetInstance that it
 * hands back with PutInstance before returning.
 */
using System.Collections.Generic;

public partial class RubyParserBase : antlr.LLkParser {

    /// <summary>
    /// Leaves the rebuilt tree in returnAST. It throws NoViableAltException when a token fits no
    /// branch, and RecognitionException for a BEGIN or END block parsed while
    /// is_in_method_defination is positive.
    /// </summary>
    public void statementWithoutModifier() {
        returnAST = null;
		// currentAST gathers the children each branch appends; when a rewrite applies at the end,
		// its root is replaced wholesale.
		antlr.ASTPair currentAST = antlr.ASTPair.GetInstance();
		antlr.collections.AST statementWithoutModifier_AST = null;
		antlr.collections.AST compoundStatement_AST = null;
		antlr.collections.AST expression_AST = null;
		antlr.collections.AST singleAssignment_RHS_AST = null;
		antlr.IToken  c = null;
		antlr.collections.AST c_AST = null;
		// Holds a copy of the BEGIN or END body made before the closing brace is appended, so the
		// copy carries no brace sibling into the METHOD_DEF node.
		antlr.collections.AST compoundStatement_AST_in = null;
		antlr.collections.AST mrhs_AST = null;
		// Set when an mlhs_item follows a comma after the first expression; it enables the
		// accessor-with-block rewrite at the end.
		bool isSimpleStatement = false;
		// Set only when a comma is directly followed by either assignment token, as in a
		// trailing-comma target list; the result is then wrapped in
		// MULTIPLE_ASSIGN_WITH_EXTRA_COMMA instead of being paired.
		bool isMultiAssignment = false;
		// Set after each comma item that is not splatted and whenever a right-hand side is parsed.
		// When it is true and isMultiAssignment is false, the final rewrite pairs targets with
		// values.
		bool singleAssignment = false;
		antlr.collections.AST expression_AST_in = null;
		// Detached copies of each target in source order: the first expression, then each later
		// mlhs_item, with splatted ones wrapped in UNARY_STAR. Index i is matched with the i-th
		// right-hand value.
		System.Collections.Generic.List<antlr.collections.AST> singleExpressionList = new System.Collections.Generic.List<antlr.collections.AST>();
		antlr.collections.AST mlhs_item_AST = null;

            // Type 101 leads to aliasStatement and 100 to undefStatement. Types 212 and 215 lead
            // to the BEGIN and END block forms, REST_ARG_PREFIX to a splatted target, and the long
            // list to an ordinary expression.
            switch ( LA(1) )
            {
            
            case 101:
            {
                aliasStatement();
                // Tree building is skipped while inputState.guessing is nonzero, so a
                // syntactic-predicate trial parse consumes tokens without changing currentAST.
                if (0==inputState.guessing)
                {
                    astFactory.addASTChild(currentAST, returnAST);
                }
                
                break;
            }

            case 100:
            {
                undefStatement();
                if (0==inputState.guessing)
                {
                    astFactory.addASTChild(currentAST, returnAST);
                }
                
                break;
            }

            case 212:
            {
                keyword_BEGIN();
                if (0==inputState.guessing)
                {
                    astFactory.addASTChild(currentAST, returnAST);
                }
                
            // The node is created from LT(1) before match consumes the token, so it holds the
            // opening brace token itself.
            antlr.collections.AST tmp1_AST = null;
            tmp1_AST = astFactory.create(LT(1));
            astFactory.addASTChild(currentAST, tmp1_AST);
            match(LCURLY_BLOCK);
                
                // The body is optional. A token in this list starts a compoundStatement, RCURLY
                // means an empty body, and any other token fails.
                switch ( LA(1) )
                {
                case 40:
                case 63:
                case 75:
                case 82:
                case LINE_BREAK:
                case REST_ARG_PREFIX:
                case 95:
                case 96:
                case 98:
                case 99:
                case 100:
                case 101:
                case 102:
                case 107:
                case 108:
                case 109:
                case 110:
                case 113:
                case 152:
                case 153:
                case 154:
                case 155:
                case 156:
                case 160:
                case 161:
                case 162:
                case 165:
                case 166:
                case 167:
                case 168:
                case 169:
                case 170:
                case 171:
                case 172:
                case 175:
                case 176:
                case 177:
                case 178:
                case 179:
                case 180:
                case 181:
                case 182:
                case 183:
                case 184:
                case 185:
                case 186:
                case 187:
                case 188:
                case 189:
                case 190:
                case 191:
                case 192:
                case 193:
                case 194:
                case 198:
                case 199:
                case 201:
                case 202:
                case 203:
                case 205:
                case 206:
                case 207:
                case 208:
                case 209:
                case 211:
                case 212:
                case 215:
                {
                    compoundStatement();
                    if (0==inputState.guessing)
                    {
                        compoundStatement_AST = returnAST;
                        astFactory.addASTChild(currentAST, returnAST);
                    }
                    if (0==inputState.guessing)
                    {
                        // dupList copies the body and its siblings as they stand now, before the
                        // closing brace is linked after them.
                        compoundStatement_AST_in = astFactory.dupList(compoundStatement_AST);
                    }
                    break;
                }
                case RCURLY:
                {
                    break;
                }
                default:
                {
                    throw new antlr.NoViableAltException(LT(1), getFilename());
                }
                 }
                
            antlr.collections.AST tmp2_AST = null;
            tmp2_AST = astFactory.create(LT(1));
            astFactory.addASTChild(currentAST, tmp2_AST);
            match(RCURLY);
                
                // The check runs only after the closing brace is matched, so the whole block is
                // consumed before the RecognitionException; during guessing no error is raised.
                if(0==inputState.guessing){
                    if(is_in_method_defination > 0){
                        throw new antlr.RecognitionException("BEGIN in method");
                    }
                }

                // Discards the keyword, brace and body children gathered above. The root becomes
                // METHOD_DEF holding a type-9 node named BEGIN and a type-8 block node whose child
                // is the copied body; for an empty body compoundStatement_AST_in stays null.
                if ( 0==inputState.guessing ) {
                    antlr.collections.AST _t=currentAST.root;
                    _t = astFactory.make( (new antlr.ASTArray(3)).add(astFactory.create(METHOD_DEF,"METHOD_DEF")).add(astFactory.create(9,"BEGIN")).add(astFactory.make( (new antlr.ASTArray(2)).add(astFactory.create(8,"{")).add(compoundStatement_AST_in))));
                    currentAST.root = _t;
			// Points child at the new root's first child, and advanceChildToEnd moves it to the
			// last sibling, so any later addASTChild appends after the rebuilt children.
			if ( (null != _t) && (null != _t.getFirstChild()) )
				currentAST.child = _t.getFirstChild();
			else
				currentAST.child = _t;
			currentAST.advanceChildToEnd();
                }

                
                break;
            }

            case 215:
            {
                // Follows the BEGIN branch step for step, with END in the node name and in the
                // error message.
                keyword_END();
                if (0==inputState.guessing)
                {
                    astFactory.addASTChild(currentAST, returnAST);
                }
                
            antlr.collections.AST tmp3_AST = null;
            tmp3_AST = astFactory.create(LT(1));
            astFactory.addASTChild(currentAST, tmp3_AST);
            match(LCURLY_BLOCK);
                
                switch ( LA(1) )
                {
                case 40:
                case 63:
                case 75:
                case 82:
                case LINE_BREAK:
                case REST_ARG_PREFIX:
                case 95:
                case 96:
                case 98:
                case 99:
                case 100:
                case 101:
                case 102:
                case 107:
                case 108:
                case 109:
                case 110:
                case 113:
                case 152:
                case 153:
                case 154:
                case 155:
                case 156:
                case 160:
                case 161:
                case 162:
                case 165:
                case 166:
                case 167:
                case 168:
                case 169:
                case 170:
                case 171:
                case 172:
                case 175:
                case 176:
                case 177:
                case 178:
                case 179:
                case 180:
                case 181:
                case 182:
                case 183:
                case 184:
                case 185:
                case 186:
                case 187:
                case 188:
                case 189:
                case 190:
                case 191:
                case 192:
                case 193:
                case 194:
                case 198:
                case 199:
                case 201:
                case 202:
                case 203:
                case 205:
                case 206:
                case 207:
                case 208:
                case 209:
                case 211:
                case 212:
                case 215:
                {
                    compoundStatement();
                    if (0==inputState.guessing)
                    {
                        compoundStatement_AST = returnAST;
                        astFactory.addASTChild(currentAST, returnAST);
                    }
                    if (0==inputState.guessing)
                    {
                        compoundStatement_AST_in = astFactory.dupList(compoundStatement_AST);
                    }
                    break;
                }
                case RCURLY:
                {
                    break;
                }
                default:
                {
                    throw new antlr.NoViableAltException(LT(1), getFilename());
                }
                 }
                
            antlr.collections.AST tmp4_AST = null;
            tmp4_AST = astFactory.create(LT(1));
            astFactory.addASTChild(currentAST, tmp4_AST);
            match(RCURLY);
                
            	if(0==inputState.guessing){
                	if(is_in_method_defination > 0){
                   	 throw new antlr.RecognitionException("END in method");
                	}
		}

                // Replaces the gathered END children with METHOD_DEF(END, {body}), built exactly
                // as in the BEGIN branch.
                if ( 0==inputState.guessing ) {
                    antlr.collections.AST _t=currentAST.root;
                    _t = astFactory.make( (new antlr.ASTArray(3)).add(astFactory.create(METHOD_DEF,"METHOD_DEF")).add(astFactory.create(9,"END")).add(astFactory.make( (new antlr.ASTArray(2)).add(astFactory.create(8,"{")).add(compoundStatement_AST_in))));
                    currentAST.root = _t;
			if ( (null != _t) && (null != _t.getFirstChild()) )
				currentAST.child = _t.getFirstChild();
			else
				currentAST.child = _t;
			currentAST.advanceChildToEnd();
                }

                
                break;
            }
            case 40:
            case 63:
            case 75:
            case 95:
            case 96:
            case 98:
            case 99:
            case 102:
            case 107:
            case 108:
            case 109:
            case 110:
            case 113:
            case 152:
            case 153:
            case 154:
            case 155:
            case 156:
            case 160:
            case 161:
            case 162:
            case 165:
            case 166:
            case 167:
            case 168:
            case 169:
            case 170:
            case 171:
            case 172:
            case 175:
            case 176:
            case 177:
            case 178:
            case 179:
            case 180:
            case 181:
            case 182:
            case 183:
            case 184:
            case 185:
            case 186:
            case 187:
            case 188:
            case 189:
            case 190:
            case 191:
            case 192:
            case 193:
            case 194:
            case 198:
            case 199:
            case 201:
            case 202:
            case 203:
            case 205:
            case 206:
            case 207:
            case 208:
            case 209:
            case 211:
            {
                // The first expression doubles as the first target when a comma follows; its
                // dupList copy becomes singleExpressionList[0] and is not disturbed by siblings
                // later linked onto the original.
                expression();
                if (0==inputState.guessing)
                {
                    expression_AST = returnAST;
                    astFactory.addASTChild(currentAST, returnAST);
                }
                if (0==inputState.guessing)
                {
                    expression_AST_in = astFactory.dupList(expression_AST);
                }
                if (0==inputState.guessing)
                {
                    singleExpressionList.Add( expression_AST_in );
                }
                {    // ( ... )*
                    // Each round consumes one comma, an optional splat and an optional target. The
                    // loop ends when no comma follows, on a trailing comma before =, or after a
                    // splatted target. For a, b = 1, 2 one round takes ", b" and then stops at =.
                    for (;;) {
                        if ((LA(1)==COMMA)) {
                            match(COMMA);
                            if ( 0==inputState.guessing )
                            {
                                // A comma directly followed by = stops collecting. Outside
                                // guessing the loop exits here; in guessing mode the switches
                                // below accept = and the loop ends on its next comma check, so
                                // both modes consume the same tokens.
                                if ( ASSIGN == LA(1) || ASSIGN_WITH_NO_LEADING_SPACE == LA(1) )
                                {
                                    isMultiAssignment = true;
                                    break;
                                }
                            }
                            
                            switch ( LA(1) )
                            {
                            case REST_ARG_PREFIX:
                            {
                                // A splat marker is recorded in c and never cleared. Its non-null
                                // value wraps the following target in UNARY_STAR and ends the loop
                                // after this round.
                                c = LT(1);
                                c_AST = astFactory.create(c);
                                astFactory.addASTChild(currentAST, c_AST);
                                match(REST_ARG_PREFIX);
                                break;
                            }
                            // These tokens may follow a comma without a splat and are accepted
                            // without consuming anything.
                            case 1:
                            case 40:
                            case 63:
                            case 75:
                            case 82:
                            case LINE_BREAK:
                            case 84:
                            case 85:
                            case 86:
                            case 87:
                            case 88:
                            case RCURLY:
                            case COMMA:
                            case ASSIGN:
                            case ASSIGN_WITH_NO_LEADING_SPACE:
                            case 95:
                            case 96:
                            case 97:
                            case 98:
                            case 99:
                            case 102:
                            case LITERAL_end:
                            case 107:
                            case 108:
                            case 109:
                            case 110:
                            case 160:
                            case 161:
                            case 162:
                            case 165:
                            case 166:
                            case 167:
                            case 168:
                            case 169:
                            case 170:
                            case 171:
                            case 172:
                            case 175:
                            case 176:
                            case 177:
                            case 178:
                            case 179:
                            case 180:
                            case 181:
                            case 182:
                            case 183:
                            case 184:
                            case 185:
                            case 186:
                            case 187:
                            case 188:
                            case 189:
                            case 190:
                            case 191:
                            case 192:
                            case 193:
                            case 194:
                            case 195:
                            case 196:
                            case 197:
                            case 198:
                            case 199:
                            case 200:
                            case 201:
                            case 202:
                            case 203:
                            case 205:
                            case 206:
                            case 207:
                            case 208:
                            case 209:
                            case 211:
                            case 214:
                            {
                                break;
                            }
                            default:
                            {
                                throw new antlr.NoViableAltException(LT(1), getFilename());
                            }
                             }
                            
                    {
                        // The target after a comma is optional. Tokens in the second list end the
                        // item with nothing consumed, as in a, = x.
                        switch ( LA(1) )
                        {
                        case 40:
                        case 63:
                        case 75:
                        case 95:
                        case 96:
                        case 98:
                        case 99:
                        case 102:
                        case 107:
                        case 108:
                        case 109:
                        case 110:
                        case 160:
                        case 161:
                        case 162:
                        case 165:
                        case 166:
                        case 167:
                        case 168:
                        case 169:
                        case 170:
                        case 171:
                        case 172:
                        case 175:
                        case 176:
                        case 177:
                        case 178:
                        case 179:
                        case 180:
                        case 181:
                        case 182:
                        case 183:
                        case 184:
                        case 185:
                        case 186:
                        case 187:
                        case 188:
                        case 189:
                        case 190:
                        case 191:
                        case 192:
                        case 193:
                        case 194:
                        case 198:
                        case 199:
                        case 201:
                        case 202:
                        case 203:
                        case 205:
                        case 206:
                        case 207:
                        case 208:
                        case 209:
                        case 211:
                        {
                            mlhs_item();
                            if (0==inputState.guessing)
                            {
                                mlhs_item_AST = returnAST;
                                astFactory.addASTChild(currentAST, returnAST);
                            }
                            if (0==inputState.guessing)
                            {
                                // A splatted target is stored as UNARY_STAR over a full copy of
                                // the item; a plain one is stored as a dupList copy.
                                if ( c != null ) {
                                     singleExpressionList.Add(astFactory.make( (new antlr.ASTArray(2)).add(astFactory.create(UNARY_STAR,"UNARY_STAR")).add(astFactory.dupTree(mlhs_item_AST))));
                                 } else {
                                     singleExpressionList.Add( astFactory.dupList(mlhs_item_AST));
                                 }

                                 // Marks that at least one comma target followed the first
                                 // expression, which is one condition of the accessor rewrite.
                                 isSimpleStatement = true;
                            }
                            break;
                        }
                        case 1:
                        case 82:
                        case LINE_BREAK:
                        case 84:
                        case 85:
                        case 86:
                        case 87:
                        case 88:
                        case RCURLY:
                        case COMMA:
                        case ASSIGN:
                        case ASSIGN_WITH_NO_LEADING_SPACE:
                        case 97:
                        case LITERAL_end:
                        case 195:
                        case 196:
                        case 197:
                        case 200:
                        case 214:
                        {
                            break;
                        }
                        default:
                        {
                            throw new antlr.NoViableAltException(LT(1), getFilename());
                        }
                         }
                    }
                    // A splatted target ends the list, so the loop stops after it and
                    // singleAssignment is not set by this round.
                    if (0==inputState.guessing)
                    {
                        if( c != null ) {
                              break;
                      }
                    }
                    // Reached once per non-splat comma item, whether or not a target followed.
                    if ( 0==inputState.guessing )
                    {
                        singleAssignment = true;
                    }
                        }
                        else {
                            break;
                        }
                        
                    }
                }    // ( ... )*
                
    {
                // Optional "= value" tail: either assignment token is matched, then the right-hand
                // side is parsed with mrhs.
                switch ( LA(1) )
                {
                case ASSIGN:
                case ASSIGN_WITH_NO_LEADING_SPACE:
                {
                    switch ( LA(1) )
                    {
                    case ASSIGN:
                    {
                        match(ASSIGN);
                        break;
                    }
                    case ASSIGN_WITH_NO_LEADING_SPACE:
                    {
                        match(ASSIGN_WITH_NO_LEADING_SPACE);
                        break;
                    }
                    default:
                    {
                        throw new antlr.NoViableAltException(LT(1), getFilename());
                    }
                     }
                    
                    // LINE_BREAK is consumed here so the right-hand side may start on the next
                    // line; the other listed tokens begin mrhs directly.
                    switch ( LA(1) )
                    {
                    case LINE_BREAK:
                    {
                        match(LINE_BREAK);
                        break;
                    }
                    case 40:
                    case 63:
                    case 75:
                    case REST_ARG_PREFIX:
                    case 95:
                    case 96:
                    case 98:
                    case 99:
                    case 102:
                    case 107:
                    case 108:
                    case 109:
                    case 110:
                    case 113:
                    case 152:
                    case 153:
                    case 154:
                    case 155:
                    case 156:
                    case 160:
                    case 161:
                    case 162:
                    case 165:
                    case 166:
                    case 167:
                    case 168:
                    case 169:
                    case 170:
                    case 171:
                    case 172:
                    case 175:
                    case 176:
                    case 177:
                    case 178:
                    case 179:
                    case 180:
                    case 181:
                    case 182:
                    case 183:
                    case 184:
                    case 185:
                    case 186:
                    case 187:
                    case 188:
                    case 189:
                    case 190:
                    case 191:
                    case 192:
                    case 193:
                    case 194:
                    case 198:
                    case 199:
                    case 201:
                    case 202:
                    case 203:
                    case 205:
                    case 206:
                    case 207:
                    case 208:
                    case 209:
                    case 211:
                    {
                        break;
                    }
                    default:
                    {
                        throw new antlr.NoViableAltException(LT(1), getFilename());
                    }
                     }
                    
                    mrhs();
                    if (0==inputState.guessing)
                    {
                        mrhs_AST = returnAST;
                        astFactory.addASTChild(currentAST, returnAST);
                    }
                    if (0==inputState.guessing)
                    {
                        // The right-hand side is kept here without copying, while the splat branch
                        // below takes a dupList copy.
                        singleAssignment_RHS_AST = mrhs_AST;
                        singleAssignment = true;
                    }
                    break;
                }
                // These tokens end the statement without an assignment tail, leaving the targets
                // as collected.
                case 1:
                case 82:
                case LINE_BREAK:
                case 84:
                case 85:
                case 86:
                case 87:
                case 88:
                case RCURLY:
                case 97:
                case LITERAL_end:
                case 195:
                case 196:
                case 197:
                case 200:
                case 214:
                {
                    break;
                }
                default:
                {
                    throw new antlr.NoViableAltException(LT(1), getFilename());
                }
                 }
            }
                
                break;
            }
            // Handles a leading splat such as *a = x. Exactly one target must follow the splat and
            // the assignment is mandatory; the target is stored as UNARY_STAR in
            // singleExpressionList[0].
            case REST_ARG_PREFIX:
            {
                c = LT(1);
                c_AST = astFactory.create(c);
                astFactory.addASTChild(currentAST, c_AST);
                match(REST_ARG_PREFIX);
                mlhs_item();
                if (0==inputState.guessing)
                {
                    mlhs_item_AST = returnAST;
                    astFactory.addASTChild(currentAST, returnAST);
                }
                if (0==inputState.guessing)
                {
                    // UNARY_STAR wraps the item tree itself, and the whole is then copied with
                    // dupList before it is stored.
                    antlr.collections.AST var_arg_AST = astFactory.make( (new antlr.ASTArray(2)).add(astFactory.create(UNARY_STAR,"UNARY_STAR")).add(mlhs_item_AST));
                    singleExpressionList.Add(astFactory.dupList(var_arg_AST));
                }
                {
                    switch ( LA(1) )
                    {
                    case ASSIGN:
                    {
                        match(ASSIGN);
                        break;
                    }
                    case ASSIGN_WITH_NO_LEADING_SPACE:
                    {
                        match(ASSIGN_WITH_NO_LEADING_SPACE);
                        break;
                    }
                    default:
                    {
                        throw new antlr.NoViableAltException(LT(1), getFilename());
                    }
                     }
                    
                    switch ( LA(1) )
                    {
                    case LINE_BREAK:
                    {
                        match(LINE_BREAK);
                        break;
                    }
                    case 40:
                    case 63:
                    case 75:
                    case REST_ARG_PREFIX:
                    case 95:
                    case 96:
                    case 98:
                    case 99:
                    case 102:
                    case 107:
                    case 108:
                    case 109:
                    case 110:
                    case 113:
                    case 152:
                    case 153:
                    case 154:
                    case 155:
                    case 156:
                    case 160:
                    case 161:
                    case 162:
                    case 165:
                    case 166:
                    case 167:
                    case 168:
                    case 169:
                    case 170:
                    case 171:
                    case 172:
                    case 175:
                    case 176:
                    case 177:
                    case 178:
                    case 179:
                    case 180:
                    case 181:
                    case 182:
                    case 183:
                    case 184:
                    case 185:
                    case 186:
                    case 187:
                    case 188:
                    case 189:
                    case 190:
                    case 191:
                    case 192:
                    case 193:
                    case 194:
                    case 198:
                    case 199:
                    case 201:
                    case 202:
                    case 203:
                    case 205:
                    case 206:
                    case 207:
                    case 208:
                    case 209:
                    case 211:
                    {
                        break;
                    }
                    default:
                    {
                        throw new antlr.NoViableAltException(LT(1), getFilename());
                    }
                     }
                    
                    mrhs();
                    if (0==inputState.guessing)
                    {
                        mrhs_AST = returnAST;
                        astFactory.addASTChild(currentAST, returnAST);
                    }
                    if (0==inputState.guessing)
                    {
                        // The dupList copy keeps the stored right-hand side apart from the node
                        // now linked into currentAST.
                        singleAssignment_RHS_AST = astFactory.dupList(mrhs_AST);
                        singleAssignment = true;
                    }
                }
                
                break;
            }
            default:
            {
                throw new antlr.NoViableAltException(LT(1), getFilename());
            }
             }

            // Chooses the final root from the flags: pairwise assignments, the accessor-with-block
            // shape, the extra-comma wrapper, or the children as collected.
            if ( 0==inputState.guessing ) {
                antlr.collections.AST _t=currentAST.root;

                	// Covers a target list with a right-hand side, a plain comma list, and a lone
                	// expression followed by =. When there is neither a right-hand side nor the
                	// accessor shape, _t keeps the collected children.
                	if (singleAssignment && !isMultiAssignment){
                		
                		/*
                		 * the assignment is a single one like a simple assignment
                		 */
                		
                		antlr.collections.AST assign_node =  astFactory.make( (new antlr.ASTArray(1)).add(astFactory.create(ASSIGN,"=")));
                		// expr_node is an EXPR(=) head. The accessor path fills it, while the
                		// pairing path only uses it to start the sibling chain and then drops it.
                		antlr.collections.AST expr_node =  astFactory.make( (new antlr.ASTArray(2)).add(astFactory.create(EXPR,"EXPR")).add(assign_node));
                		
                		// Taken when a comma target followed an expression whose first child is an
                		// assignment node. The result is EXPR holding the bare = node, a copy of
                		// the assignment's left side, and a block node with the original right
                		// side followed by the later targets.
                		if ( isSimpleStatement && expression_AST.getNumberOfChildren() > 0 &&  expression_AST.getFirstChild().Type == ASSIGN  ) {

                			/*
                			 * a accessor definition with code block must exists - it is an improper abstraction from ruby to java
                			 */

                			antlr.collections.AST first = singleExpressionList[ 0 ].getFirstChild().getFirstChild();
                			antlr.collections.AST second = singleExpressionList[ 0 ].getFirstChild().getFirstChild().getNextSibling();
                			expr_node.addChild ( astFactory.dupTree(first) );
                			antlr.collections.AST block_node = astFactory.create(8,"{");
                			block_node.addChild(second);
                			// Targets from index 1 on are appended as stored, without further
                			// copying.
                			for ( int i = 1; i <  singleExpressionList.Count; i++ ) {
                				block_node.addChild(  singleExpressionList[ i ] );
                			}
                			
                			expr_node.addChild(block_node);
                			
                			_t = expr_node;
                		} else {
                			
	                		// With no right-hand side this path produces nothing, and _t stays as
	                		// collected.
	                		if ( singleAssignment_RHS_AST != null ) {
	                			
	                			/*
	                			 * multiple values
	                			 * use EXPR node as a parent value
	                			 */
	                			
	                			List<antlr.collections.AST> rhs_exprs = new  System.Collections.Generic.List<antlr.collections.AST>();
	                			List<antlr.collections.AST> new_exprs =  new System.Collections.Generic.List<antlr.collections.AST>();
	                			
	                			// Each child of the mrhs node is copied and unwrapped one level,
	                			// so rhs_exprs holds the value under each child. prev keeps the
	                			// first child itself, still in its wrapper.
	                			antlr.collections.AST rhsChild = singleAssignment_RHS_AST.getFirstChild();

                                rhs_exprs.Add(astFactory.dupTree(rhsChild).getFirstChild());
	                			// prev is never advanced, so every target without a value of its
	                			// own gets a copy of this first right-hand child. In a, b, c = 1,
	                			// 2, c receives the same first child that supplied a.
	                			antlr.collections.AST prev = rhsChild;
	                			rhsChild = rhsChild.getNextSibling();
	                			
	                			while ( rhsChild != null ) {
	                				rhs_exprs.Add(astFactory.dupTree(rhsChild).getFirstChild());
	                				rhsChild = rhsChild.getNextSibling();
	                			}

                                // A lone array literal on the right is spread so its elements pair
                                // with the targets. For a, b = [1, 2], rhs_exprs becomes what
                                // collectChildren returns for the ARRAY_INIT node.
                                if (rhs_exprs.Count == 1 && rhs_exprs[0] != null && rhs_exprs[0].Type == ARRAY_INIT) {
	                				rhs_exprs = collectChildren(rhs_exprs[0]);
	                			}
	                			
	                			// Each target produces one EXPR(=) per assigned name, and index i
	                			// selects the matching value. For a, b = 1, 2, entry 0 (the EXPR
	                			// copy of a) pairs with 1 and entry 1 (the item b) pairs with 2,
	                			// giving EXPR(=(a,1)) then EXPR(=(b,2)).
	                			for ( int i = 0; i < singleExpressionList.Count; i++ ) {
	                				antlr.collections.AST node = astFactory.dupTree(singleExpressionList[ i ]);
	                				// An EXPR entry contributes its first child as the target, and
	                				// a value that is itself EXPR is unwrapped to its first child.
	                				if ( EXPR == node.Type ) {
                                        antlr.collections.AST assignNode = astFactory.make((new antlr.ASTArray(1)).add(astFactory.create(ASSIGN, "=")));
	                					assignNode.addChild(node.getFirstChild());
                                        antlr.collections.AST exprNode = astFactory.make((new antlr.ASTArray(1)).add(astFactory.create(EXPR, "EXPR")));
	                					exprNode.addChild(assignNode);
	                					antlr.collections.AST value = null;
	                					if ( i < rhs_exprs.Count && rhs_exprs[i] != null ) {
	                						value = rhs_exprs[i].Type == EXPR ? rhs_exprs[i].getFirstChild() : rhs_exprs[i];
	                					} else {
	                						value = prev;
	                					}
	                					
	                					assignNode.addChild(astFactory.dupTree(value));
	                					
	                					new_exprs.Add(exprNode);
	                				} else if ( NESTED_LHS == node.Type ){
	                					List<antlr.collections.AST> nested_exprs = collectChildren(node);
	                					List<antlr.collections.AST> nested_rhs_exprs =  new System.Collections.Generic.List<antlr.collections.AST>();
	                					if ( i >= rhs_exprs.Count || rhs_exprs[i] == null ) {
	                						// No value of its own: every target in the group receives prev.
	                					} else if ( rhs_exprs[i].Type != EXPR && rhs_exprs[i].Type != ARRAY_INIT ) {
	                						nested_rhs_exprs.Add(rhs_exprs[i]);
	                					} else {
	                						nested_rhs_exprs = collectChildren(rhs_exprs[i]);
	                					}
	                					
	                					// Builds one assignment per nested target; a UNARY_STAR
	                					// target is stripped to its operand.
	                					for ( int j = 0; j < nested_exprs.Count; j++ ) {

                                            antlr.collections.AST assignNode = astFactory.make((new antlr.ASTArray(1)).add(astFactory.create(ASSIGN, "=")));
                                            antlr.collections.AST exprNode = astFactory.make((new antlr.ASTArray(1)).add(astFactory.create(EXPR, "EXPR")));
                                            exprNode.addChild(assignNode);
	                						if (nested_exprs[j].Type != UNARY_STAR) {
                                                assignNode.addChild(astFactory.dupTree(nested_exprs[j]));
	                						} else {
                                                assignNode.addChild(astFactory.dupTree(nested_exprs[j].getFirstChild()));
	                						}
	                						
	                						// Nested targets beyond the available values get prev.
	                						// If the group's value is ARRAY_INIT collecting to 1
	                						// and 2, the first nested target gets 1, the second
	                						// gets 2, and a third would get prev.
	                						if (j < nested_rhs_exprs.Count) {
	                							antlr.collections.AST nested_rhs_expr = rhs_exprs[i];
	                							// A splatted nested target gathers value j through
	                							// the last into a new ARRAY_INIT node. With values
	                							// 1, 2, 3 and the star at j = 1, it receives 2 and
	                							// 3; these nodes are attached without copying.
	                							if ( nested_exprs[j].Type == UNARY_STAR ) {
		                							antlr.collections.AST array_init = astFactory.create(ARRAY_INIT, "[");
		                							for ( int k = j; k < nested_rhs_exprs.Count; k++ ) {
		                								array_init.addChild(nested_rhs_exprs[k]);
		                							}
		                							assignNode.addChild(array_init);
	                							} else if ( nested_rhs_expr.Type == ARRAY_INIT ) {
	                								var value = nested_rhs_exprs[j].Type == EXPR ? nested_rhs_exprs[j].getFirstChild() : nested_rhs_exprs[j];
	                								assignNode.addChild(astFactory.dupTree(value));
	                							} else {
	                								var value = nested_rhs_expr.Type == EXPR ? nested_rhs_expr.getFirstChild() : nested_rhs_expr;
	                								assignNode.addChild(astFactory.dupTree(value));
	                							}
                                            } else {
                                                assignNode.addChild(astFactory.dupTree(prev));
                                            }
	                						new_exprs.Add(exprNode);
	                					}
	                				} else {
                                        antlr.collections.AST assignNode = astFactory.make((new antlr.ASTArray(1)).add(astFactory.create(ASSIGN, "=")));
                                        antlr.collections.AST exprNode = astFactory.make((new antlr.ASTArray(1)).add(astFactory.create(EXPR, "EXPR")));
	                					exprNode.addChild(assignNode);
	                					assignNode.addChild(astFactory.dupTree(node));
	                					// Both an index past the values and a null value at a
	                					// valid index fall back to prev.
	                					if ( i < rhs_exprs.Count ) {
	                						antlr.collections.AST value = null;
	                						if ( rhs_exprs[i] != null ) {
		                						value = rhs_exprs[i].Type == EXPR ? rhs_exprs[i].getFirstChild() : rhs_exprs[i];
		                					} else {
		                						value = prev;
		                					}
		                					
		                					assignNode.addChild(astFactory.dupTree(value));
	                					} else {
	                						assignNode.addChild(astFactory.dupTree(prev));
	                					}
	                					
	                					new_exprs.Add(exprNode);
	                				}
	                			}
	                			
	                			// Links the new assignments as a sibling chain after expr_node. _t
	                			// then takes the first of them, so the head expr_node is not part
	                			// of the result, and _t is null if nothing was produced.
	                			if ( new_exprs.Count > 0 ) {
	                				antlr.collections.AST tmp = new_exprs[ 0 ];
	                				expr_node.setNextSibling( tmp );
	                				for ( int i = 1; i < new_exprs.Count; i++ ) {
	                					tmp.setNextSibling(new_exprs[i]);
	                					tmp = new_exprs[i];
	                				}
	                			}
	                			
	                			_t = expr_node.getNextSibling();
	                			
	                		}
                		}
                		
                	} else if ( singleAssignment ) {
                		// A trailing-comma list such as a, = x keeps its collected children,
                		// placed under a MULTIPLE_ASSIGN_WITH_EXTRA_COMMA root instead of being
                		// paired.
                		if ( isMultiAssignment ) {
                			_t = astFactory.make( (new antlr.ASTArray(2)).add(astFactory.create(MULTIPLE_ASSIGN_WITH_EXTRA_COMMA,"MULTIPLE_ASSIGN_WITH_EXTRA_COMMA")).add(_t));
                		}
                	}
                	
                	
                	// Installs the chosen root. When _t heads a chain of EXPR nodes, the rest of
                	// the chain stays attached as siblings of the root.
                	currentAST.root = _t;
			if ( (null != _t) && (null != _t.getFirstChild()) )
				currentAST.child = _t.getFirstChild();
			else
				currentAST.child = _t;
			currentAST.advanceChildToEnd();
                }

            // The result is handed to the caller through returnAST.
            statementWithoutModifier_AST = currentAST.root;
            returnAST = statementWithoutModifier_AST;
            // The pair goes back through PutInstance only on a normal return; an exception thrown
            // above leaves before this line.
            antlr.ASTPair.PutInstance(currentAST);

    }

    /// <summary>
    /// Parses an andorExpression and rewrites its root. It reads isInExpr, and it may reset
    /// createExprNode to true.
    /// </summary>
    public void expression() {
        returnAST = null;
		antlr.ASTPair currentAST = antlr.ASTPair.GetInstance();
		antlr.collections.AST expression_AST = null;
		antlr.collections.AST expression_AST_in = null;

            
            andorExpression();
            if (0==inputState.guessing)
            {
                expression_AST_in = returnAST;
                astFactory.addASTChild(currentAST, returnAST);
            }
            if ( 0==inputState.guessing ) {
                antlr.collections.AST _t = currentAST.root;

                /*
                 * convert raise to throw ( ruby exception is not supported )
                 */

                if ( null != _t ) {

                    // Any root whose text begins with raise is replaced by a bare THROW node,
                    // which drops its children.
                    if ( _t.ToString().StartsWith("raise") ) {
                        _t = astFactory.make( (new antlr.ASTArray(1)).add(astFactory.create(THROW,"throw")));
                    } else if ( _t.Type == 6 ) {
                        antlr.collections.AST rooToken = _t.getFirstChild();
                        if ( null !=  rooToken && rooToken.ToString().Equals("raise") ) {
                            // The thrown value is the first child of the next sibling of that
                            // first child.
                            antlr.collections.AST exceptionToken = rooToken.getNextSibling().getFirstChild();
                            _t = astFactory.make( (new antlr.ASTArray(2)).add(astFactory.create(THROW,"throw")).add(exceptionToken));
                         } else if ( null != rooToken && ( rooToken.ToString().Equals("public")
                                || rooToken.ToString().Equals("private")
                                || rooToken.ToString().Equals("protected") ) ) {

                             // A public, private or protected first child becomes a node whose
                             // type getToken returns for that text. Its only child is the first
                             // child of the following sibling, which is then detached from the
                             // original.
                             antlr.collections.AST vTypeNode = astFactory.create(getToken(rooToken.ToString()), rooToken.ToString());
                             if (null != rooToken.getNextSibling()) {
                                 vTypeNode.addChild(rooToken.getNextSibling().getFirstChild());
                                 rooToken.setNextSibling(null);
                             }

                             _t=vTypeNode;

                         } else if ( null != rooToken && rooToken.Type == DOT
                         	&& ( rooToken.getFirstChild().getNextSibling().ToString().Equals("each") ||
                         		rooToken.getFirstChild().getNextSibling().ToString().StartsWith("each_") ) ) {
                         		
                         		//as of each method call
                         		
                         		antlr.collections.AST forNode = astFactory.make( (new antlr.ASTArray(1)).add(astFactory.create(FOR,"for")) );
                         		// A DOT first child whose second child's text is each, or starts
                         		// with each_, becomes FOR(FOR_EACH_CLAUSE(PARAMETER_DEF(MODIFIERS,
                         		// TYPE, variable), EXPR(receiver)), {statements}).
                         		antlr.collections.AST forClauseNode = astFactory.make( (new antlr.ASTArray(1)).add(astFactory.create(FOR_EACH_CLAUSE,"FOR_EACH_CLAUSE")) );
                         		antlr.collections.AST varNode = astFactory.create(PARAMETER_DEF,"PARAMETER_DEF");
                         		
                         		antlr.collections.AST modNode = astFactory.create(MODIFIERS,"MODIFIERS");
                         		antlr.collections.AST typeNode = astFactory.create(TYPE,"TYPE");
                         		
                         		// The variable is read three levels under the sibling after the
                         		// DOT node. If nothing is there, the same path is followed under
                         		// the next sibling.
                         		antlr.collections.AST blockVar = rooToken.getNextSibling().getFirstChild().getFirstChild().getFirstChild();
                         		
                         		if ( blockVar == null ) {
                         			blockVar = rooToken.getNextSibling().getNextSibling().getFirstChild().getFirstChild().getFirstChild();
                         		}
                         		
                         		// dupTree copies the receiver and its children but not its
                         		// sibling, so the method name stays out of the loop expression.
                         		antlr.collections.AST expr = astFactory.dupTree(rooToken.getFirstChild());
                         		antlr.collections.AST stmts = null;
                         		// With only one sibling after the DOT node, the body comes from
                         		// that sibling; otherwise it comes from the second. In both cases
                         		// it is the node right after the variable on the same path.
                         		if ( rooToken.getNextSibling().getNextSibling() == null ) {
                         			stmts = rooToken.getNextSibling().getFirstChild().getFirstChild().getFirstChild().getNextSibling();
								} else {
									stmts = rooToken.getNextSibling().getNextSibling().getFirstChild().getFirstChild().getFirstChild().getNextSibling();
								}
                         		
                         		// MODIFIERS and TYPE are left empty; only the variable node
                         		// carries a name.
                         		varNode.addChild(modNode);
                         		varNode.addChild(typeNode);
                         		varNode.addChild(astFactory.dupTree(blockVar));
                         		
                         		forClauseNode.addChild( varNode );
                         		forClauseNode.addChild( astFactory.make( (new antlr.ASTArray(2)).add(astFactory.create(EXPR,"EXPR")).add(expr) ));
                         		
                         		forNode.addChild( forClauseNode );
                         		
                         		forNode.addChild( astFactory.make( (new antlr.ASTArray(2)).add(astFactory.create(8,"{")).add(stmts) ));
                         		
                         		
                         		_t = forNode;

                         } else {
                            // Any other type-6 root is wrapped in EXPR.
                            _t = astFactory.make( (new antlr.ASTArray(2)).add(astFactory.create(EXPR,"EXPR")).add(_t));
                         }
                        
                    } else {
                    	// Roots other than type 6 are wrapped in EXPR unless the text is return or
                    	// isInExpr is set. A false createExprNode skips the wrap once and is reset
                    	// to true, so only that one expression goes unwrapped.
                    	if ( ! _t.ToString().Equals("return")
                    		&& ! isInExpr ) {
                    		if ( createExprNode ) {
                    			_t = astFactory.make( (new antlr.ASTArray(2)).add(astFactory.create(EXPR,"EXPR")).add(_t));
                    		} else {
                    			createExprNode = true;
                    		}
                    	}
                    }
                   
                }

        

                        // Don't insert the andorExpression into parse tree, instead just make it be the root node.
                        currentAST.root = _t;
			if ( (null != _t) && (null != _t.getFirstChild()) )
				currentAST.child = _t.getFirstChild();
			else
				currentAST.child = _t;
			currentAST.advanceChildToEnd();

            }
            // The possibly rewritten root returns through returnAST before the ASTPair is handed
            // back.
            expression_AST = currentAST.root;
            returnAST = expression_AST;
            antlr.ASTPair.PutInstance(currentAST);

    }

}
