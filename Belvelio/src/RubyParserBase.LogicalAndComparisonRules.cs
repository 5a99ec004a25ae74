  public partial class RubyParserBase : antlr.LLkParser
  {
    #region General

    /// <summary>
    /// lo ( '||' lo )*
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void logicalOrExpression() {
        // The rule body runs only when RuntimeChecks.Predicates.Evaluate returns true for this
        // argument. When it returns false, the method returns at once without consuming any
        // tokens, and returnAST keeps whatever value it already held.
        if(RuntimeChecks.Predicates.Evaluate(8368))
        {
            // returnAST is the parser-wide field through which every rule hands its tree to the
            // caller. It is cleared here and assigned again after the loop, once this rule's tree
            // is complete.
            returnAST = null;
            // currentAST tracks the root and the last child of the tree being built by this rule.
            // It is taken from ASTPair's pool here and handed back with PutInstance at the end of
            // a normal exit.
            antlr.ASTPair currentAST = antlr.ASTPair.GetInstance();
            // Holds the finished tree only briefly: it is read from currentAST.root after the loop
            // and then copied into returnAST.
            antlr.collections.AST logicalOrExpression_AST = null;
							
            // The left operand is parsed by the next tighter rule, so && and everything below it
            // groups before ||. For a && b || c, this call consumes a && b whole before the loop
            // ever sees the ||.
            logicalAndExpression();
            // inputState.guessing is nonzero while the parser is trying an alternative
            // speculatively. Children are attached only when it is zero, so a trial parse consumes
            // the same tokens without linking operands into the tree.
            if (0 == inputState.guessing)
            {
                // This must run straight after the sub-rule call because the next rule call
                // overwrites returnAST. Adding it here makes the left operand the first child of
                // whatever root is built next.
                astFactory.addASTChild(currentAST, returnAST);
            }
            // Each pass handles one operator and its right operand. The loop stops at the first
            // token that is not LOGICAL_OR and leaves that token for the caller. An input with no
            // || therefore comes back as the operand's own tree, with no extra node.
            while ((LA(1) == LOGICAL_OR)) {
                antlr.collections.AST tmp135_AST = null;
                // The node is created from LT(1) before match runs, because match advances the
                // stream and LT(1) would then be the following token.
                tmp135_AST = (antlr.collections.AST)astFactory.create(LT(1));
                // makeASTRoot puts the operator above everything built so far, so chains nest to
                // the left. For a || b || c, the first pass gives (|| a b), and the second makes a
                // new root over that, ending as (|| (|| a b) c).
                astFactory.makeASTRoot(currentAST, tmp135_AST);
                // The while condition has already checked LA(1), so this match simply consumes the
                // operator.
                match(LOGICAL_OR);
                // After the operator, one optional line break may come before the right operand,
                // which lets an expression continue on the next line after a trailing operator.
                switch ( LA(1) )
                {
                    case LINE_BREAK:
                    {
                        // Only one LINE_BREAK is consumed here. Whatever token follows it is not
                        // examined by this switch and is left for logicalAndExpression to accept
                        // or reject.
                        match(LINE_BREAK);
                        break;
                    }
                    // These token types are accepted without being consumed; with any of them in
                    // LA(1), the right operand is parsed directly. The same list is repeated after
                    // every operator in these rules, so a change to what may begin an operand has
                    // to be made in each copy.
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
                // Any other token means no operand can follow the operator. The exception carries
                // the offending token and the file name. Nothing in this method catches it, so it
                // propagates to the caller with the operator already consumed.
                default:
                    {
                        throw new antlr.NoViableAltException(LT(1), getFilename());
                    }
                }
                // Parses the right operand with the tighter rule, leaving its tree in returnAST
                // for the add that follows.
                logicalAndExpression();
                if (0 == inputState.guessing)
                {
                    // addASTChild appends the right operand after the left subtree, so each
                    // operator root ends with exactly two children: the previous tree and this
                    // operand.
                    astFactory.addASTChild(currentAST, returnAST);
                }
            }
            // After the loop, currentAST.root is either the lone operand's tree or the topmost
            // LOGICAL_OR node of the left-nested chain.
            logicalOrExpression_AST = (antlr.collections.AST)currentAST.root;
            // The result goes into returnAST before PutInstance, because the pair handed back to
            // the pool may be reused by the next rule that takes one.
            returnAST = logicalOrExpression_AST;
            // Returns the pair to the pool; nothing in this method reads currentAST after this
            // line.
            antlr.ASTPair.PutInstance(currentAST);
        }
    }

    /// <summary>
    /// ee ( "&amp;&amp;" ee )*
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void logicalAndExpression() {
        // The check here has the opposite sense to the one in logicalOrExpression: the body runs
        // only when Evaluate returns false for this argument. Otherwise the method returns with no
        // tokens consumed and returnAST unchanged.
        if(!RuntimeChecks.Predicates.Evaluate(8372))
        {
            // Cleared so that the caller never sees this rule's own result until the assignment
            // after the loop.
            returnAST = null;
            // A pooled pair, as in logicalOrExpression. It is returned with PutInstance only on
            // the normal path at the end of this block.
            antlr.ASTPair currentAST = antlr.ASTPair.GetInstance();
            antlr.collections.AST logicalAndExpression_AST = null;
							
            // Operands come from equalityExpression, so equality operators group before &&. For a
            // == b && c the result is (&& (== a b) c).
            equalityExpression();
            // While guessing, the operand is parsed but not attached, so speculative lookahead
            // leaves no children behind.
            if (0 == inputState.guessing)
            {
                // Done before any other rule call, since the next call replaces returnAST.
                astFactory.addASTChild(currentAST, returnAST);
            }
            // This follows the same pattern as the || loop but is keyed on LOGICAL_AND. Input with
            // no && returns equalityExpression's tree unchanged, with no wrapping node.
            while ((LA(1) == LOGICAL_AND)) {
                antlr.collections.AST tmp136_AST = null;
                // Built from the current lookahead token before match moves past it.
                tmp136_AST = (antlr.collections.AST)astFactory.create(LT(1));
                // Each pass lifts the tree built so far under a new && node. For a && b && c the
                // result is (&& (&& a b) c), so evaluation order follows source order from the
                // left.
                astFactory.makeASTRoot(currentAST, tmp136_AST);
                // Cannot fail, since the loop condition has just confirmed LOGICAL_AND in LA(1).
                match(LOGICAL_AND);
                // Permits a single line break between && and its right operand.
                switch ( LA(1) )
                {
                    case LINE_BREAK:
                    {
                        // Consumes exactly one LINE_BREAK; the token after it is left to
                        // equalityExpression.
                        match(LINE_BREAK);
                        break;
                    }
                    // Same accepted set as in the || loop. These token types pass through
                    // unconsumed and become the start of the right operand.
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
                // A token outside that set, other than LINE_BREAK, ends the parse with
                // NoViableAltException after && has already been matched.
                default:
                    {
                        throw new antlr.NoViableAltException(LT(1), getFilename());
                    }
                }
                // Right operand. Its tree replaces returnAST, which the next step attaches as the
                // second child.
                equalityExpression();
                if (0 == inputState.guessing)
                {
                    // Skipped while guessing, like the left-operand add.
                    astFactory.addASTChild(currentAST, returnAST);
                }
            }
            // Either the single equality tree or the outermost && node.
            logicalAndExpression_AST = (antlr.collections.AST)currentAST.root;
            // This assignment is the only way the caller receives the tree.
            returnAST = logicalAndExpression_AST;
            // Released last, after the root has been read out of it.
            antlr.ASTPair.PutInstance(currentAST);
        }
    }

    /// <summary>
    /// uo ( ( "==" | "===" | "!=" | "=~" | "!~" | "&lt;=&gt;" ) uo )*
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void equalityExpression() {
        // Body runs only when Evaluate returns false for this argument, the same sense as in
        // logicalAndExpression. Otherwise nothing is parsed or built.
        if(!RuntimeChecks.Predicates.Evaluate(8376))
        {
            // Reset so that this rule's result is published only by the assignment after the loop.
            returnAST = null;
            // Pooled pair holding the root and last child while the equality chain is assembled.
            antlr.ASTPair currentAST = antlr.ASTPair.GetInstance();
            antlr.collections.AST equalityExpression_AST = null;
							
            // relationalExpression binds tighter, so a < b == c becomes (== (< a b) c).
            relationalExpression();
            if (0 == inputState.guessing)
            {
                // Attaches the left operand as the first child before any operator is seen.
                astFactory.addASTChild(currentAST, returnAST);
            }
            // This range test relies on the six equality token types having consecutive values
            // from COMPARE to REGEX_NOMATCH. Any other token ends the chain and is left for the
            // caller, which may be logicalAndExpression looking for &&.
            while (((LA(1) >= COMPARE && LA(1) <= REGEX_NOMATCH))) {
                // Each branch builds a root for its own operator and then allows an optional line
                // break. The branches differ only in the token type they match.
                switch ( LA(1) )
                {
                    // Handles COMPARE in the same way as the other five operators.
                    case COMPARE:
                    {
                        antlr.collections.AST tmp137_AST = null;
                        // Created from LT(1) while it still refers to the operator.
                        tmp137_AST = (antlr.collections.AST)astFactory.create(LT(1));
                        // The operator becomes the new root over the tree built so far, so mixed
                        // chains nest left. For a == b != c the result is (!= (== a b) c).
                        astFactory.makeASTRoot(currentAST, tmp137_AST);
                        // Guaranteed to match, because the switch selected this case from LA(1).
                        match(COMPARE);
                        // After the operator, LA(1) must be either a token that can start an
                        // operand or a single line break.
                        switch ( LA(1) )
                        {
                            // Accepted set, left unconsumed for relationalExpression to parse.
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
                            // Here LINE_BREAK is listed after the operand tokens, while the
                            // logical rules list it first. The order of case labels does not
                            // change which branch runs.
                            case LINE_BREAK:
                            {
                                match(LINE_BREAK);
                                break;
                            }
                            default:
                            {
                                // Neither an operand start nor a line break, so the expression
                                // ends in NoViableAltException with COMPARE already consumed.
                                throw new antlr.NoViableAltException(LT(1), getFilename());
                            }
                        }
                        break;
                    }
                    // EQUAL follows the same steps: create the node, make it the root, match, then
                    // allow an optional break.
                    case EQUAL:
                    {
                        antlr.collections.AST tmp138_AST = null;
                        // Taken from LT(1) before it is consumed.
                        tmp138_AST = (antlr.collections.AST)astFactory.create(LT(1));
                        // Puts EQUAL above the existing left tree. Chained a == b == c parses as
                        // (== (== a b) c) rather than being rejected.
                        astFactory.makeASTRoot(currentAST, tmp138_AST);
                        match(EQUAL);
                        switch ( LA(1) )
                        {
                            // Same operand-start set as the other operators.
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
                            // A single line break is allowed between EQUAL and its right operand.
                            case LINE_BREAK:
                            {
                                match(LINE_BREAK);
                                break;
                            }
                            default:
                            {
                                // Fails on any other token after EQUAL.
                                throw new antlr.NoViableAltException(LT(1), getFilename());
                            }
                        }
                        break;
                    }
                    // CASE_EQUAL branch, identical in shape to the others.
                    case CASE_EQUAL:
                    {
                        antlr.collections.AST tmp139_AST = null;
                        // Node built from the operator token before match advances.
                        tmp139_AST = (antlr.collections.AST)astFactory.create(LT(1));
                        // Becomes the new root, with the prior tree as its first child.
                        astFactory.makeASTRoot(currentAST, tmp139_AST);
                        match(CASE_EQUAL);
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
                            // A line break is allowed here too, so the right operand can start on
                            // the next line.
                            case LINE_BREAK:
                            {
                                match(LINE_BREAK);
                                break;
                            }
                            default:
                            {
                                throw new antlr.NoViableAltException(LT(1), getFilename());
                            }
                        }
                        break;
                    }
                    // NOT_EQUAL branch.
                    case NOT_EQUAL:
                    {
                        antlr.collections.AST tmp140_AST = null;
                        // Created ahead of match, as in the other branches.
                        tmp140_AST = (antlr.collections.AST)astFactory.create(LT(1));
                        // Makes NOT_EQUAL the root over the left side built so far.
                        astFactory.makeASTRoot(currentAST, tmp140_AST);
                        match(NOT_EQUAL);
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
                            // Consumes one LINE_BREAK after NOT_EQUAL.
                            case LINE_BREAK:
                            {
                                match(LINE_BREAK);
                                break;
                            }
                            default:
                            {
                                throw new antlr.NoViableAltException(LT(1), getFilename());
                            }
                        }
                        break;
                    }
                    // REGEX_MATCH branch. It is parsed exactly like the comparison operators, at
                    // the same precedence level.
                    case REGEX_MATCH:
                    {
                        antlr.collections.AST tmp141_AST = null;
                        // Node for the operator token.
                        tmp141_AST = (antlr.collections.AST)astFactory.create(LT(1));
                        // The left tree becomes this node's first child.
                        astFactory.makeASTRoot(currentAST, tmp141_AST);
                        match(REGEX_MATCH);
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
                            // Optional break after REGEX_MATCH.
                            case LINE_BREAK:
                            {
                                match(LINE_BREAK);
                                break;
                            }
                            default:
                            {
                                throw new antlr.NoViableAltException(LT(1), getFilename());
                            }
                        }
                        break;
                    }
                    // REGEX_NOMATCH is the last type in the range tested by the while condition.
                    case REGEX_NOMATCH:
                    {
                        antlr.collections.AST tmp142_AST = null;
                        // Node for the operator token.
                        tmp142_AST = (antlr.collections.AST)astFactory.create(LT(1));
                        // The root is raised over the existing tree, continuing the left-nested
                        // chain.
                        astFactory.makeASTRoot(currentAST, tmp142_AST);
                        match(REGEX_NOMATCH);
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
                            // Optional break after REGEX_NOMATCH.
                            case LINE_BREAK:
                            {
                                match(LINE_BREAK);
                                break;
                            }
                            default:
                            {
                                throw new antlr.NoViableAltException(LT(1), getFilename());
                            }
                        }
                        break;
                    }
                    // Reached only by a token type that falls inside the COMPARE to REGEX_NOMATCH
                    // range but has no case above.
                    default:
                    {
                        throw new antlr.NoViableAltException(LT(1), getFilename());
                    }
                }
                // Right operand for whichever operator was matched. Its tree is left in returnAST.
                relationalExpression();
                if (0 == inputState.guessing)
                {
                    // Becomes the second child of the operator root created in this pass.
                    astFactory.addASTChild(currentAST, returnAST);
                }
            }
            // Either the lone relational tree or the outermost equality node.
            equalityExpression_AST = (antlr.collections.AST)currentAST.root;
            // Handed to the caller through the shared field.
            returnAST = equalityExpression_AST;
            // Pair released after its root has been copied out.
            antlr.ASTPair.PutInstance(currentAST);
        }
    }

    /// <summary>
    /// ro ( ( '&lt;' | '&gt;' | "&lt;=" | "&gt;=" ) ro )*
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void relationalExpression() {
        // Body runs only when Evaluate returns true for this argument, the same sense as in
        // logicalOrExpression. Otherwise the method returns with nothing consumed and returnAST
        // unchanged.
        if(RuntimeChecks.Predicates.Evaluate(8380))
        {
            // Cleared until the finished tree is assigned after the loop.
            returnAST = null;
            // Pooled pair used to grow the relational chain.
            antlr.ASTPair currentAST = antlr.ASTPair.GetInstance();
            antlr.collections.AST relationalExpression_AST = null;
							
            // Operands come from orExpression, which this rule calls for both sides and whose
            // resulting tree it uses as given.
            orExpression();
            if (0 == inputState.guessing)
            {
                // Attaches the left operand first, unless the parser is guessing.
                astFactory.addASTChild(currentAST, returnAST);
            }
            // The range test relies on LTT, GT, LE and GE having consecutive token values. A token
            // outside that range ends the chain and is returned to equalityExpression, which
            // checks it against the equality operators.
            while (((LA(1) >= LTT && LA(1) <= GE))) {
                // Four branches share one shape: create the node, make it the root, match, then
                // allow an optional line break.
                switch ( LA(1) )
                {
                    // LTT branch.
                    case LTT:
                    {
                        antlr.collections.AST tmp143_AST = null;
                        // Node created while LT(1) is still the operator.
                        tmp143_AST = (antlr.collections.AST)astFactory.create(LT(1));
                        // Operator raised over the left side. a < b < c parses as (< (< a b) c).
                        astFactory.makeASTRoot(currentAST, tmp143_AST);
                        match(LTT);
                        // Checks what follows the operator before the right operand is parsed.
                        switch ( LA(1) )
                        {
                            // Operand-start set, identical to the one used by the equality and
                            // logical rules.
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
                            // Allows one line break after LTT.
                            case LINE_BREAK:
                            {
                                match(LINE_BREAK);
                                break;
                            }
                            default:
                            {
                                // Any other token fails here with LTT already consumed.
                                throw new antlr.NoViableAltException(LT(1), getFilename());
                            }
                        }
                        break;
                    }
                    // GT branch.
                    case GT:
                    {
                        antlr.collections.AST tmp144_AST = null;
                        // Node for GT, created before match.
                        tmp144_AST = (antlr.collections.AST)astFactory.create(LT(1));
                        // New root over the existing relational tree.
                        astFactory.makeASTRoot(currentAST, tmp144_AST);
                        match(GT);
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
                            // One line break allowed after GT.
                            case LINE_BREAK:
                            {
                                match(LINE_BREAK);
                                break;
                            }
                            default:
                            {
                                throw new antlr.NoViableAltException(LT(1), getFilename());
                            }
                        }
                        break;
                    }
                    // LE branch.
                    case LE:
                    {
                        antlr.collections.AST tmp145_AST = null;
                        // Built from LT(1) before it is consumed.
                        tmp145_AST = (antlr.collections.AST)astFactory.create(LT(1));
                        // LE becomes the root, with the left tree as its first child.
                        astFactory.makeASTRoot(currentAST, tmp145_AST);
                        match(LE);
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
                            // Optional break after LE.
                            case LINE_BREAK:
                            {
                                match(LINE_BREAK);
                                break;
                            }
                            default:
                            {
                                throw new antlr.NoViableAltException(LT(1), getFilename());
                            }
                        }
                        break;
                    }
                    // GE is the upper end of the range tested by the loop.
                    case GE:
                    {
                        antlr.collections.AST tmp146_AST = null;
                        // Node for GE.
                        tmp146_AST = (antlr.collections.AST)astFactory.create(LT(1));
                        // Continues the left-nested chain, so a >= b < c gives (< (>= a b) c).
                        astFactory.makeASTRoot(currentAST, tmp146_AST);
                        match(GE);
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
                            // Optional break after GE.
                            case LINE_BREAK:
                            {
                                match(LINE_BREAK);
                                break;
                            }
                            default:
                            {
                                throw new antlr.NoViableAltException(LT(1), getFilename());
                            }
                        }
                        break;
                    }
                    default:
                    {
                        // Only a token inside the LTT to GE range without a matching case arrives
                        // here.
                        throw new antlr.NoViableAltException(LT(1), getFilename());
                    }
                }
                // Right operand. It is parsed at orExpression's tighter level, so anything that
                // rule groups binds before the comparison.
                orExpression();
                if (0 == inputState.guessing)
                {
                    // Added as the second child of this pass's operator root.
                    astFactory.addASTChild(currentAST, returnAST);
                }
            }
            // Either the orExpression tree alone or the outermost comparison node.
            relationalExpression_AST = (antlr.collections.AST)currentAST.root;
            // Delivered to equalityExpression through returnAST.
            returnAST = relationalExpression_AST;
            // Returned to the pool only after the result has been read out.
            antlr.ASTPair.PutInstance(currentAST);
        }
    }
    #endregion
}
