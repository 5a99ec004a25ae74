/*
 * Parses one Ruby command and leaves its tree in returnAST. A command is either a receiver
 * expression with optional unparenthesised arguments and an optional block, or a return, break or
 * next keyword with optional arguments. In the receiver path the local c, read from
 * can_be_command_ right after dotColonOrArrayAccess, decides whether arguments may follow; c is
 * set to 2 once arguments are read, and that in turn allows a block. When not guessing, the tree
 * is then rewritten: throw, catch and attr_accessor/attr_reader/attr_writer calls become GotoStmt,
 * LabeledStmt or PROPERTY_DECL nodes, IMPORT nodes take in their argument, and other calls become
 * METHOD_CALL nodes. For the special forms the shared createExprNode field is cleared.
 */
using System;
public partial class RubyParserBase : antlr.LLkParser
{
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void command() {
        // The whole rule runs only when this check passes. When it fails, the method returns at
        // once: no tokens are consumed and returnAST keeps the value it had before the call.
        if (RuntimeGuard.Checker.IsAllowed(8412)) {
            // Cleared first so that a failed or guessing parse does not pass on a tree left over
            // from an earlier rule.
            returnAST = null;
            // Pooled pair that collects the root and the last child while the tree is built; it is
            // handed back with PutInstance at the end of a normal run.
            antlr.ASTPair currentAST = antlr.ASTPair.GetInstance();
            // The rule's result. It is read back from currentAST.root after each path and may be
            // replaced wholesale by the rewrite below.
            antlr.collections.AST command_AST_in = null;
            // The receiver tree from dotColonOrArrayAccess. The METHOD_CALL and IMPORT rewrites
            // both duplicate it rather than reuse it.
            antlr.collections.AST obj_AST = null;
            antlr.collections.AST args_AST = null;
            // Set once unparenthesised arguments have been parsed outside guessing. It selects the
            // identifier-specific rewrites below.
            bool tmp36_AST = false;
            // Set only when the keyword is return. It is passed as the second flag when the
            // keyword's arguments are parsed.
            bool tmp39_AST = false;
            // Set once a block has been parsed outside guessing. It alone is enough to trigger the
            // rewrite section.
            bool tmp41_AST = false;
            // Command level. It stays 0 during guessing, because it is only assigned from
            // can_be_command_ when not guessing. Any value above 0 allows arguments, and a value
            // above 1 allows a block. For example, with can_be_command_ == 1 and an argument token
            // next, the arguments are read, c becomes 2, and a following do or { block is then
            // accepted.
            int c = 0;
            // Private copy of the argument tree. The catch, METHOD_CALL and IMPORT rewrites read
            // from it.
            antlr.collections.AST time_AST = null;
            // Block tree. It stays null when no block follows, so METHOD_CALL receives no block
            // child in that case.
            antlr.collections.AST block_AST = null;
            // Picks the path from the first lookahead token: the numbered token types start a
            // receiver expression, and the return, break and next keywords start a jump statement.
            switch (LA(1)) {
                case 40: case 63: case 75:
                case 95: case 96: case 98:
                case 99: case 102: case 107:
                case 108: case 109: case 110:
                case 160: case 161: case 162:
                case 165: case 166: case 167:
                case 168: case 169: case 170:
                case 171: case 172: case 175:
                case 176: case 177: case 178:
                case 179: case 180: case 181:
                case 182: case 183: case 184:
                case 185: case 186: case 187:
                case 188: case 189: case 190:
                case 191: case 192: case 193:
                case 194: case 198: case 199:
                case 201: case 202: case 203:
                case 205: case 206: case 207:
                case 208: case 209: case 211:
                {
                    // Parses the receiver or callee expression. It is added as the first child, so
                    // the argument tree becomes its next sibling, which the throw rewrite relies
                    // on.
                    dotColonOrArrayAccess();
                    if (0 == inputState.guessing) {
                        obj_AST = (antlr.collections.AST)returnAST;
                        astFactory.addASTChild(currentAST, returnAST);
                    }
                    if (0 == inputState.guessing) {
                        // Snapshot of the receiver's command level. It must be read straight after
                        // the receiver is parsed, before any further sub-rule can change
                        // can_be_command_.
                        c = can_be_command_;
                    }
                    // Arguments are taken only when the next token can start an argument and the
                    // receiver allows a command (c > 0). With c == 0 an identifier or literal is
                    // left for the follow check below, where it is also accepted.
                    if ((LA(1) == CONSTANT || LA(1) == LAMBDA || LA(1) == EMPTY_ARRAY || LA(1) == REST_ARG_PREFIX ||
                         LA(1) == LPAREN_WITH_NO_LEADING_SPACE || LA(1) == LPAREN || LA(1) == IDENTIFIER || LA(1) == FUNCTION ||
                         LA(1) == GLOBAL_VARIABLE || LA(1) == COLON_WITH_NO_FOLLOWING_SPACE || LA(1) == INSTANCE_VARIABLE ||
                         LA(1) == CLASS_VARIABLE || LA(1) == UNARY_PLUS_MINUS_METHOD_NAME || LA(1) == LITERAL_not ||
                         LA(1) == BNOT || LA(1) == NOT || LA(1) == LITERAL_return || LA(1) == LITERAL_break ||
                         LA(1) == LITERAL_next || LA(1) == EMPTY_ARRAY_ACCESS || LA(1) == UNARY_PLUS || LA(1) == UNARY_MINUS ||
                         LA(1) == BLOCK_ARG_PREFIX || LA(1) == LITERAL_nil || LA(1) == LITERAL_true || LA(1) == LITERAL_false ||
                         LA(1) == LITERAL___FILE__ || LA(1) == LITERAL___LINE__ || LA(1) == DOUBLE_QUOTE_STRING ||
                         LA(1) == SINGLE_QUOTE_STRING || LA(1) == STRING_BEFORE_EXPRESSION_SUBSTITUTION || LA(1) == REGEX ||
                         LA(1) == REGEX_BEFORE_EXPRESSION_SUBSTITUTION || LA(1) == COMMAND_OUTPUT ||
                         LA(1) == COMMAND_OUTPUT_BEFORE_EXPRESSION_SUBSTITUTION || LA(1) == W_ARRAY || LA(1) == INTEGER ||
                         LA(1) == HEX || LA(1) == BINARY || LA(1) == OCTAL || LA(1) == FLOAT || LA(1) == ASCII_VALUE ||
                         LA(1) == LITERAL_self || LA(1) == LITERAL_super || LA(1) == LEADING_COLON2 || LA(1) == LITERAL_retry ||
                         LA(1) == LITERAL_yield || LA(1) == LITERAL_redo || LA(1) == LAMBDA_OPER || LA(1) == LBRACK ||
                         LA(1) == LCURLY_HASH || LA(1) == LITERAL_begin || LA(1) == LITERAL_if || LA(1) == LITERAL_unless ||
                         LA(1) == LITERAL_case || LA(1) == LITERAL_for || LA(1) == LITERAL_while || LA(1) == LITERAL_until ||
                         LA(1) == LITERAL_module || LA(1) == LITERAL_class || LA(1) == LITERAL_def || LA(1) == 211) && c > 0) {
                        // Both flags are false here. The return path uses the same call with its
                        // own flag.
                        methodInvocationArgumentWithoutParen(false,false);
                        if (0 == inputState.guessing) {
                            args_AST = (antlr.collections.AST)returnAST;
                            astFactory.addASTChild(currentAST, returnAST);
                        }
                        if (0==inputState.guessing) {
                            tmp36_AST = true;
                            // A separate copy of the arguments is kept, so the rewrite can hang it
                            // under a new node. The original stays attached, with its sibling
                            // link, to the tree built so far.
                            time_AST = (antlr.collections.AST)astFactory.dupTree(args_AST);
                            // Marks the statement as a full command with arguments, which allows a
                            // block and lets the isNotAssign test below apply.
                            c = 2;
                        }
                    }
                    else if (!(LA(1) == 1 || LA(1) == CONSTANT || LA(1) == LAMBDA || LA(1) == EMPTY_ARRAY || LA(1) == SEMI ||
                               LA(1) == LINE_BREAK || LA(1) == IF_MODIFIER || LA(1) == UNLESS_MODIFIER || LA(1) == WHILE_MODIFIER ||
                               LA(1) == UNTIL_MODIFIER || LA(1) == RESCUE_MODIFIER || LA(1) == LCURLY_BLOCK || LA(1) == RCURLY ||
                               LA(1) == COMMA || LA(1) == REST_ARG_PREFIX || LA(1) == ASSIGN || LA(1) == ASSIGN_WITH_NO_LEADING_SPACE ||
                               LA(1) == LPAREN_WITH_NO_LEADING_SPACE || LA(1) == LPAREN || LA(1) == RPAREN || LA(1) == IDENTIFIER ||
                               LA(1) == FUNCTION || LA(1) == GLOBAL_VARIABLE || LA(1) == LITERAL_do || LA(1) == LITERAL_end ||
                               LA(1) == BOR || LA(1) == LOGICAL_OR || LA(1) == COLON_WITH_NO_FOLLOWING_SPACE || LA(1) == INSTANCE_VARIABLE ||
                               LA(1) == CLASS_VARIABLE || LA(1) == UNARY_PLUS_MINUS_METHOD_NAME || LA(1) == LITERAL_and || LA(1) == LITERAL_or ||
                               LA(1) == LITERAL_not || LA(1) == QUESTION || LA(1) == COLON || LA(1) == PLUS_ASSIGN ||
                               LA(1) == MINUS_ASSIGN || LA(1) == STAR_ASSIGN || LA(1) == DIV_ASSIGN || LA(1) == MOD_ASSIGN ||
                               LA(1) == POWER_ASSIGN || LA(1) == BAND_ASSIGN || LA(1) == BXOR_ASSIGN || LA(1) == BOR_ASSIGN ||
                               LA(1) == LEFT_SHIFT_ASSIGN || LA(1) == RIGHT_SHIFT_ASSIGN || LA(1) == LOGICAL_AND_ASSIGN || LA(1) == LOGICAL_OR_ASSIGN ||
                               LA(1) == INCLUSIVE_RANGE || LA(1) == EXCLUSIVE_RANGE || LA(1) == LOGICAL_AND || LA(1) == COMPARE ||
                               LA(1) == EQUAL || LA(1) == CASE_EQUAL || LA(1) == NOT_EQUAL || LA(1) == REGEX_MATCH ||
                               LA(1) == REGEX_NOMATCH || LA(1) == LTT || LA(1) == GT || LA(1) == LE || LA(1) == GE ||
                               LA(1) == BXOR || LA(1) == BAND || LA(1) == LEFT_SHIFT || LA(1) == RIGHT_SHIFT || LA(1) == PLUS ||
                               LA(1) == MINUS || LA(1) == STAR || LA(1) == DIV || LA(1) == MOD || LA(1) == POWER ||
                               LA(1) == BNOT || LA(1) == NOT || LA(1) == LITERAL_return || LA(1) == LITERAL_break || LA(1) == LITERAL_next ||
                               LA(1) == RBRACK || LA(1) == EMPTY_ARRAY_ACCESS || LA(1) == UNARY_PLUS || LA(1) == UNARY_MINUS || LA(1) == ASSOC ||
                               LA(1) == BLOCK_ARG_PREFIX || LA(1) == LITERAL_nil || LA(1) == LITERAL_true || LA(1) == LITERAL_false ||
                               LA(1) == LITERAL___FILE__ || LA(1) == LITERAL___LINE__ || LA(1) == DOUBLE_QUOTE_STRING || LA(1) == SINGLE_QUOTE_STRING ||
                               LA(1) == STRING_BEFORE_EXPRESSION_SUBSTITUTION || LA(1) == REGEX || LA(1) == REGEX_BEFORE_EXPRESSION_SUBSTITUTION ||
                               LA(1) == COMMAND_OUTPUT || LA(1) == COMMAND_OUTPUT_BEFORE_EXPRESSION_SUBSTITUTION || LA(1) == W_ARRAY ||
                               LA(1) == INTEGER || LA(1) == HEX || LA(1) == BINARY || LA(1) == OCTAL || LA(1) == FLOAT || LA(1) == ASCII_VALUE ||
                               LA(1) == LITERAL_self || LA(1) == LITERAL_super || LA(1) == LEADING_COLON2 || LA(1) == LITERAL_retry ||
                               LA(1) == LITERAL_yield || LA(1) == LITERAL_redo || LA(1) == LAMBDA_OPER || LA(1) == LBRACK || LA(1) == LCURLY_HASH ||
                               LA(1) == LITERAL_rescue || LA(1) == LITERAL_else || LA(1) == LITERAL_ensure || LA(1) == LITERAL_begin ||
                               LA(1) == LITERAL_if || LA(1) == LITERAL_elsif || LA(1) == LITERAL_unless || LA(1) == LITERAL_case ||
                               LA(1) == LITERAL_for || LA(1) == LITERAL_while || LA(1) == LITERAL_until || LA(1) == LITERAL_module ||
                               LA(1) == LITERAL_class || LA(1) == LITERAL_def || LA(1) == 211 || LA(1) == LITERAL_then ||
                               LA(1) == LITERAL_when || LA(1) == DO_IN_CONDITION)) {
                        // Any token outside the set that may legally follow a command ends the
                        // parse with an error. Tokens in the set are left unconsumed for the
                        // caller's rules.
                        throw new antlr.NoViableAltException(LT(1), getFilename());
                    }
                    // A brace or do block is taken only at level 2 or higher. At level 1 without
                    // arguments the same tokens are in the follow set and stay unconsumed.
                    if ((LA(1) == LCURLY_BLOCK || LA(1) == LITERAL_do) && c > 1) {
                        codeBlock();
                        if (0 == inputState.guessing) {
                            block_AST = (antlr.collections.AST)returnAST;
                            astFactory.addASTChild(currentAST, returnAST);
                        }
                        if (0==inputState.guessing) {
                            tmp41_AST = true;
                            // block_AST is replaced by its copy, while the original remains
                            // attached in currentAST.
                            block_AST = (antlr.collections.AST)astFactory.dupTree(block_AST);
                        }
                    }
                    else if (!(LA(1) == 1 || LA(1) == CONSTANT || LA(1) == LAMBDA || LA(1) == EMPTY_ARRAY || LA(1) == SEMI ||
                               LA(1) == LINE_BREAK || LA(1) == IF_MODIFIER || LA(1) == UNLESS_MODIFIER || LA(1) == WHILE_MODIFIER ||
                               LA(1) == UNTIL_MODIFIER || LA(1) == RESCUE_MODIFIER || LA(1) == LCURLY_BLOCK || LA(1) == RCURLY ||
                               LA(1) == COMMA || LA(1) == REST_ARG_PREFIX || LA(1) == ASSIGN || LA(1) == ASSIGN_WITH_NO_LEADING_SPACE ||
                               LA(1) == LPAREN_WITH_NO_LEADING_SPACE || LA(1) == LPAREN || LA(1) == RPAREN || LA(1) == IDENTIFIER ||
                               LA(1) == FUNCTION || LA(1) == GLOBAL_VARIABLE || LA(1) == LITERAL_do || LA(1) == LITERAL_end ||
                               LA(1) == BOR || LA(1) == LOGICAL_OR || LA(1) == COLON_WITH_NO_FOLLOWING_SPACE || LA(1) == INSTANCE_VARIABLE ||
                               LA(1) == CLASS_VARIABLE || LA(1) == UNARY_PLUS_MINUS_METHOD_NAME || LA(1) == LITERAL_and || LA(1) == LITERAL_or ||
                               LA(1) == LITERAL_not || LA(1) == QUESTION || LA(1) == COLON || LA(1) == PLUS_ASSIGN ||
                               LA(1) == MINUS_ASSIGN || LA(1) == STAR_ASSIGN || LA(1) == DIV_ASSIGN || LA(1) == MOD_ASSIGN ||
                               LA(1) == POWER_ASSIGN || LA(1) == BAND_ASSIGN || LA(1) == BXOR_ASSIGN || LA(1) == BOR_ASSIGN ||
                               LA(1) == LEFT_SHIFT_ASSIGN || LA(1) == RIGHT_SHIFT_ASSIGN || LA(1) == LOGICAL_AND_ASSIGN || LA(1) == LOGICAL_OR_ASSIGN ||
                               LA(1) == INCLUSIVE_RANGE || LA(1) == EXCLUSIVE_RANGE || LA(1) == LOGICAL_AND || LA(1) == COMPARE ||
                               LA(1) == EQUAL || LA(1) == CASE_EQUAL || LA(1) == NOT_EQUAL || LA(1) == REGEX_MATCH ||
                               LA(1) == REGEX_NOMATCH || LA(1) == LTT || LA(1) == GT || LA(1) == LE || LA(1) == GE ||
                               LA(1) == BXOR || LA(1) == BAND || LA(1) == LEFT_SHIFT || LA(1) == RIGHT_SHIFT || LA(1) == PLUS ||
                               LA(1) == MINUS || LA(1) == STAR || LA(1) == DIV || LA(1) == MOD || LA(1) == POWER ||
                               LA(1) == BNOT || LA(1) == NOT || LA(1) == LITERAL_return || LA(1) == LITERAL_break || LA(1) == LITERAL_next ||
                               LA(1) == RBRACK || LA(1) == EMPTY_ARRAY_ACCESS || LA(1) == UNARY_PLUS || LA(1) == UNARY_MINUS || LA(1) == ASSOC ||
                               LA(1) == BLOCK_ARG_PREFIX || LA(1) == LITERAL_nil || LA(1) == LITERAL_true || LA(1) == LITERAL_false ||
                               LA(1) == LITERAL___FILE__ || LA(1) == LITERAL___LINE__ || LA(1) == DOUBLE_QUOTE_STRING || LA(1) == SINGLE_QUOTE_STRING ||
                               LA(1) == STRING_BEFORE_EXPRESSION_SUBSTITUTION || LA(1) == REGEX || LA(1) == REGEX_BEFORE_EXPRESSION_SUBSTITUTION ||
                               LA(1) == COMMAND_OUTPUT || LA(1) == COMMAND_OUTPUT_BEFORE_EXPRESSION_SUBSTITUTION || LA(1) == W_ARRAY ||
                               LA(1) == INTEGER || LA(1) == HEX || LA(1) == BINARY || LA(1) == OCTAL || LA(1) == FLOAT || LA(1) == ASCII_VALUE ||
                               LA(1) == LITERAL_self || LA(1) == LITERAL_super || LA(1) == LEADING_COLON2 || LA(1) == LITERAL_retry ||
                               LA(1) == LITERAL_yield || LA(1) == LITERAL_redo || LA(1) == LAMBDA_OPER || LA(1) == LBRACK || LA(1) == LCURLY_HASH ||
                               LA(1) == LITERAL_rescue || LA(1) == LITERAL_else || LA(1) == LITERAL_ensure || LA(1) == LITERAL_begin ||
                               LA(1) == LITERAL_if || LA(1) == LITERAL_elsif || LA(1) == LITERAL_unless || LA(1) == LITERAL_case ||
                               LA(1) == LITERAL_for || LA(1) == LITERAL_while || LA(1) == LITERAL_until || LA(1) == LITERAL_module ||
                               LA(1) == LITERAL_class || LA(1) == LITERAL_def || LA(1) == 211 || LA(1) == LITERAL_then ||
                               LA(1) == LITERAL_when || LA(1) == DO_IN_CONDITION)) {
                        throw new antlr.NoViableAltException(LT(1), getFilename());
                    }
                    // The rewrite reshapes only trees that were actually built. While guessing,
                    // nothing was attached, so it is skipped.
                    if (0 == inputState.guessing) {
                        command_AST_in = (antlr.collections.AST)currentAST.root;
                        // Rewrites when arguments or a block were read, or when the level is 2 and
                        // the next token passes isNotAssign. In that last case with no arguments,
                        // the inner branches do nothing and only the root and child reset below
                        // takes effect.
                        if (tmp36_AST || tmp41_AST || (2 == c && isNotAssign(LA(1)) )) {
                            antlr.collections.AST tmp, v;
                            string method;
                            antlr.collections.AST an_array;
                            antlr.collections.AST elem;
                            antlr.collections.AST access_array;
                            // The identifier-specific forms all need parsed arguments. A block
                            // alone leaves the tree unchanged here.
                            if (tmp36_AST) {
                                tmp = command_AST_in;
                                // A node of type 9 with the text throw becomes a GotoStmt node.
                                if( tmp.Type == 9 &&
                                    tmp.getText().Equals("throw") ) {
                                    // The target is taken three levels below the first argument,
                                    // reached through the receiver's sibling. If that level is
                                    // empty, it is taken one level higher. The target node becomes
                                    // both the GotoStmt's text source and its child.
                                    v = (antlr.collections.AST)tmp.getNextSibling().getFirstChild().getFirstChild().getFirstChild();
                                    if (null == v)
                                        v = tmp.getNextSibling().getFirstChild().getFirstChild();
                                    // make treats the first array element as the root and the rest
                                    // as its children, giving GotoStmt(v).
                                    command_AST_in = (antlr.collections.AST)astFactory.make( (new antlr.collections.AST[] { astFactory.create(GotoStmt, v.getText()),v}));
                                    createExprNode = false;
                                }
                                else if ( tmp.Type == 9 &&
                                          tmp.getText().Equals("catch") ) {
                                    // Same descent as for throw, but through the time_AST copy
                                    // instead of the attached sibling.
                                    v = (antlr.collections.AST)time_AST.getFirstChild().getFirstChild().getFirstChild();
                                    if (null == v)
                                        v = time_AST.getFirstChild().getFirstChild();
                                    string label_name = "";
                                    // For a SYMBOL node the label is the text of its first child;
                                    // for any other node it is the node's own text.
                                    if (v.Type == SYMBOL) {
                                        label_name = v.getFirstChild().getText();
                                    } else {
                                        label_name = v.getText();
                                    }
                                    // The label node starts without children; the body is added
                                    // next.
                                    antlr.collections.AST lab = (antlr.collections.AST)astFactory.make( (new antlr.collections.AST[] { astFactory.create(LabeledStmt, label_name)}));
                                    // The block's first child becomes the body. Without a block, a
                                    // single node of type 8 with text { stands in as the body.
                                    if (null != block_AST)
                                        lab.addChild(block_AST.getFirstChild());
                                    else
                                        lab.addChild(astFactory.create(8, "{"));
                                    command_AST_in = (antlr.collections.AST)lab;
                                    createExprNode = false;
                                }
                                else if ( tmp.Type == 9 &&
                                        (tmp.getText().Equals("attr_accessor") ||
                                          tmp.getText().Equals("attr_reader" ) ||
                                          tmp.getText().Equals("attr_writer" ))   )  {
                                    // attr_reader maps to get and attr_writer to set.
                                    // attr_accessor gives the empty string, which later means both
                                    // accessors are emitted.
                                    method = tmp.getText().Equals( "attr_reader" ) ? "get" : tmp.getText().Equals( "attr_writer" ) ? "set" : "";
                                    an_array = (antlr.collections.AST)astFactory.make((new antlr.collections.AST[] {astFactory.create(ACCESSOR, method)}));
                                    // PROPERTIES is only a collecting root. It is dropped at the
                                    // end, where only its first child is returned.
                                    access_array = (antlr.collections.AST)astFactory.make((new antlr.collections.AST[] { astFactory.create(PROPERTIES, "PROPERTIES")}));
                                    // The first argument element. Each element's property name
                                    // sits two levels below it.
                                    elem = tmp.getNextSibling().getFirstChild();
                                    antlr.collections.AST access;
                                    
                                    access = (antlr.collections.AST)astFactory.make((new antlr.collections.AST[] { astFactory.create(PROPERTY_DECL, "PROPERTY_DECL")}));
                                    access.addChild((antlr.collections.AST)astFactory.dupTree(elem.getFirstChild().getFirstChild()));
                                    
                                    // attr_accessor gives two declarations per name, get then set.
                                    // For example, attr_accessor :a, :b yields four PROPERTY_DECL
                                    // nodes in the order a/get, a/set, b/get, b/set, while
                                    // attr_reader :a yields one, a/get.
                                    if (method.Equals( "" )) {
                                        access.addChild((antlr.collections.AST)astFactory.make((new antlr.collections.AST[] {astFactory.create(ACCESSOR, "get")})));
                                        access_array.addChild(access);
                                        
                                        access = (antlr.collections.AST)astFactory.make((new antlr.collections.AST[] { astFactory.create(PROPERTY_DECL, "PROPERTY_DECL")}));
                                        access.addChild((antlr.collections.AST)astFactory.dupTree(elem.getFirstChild().getFirstChild()));
                                        access.addChild((antlr.collections.AST)astFactory.make((new antlr.collections.AST[] {astFactory.create(ACCESSOR, "set")})));
                                        access_array.addChild(access);
                                    } else {
                                        access.addChild(an_array);
                                        access_array.addChild(access);
                                    }
                                    // Walks the remaining arguments through their sibling links
                                    // and applies the same get/set expansion to each name.
                                    while (null != elem.getNextSibling()) {
                                        elem = (antlr.collections.AST)elem.getNextSibling();
                                        access = (antlr.collections.AST)astFactory.make( (new antlr.collections.AST[] { astFactory.create(PROPERTY_DECL, "PROPERTY_DECL")}));
                                        access.addChild((antlr.collections.AST)astFactory.dupTree(elem.getFirstChild().getFirstChild()));
                                        if (method.Equals( "" )) {
                                            access.addChild((antlr.collections.AST)astFactory.make((new antlr.collections.AST[] {astFactory.create(ACCESSOR, "get")})));
                                            access_array.addChild(access);
                                            
                                            access = (antlr.collections.AST)astFactory.make((new antlr.collections.AST[] { astFactory.create(PROPERTY_DECL, "PROPERTY_DECL")}));
                                            access.addChild((antlr.collections.AST)astFactory.dupTree(elem.getFirstChild().getFirstChild()));
                                            access.addChild((antlr.collections.AST)astFactory.make((new antlr.collections.AST[] {astFactory.create(ACCESSOR, "set")})));
                                            access_array.addChild(access);
                                        } else {
                                            access.addChild(an_array);
                                            access_array.addChild(access);
                                        }

                                    }
                                    createExprNode = false;
                                    // Only the first PROPERTY_DECL is returned. The others follow
                                    // it as siblings, so the result can be a chain of several
                                    // declarations.
                                    command_AST_in = ( antlr.collections.AST )( access_array.getFirstChild() );
                                }
                                else if ( tmp.Type != IMPORT ) {
                                    // An ELIST receiver yields a null result, so currentAST root
                                    // and child both end up null below.
                                    if( tmp.Type != ELIST ) {
                                        antlr.collections.AST mcall;
                                        // Builds METHOD_CALL(receiver copy, argument copy, block).
                                        // The node is created as type 6 with that text.
                                        mcall = (antlr.collections.AST)astFactory.make( (new antlr.collections.AST[] { astFactory.create(6,"METHOD_CALL"),astFactory.dupTree(obj_AST)}));
                                        mcall.addChild( time_AST );
                                        mcall.addChild( block_AST );
                                        command_AST_in = mcall;
                                    }
                                    else
                                        command_AST_in = null;
                                }
                                else {
                                    // For IMPORT, the receiver copy keeps its own node type and
                                    // takes the argument found two levels below the argument copy.
                                    tmp = ( antlr.collections.AST )( astFactory.dupTree(obj_AST));
                                    tmp.addChild( time_AST.getFirstChild().getFirstChild());
                                    command_AST_in = tmp;
                                    createExprNode = false;
                                }
                            }
                        }
                        
                        // Installs the rewritten tree, or the unchanged one, as the root for the
                        // caller.
                        currentAST.root = command_AST_in;
                        
                        // The child pointer starts at the root's first child, or at the root
                        // itself when it has no children or is null. Advancing it to the end
                        // leaves it on the last node of that sibling chain.
                        if ( (null != command_AST_in) &&
                            (null != command_AST_in.getFirstChild()) )
                            currentAST.child = command_AST_in.getFirstChild();
                        else
                            currentAST.child = command_AST_in;
                        currentAST.advanceChildToEnd();
                    }
                    // During guessing this is whatever currentAST holds, since the rewrite and the
                    // child attachments were skipped.
                    command_AST_in = (antlr.collections.AST)currentAST.root;
                    break;
                }
                // Jump keywords become the root of their own tree, and their arguments become its
                // children.
                case LITERAL_return: case LITERAL_break: case LITERAL_next:
                {
                    switch (LA(1)) {
                        case LITERAL_return:
                        {
                            antlr.collections.AST retval_AST = null;
                            // The keyword node is made the root before it is matched, so the
                            // arguments added afterwards hang beneath it.
                            retval_AST = astFactory.create(LT(1));
                            astFactory.makeASTRoot(currentAST, retval_AST);
                            match(LITERAL_return);
                            if( 0==inputState.guessing ) {
                                // Only return sets this flag, and only outside guessing. break and
                                // next always pass false.
                                tmp39_AST = true;
                            }
                            break;
                        }
                        case LITERAL_break:
                        {
                            antlr.collections.AST break_AST = null;
                            break_AST = astFactory.create(LT(1));
                            astFactory.makeASTRoot(currentAST, break_AST);
                            match(LITERAL_break);
                            break;
                        }
                        case LITERAL_next:
                        {
                            antlr.collections.AST next_AST = null;
                            next_AST = astFactory.create(LT(1));
                            astFactory.makeASTRoot(currentAST, next_AST);
                            match(LITERAL_next);
                            break;
                        }
                        default:
                        {
                            throw new antlr.NoViableAltException(LT(1), getFilename());
                        }
                    }
                    // Arguments are optional. Unlike the receiver path, there is no command-level
                    // check, so any token that can start an argument is taken.
                    if (LA(1) == CONSTANT || LA(1) == LAMBDA || LA(1) == EMPTY_ARRAY || LA(1) == REST_ARG_PREFIX ||
                        LA(1) == LPAREN_WITH_NO_LEADING_SPACE || LA(1) == LPAREN || LA(1) == IDENTIFIER || LA(1) == FUNCTION ||
                        LA(1) == GLOBAL_VARIABLE || LA(1) == COLON_WITH_NO_FOLLOWING_SPACE || LA(1) == INSTANCE_VARIABLE ||
                        LA(1) == CLASS_VARIABLE || LA(1) == UNARY_PLUS_MINUS_METHOD_NAME || LA(1) == LITERAL_not ||
                        LA(1) == BNOT || LA(1) == NOT || LA(1) == LITERAL_return || LA(1) == LITERAL_break ||
                        LA(1) == LITERAL_next || LA(1) == EMPTY_ARRAY_ACCESS || LA(1) == UNARY_PLUS || LA(1) == UNARY_MINUS ||
                        LA(1) == BLOCK_ARG_PREFIX || LA(1) == LITERAL_nil || LA(1) == LITERAL_true || LA(1) == LITERAL_false ||
                        LA(1) == LITERAL___FILE__ || LA(1) == LITERAL___LINE__ || LA(1) == DOUBLE_QUOTE_STRING ||
                        LA(1) == SINGLE_QUOTE_STRING || LA(1) == STRING_BEFORE_EXPRESSION_SUBSTITUTION || LA(1) == REGEX ||
                        LA(1) == REGEX_BEFORE_EXPRESSION_SUBSTITUTION || LA(1) == COMMAND_OUTPUT ||
                        LA(1) == COMMAND_OUTPUT_BEFORE_EXPRESSION_SUBSTITUTION || LA(1) == W_ARRAY || LA(1) == INTEGER ||
                        LA(1) == HEX || LA(1) == BINARY || LA(1) == OCTAL || LA(1) == FLOAT || LA(1) == ASCII_VALUE ||
                        LA(1) == LITERAL_self || LA(1) == LITERAL_super || LA(1) == LEADING_COLON2 || LA(1) == LITERAL_retry ||
                        LA(1) == LITERAL_yield || LA(1) == LITERAL_redo || LA(1) == LAMBDA_OPER || LA(1) == LBRACK ||
                        LA(1) == LCURLY_HASH || LA(1) == LITERAL_begin || LA(1) == LITERAL_if || LA(1) == LITERAL_unless ||
                        LA(1) == LITERAL_case || LA(1) == LITERAL_for || LA(1) == LITERAL_while || LA(1) == LITERAL_until ||
                        LA(1) == LITERAL_module || LA(1) == LITERAL_class || LA(1) == LITERAL_def || LA(1) == 211) {
                        // The second flag tells the argument rule whether the keyword was return.
                        methodInvocationArgumentWithoutParen(false,tmp39_AST);
                        if (0 == inputState.guessing) {
                            astFactory.addASTChild(currentAST, returnAST);
                        }
                    }
                    else if (!(LA(1) == 1 || LA(1) == CONSTANT || LA(1) == LAMBDA || LA(1) == EMPTY_ARRAY || LA(1) == SEMI ||
                               LA(1) == LINE_BREAK || LA(1) == IF_MODIFIER || LA(1) == UNLESS_MODIFIER || LA(1) == WHILE_MODIFIER ||
                               LA(1) == UNTIL_MODIFIER || LA(1) == RESCUE_MODIFIER || LA(1) == LCURLY_BLOCK || LA(1) == RCURLY ||
                               LA(1) == COMMA || LA(1) == REST_ARG_PREFIX || LA(1) == ASSIGN || LA(1) == ASSIGN_WITH_NO_LEADING_SPACE ||
                               LA(1) == LPAREN_WITH_NO_LEADING_SPACE || LA(1) == LPAREN || LA(1) == RPAREN || LA(1) == IDENTIFIER ||
                               LA(1) == FUNCTION || LA(1) == GLOBAL_VARIABLE || LA(1) == LITERAL_do || LA(1) == LITERAL_end ||
                               LA(1) == BOR || LA(1) == LOGICAL_OR || LA(1) == COLON_WITH_NO_FOLLOWING_SPACE || LA(1) == INSTANCE_VARIABLE ||
                               LA(1) == CLASS_VARIABLE || LA(1) == UNARY_PLUS_MINUS_METHOD_NAME || LA(1) == LITERAL_and || LA(1) == LITERAL_or ||
                               LA(1) == LITERAL_not || LA(1) == QUESTION || LA(1) == COLON || LA(1) == PLUS_ASSIGN ||
                               LA(1) == MINUS_ASSIGN || LA(1) == STAR_ASSIGN || LA(1) == DIV_ASSIGN || LA(1) == MOD_ASSIGN ||
                               LA(1) == POWER_ASSIGN || LA(1) == BAND_ASSIGN || LA(1) == BXOR_ASSIGN || LA(1) == BOR_ASSIGN ||
                               LA(1) == LEFT_SHIFT_ASSIGN || LA(1) == RIGHT_SHIFT_ASSIGN || LA(1) == LOGICAL_AND_ASSIGN || LA(1) == LOGICAL_OR_ASSIGN ||
                               LA(1) == INCLUSIVE_RANGE || LA(1) == EXCLUSIVE_RANGE || LA(1) == LOGICAL_AND || LA(1) == COMPARE ||
                               LA(1) == EQUAL || LA(1) == CASE_EQUAL || LA(1) == NOT_EQUAL || LA(1) == REGEX_MATCH ||
                               LA(1) == REGEX_NOMATCH || LA(1) == LTT || LA(1) == GT || LA(1) == LE || LA(1) == GE ||
                               LA(1) == BXOR || LA(1) == BAND || LA(1) == LEFT_SHIFT || LA(1) == RIGHT_SHIFT || LA(1) == PLUS ||
                               LA(1) == MINUS || LA(1) == STAR || LA(1) == DIV || LA(1) == MOD || LA(1) == POWER ||
                               LA(1) == BNOT || LA(1) == NOT || LA(1) == LITERAL_return || LA(1) == LITERAL_break || LA(1) == LITERAL_next ||
                               LA(1) == RBRACK || LA(1) == EMPTY_ARRAY_ACCESS || LA(1) == UNARY_PLUS || LA(1) == UNARY_MINUS || LA(1) == ASSOC ||
                               LA(1) == BLOCK_ARG_PREFIX || LA(1) == LITERAL_nil || LA(1) == LITERAL_true || LA(1) == LITERAL_false ||
                               LA(1) == LITERAL___FILE__ || LA(1) == LITERAL___LINE__ || LA(1) == DOUBLE_QUOTE_STRING || LA(1) == SINGLE_QUOTE_STRING ||
                               LA(1) == STRING_BEFORE_EXPRESSION_SUBSTITUTION || LA(1) == REGEX || LA(1) == REGEX_BEFORE_EXPRESSION_SUBSTITUTION ||
                               LA(1) == COMMAND_OUTPUT || LA(1) == COMMAND_OUTPUT_BEFORE_EXPRESSION_SUBSTITUTION || LA(1) == W_ARRAY ||
                               LA(1) == INTEGER || LA(1) == HEX || LA(1) == BINARY || LA(1) == OCTAL || LA(1) == FLOAT || LA(1) == ASCII_VALUE ||
                               LA(1) == LITERAL_self || LA(1) == LITERAL_super || LA(1) == LEADING_COLON2 || LA(1) == LITERAL_retry ||
                               LA(1) == LITERAL_yield || LA(1) == LITERAL_redo || LA(1) == LAMBDA_OPER || LA(1) == LBRACK || LA(1) == LCURLY_HASH ||
                               LA(1) == LITERAL_rescue || LA(1) == LITERAL_else || LA(1) == LITERAL_ensure || LA(1) == LITERAL_begin ||
                               LA(1) == LITERAL_if || LA(1) == LITERAL_elsif || LA(1) == LITERAL_unless || LA(1) == LITERAL_case ||
                               LA(1) == LITERAL_for || LA(1) == LITERAL_while || LA(1) == LITERAL_until || LA(1) == LITERAL_module ||
                               LA(1) == LITERAL_class || LA(1) == LITERAL_def || LA(1) == 211 || LA(1) == LITERAL_then ||
                               LA(1) == LITERAL_when || LA(1) == DO_IN_CONDITION)) {
                        // As in the receiver path, a token that can neither start an argument nor
                        // follow a command is an error.
                        throw new antlr.NoViableAltException(LT(1), getFilename());
                    }
                    // No rewrite applies here; the result is the keyword root with any argument
                    // children.
                    command_AST_in = (antlr.collections.AST)currentAST.root;
                    break;
                }
                default:
                {
                    // A first token that starts neither a receiver expression nor a jump keyword
                    // cannot begin a command.
                    throw new antlr.NoViableAltException(LT(1), getFilename());
                }
            }
            // Publishes the result. It is null when the receiver path built nothing, for example
            // after the ELIST case.
            returnAST = command_AST_in;
            // Returns the pooled pair. It is reached only when no exception was thrown above.
            antlr.ASTPair.PutInstance(currentAST);
        }
    }
}
