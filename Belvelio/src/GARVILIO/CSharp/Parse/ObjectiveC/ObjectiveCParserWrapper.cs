using System;
using System.IO;
using antlr.collections;

using GARVILIO.CSharp.Parse.ObjectiveC;  //this is the namespace that ObjectiveCParser is defined in
using GARVILIO.CSharp.Parse;

namespace GARVILIO.CSharp.Parse.ObjectiveC
{
    class ObjectiveCParserWrapper : ObjectiveCParser
    {
        /// <summary>
        /// Set by correctBlockDef whenever a block is rewritten; translation_unit loops until a
        /// whole pass leaves it false.
        /// </summary>
        bool blocDefFound = false;

        protected ObjectiveCParserWrapper(antlr.TokenBuffer tokenBuf, int k) : base(tokenBuf, k)
        {
            initialize();
        }

        public ObjectiveCParserWrapper(antlr.TokenBuffer tokenBuf) : this(tokenBuf, 1) { }

        protected ObjectiveCParserWrapper(antlr.TokenStream lexer, int k, bool proc) : base(lexer, k)
        {
            initialize();
        }

        public ObjectiveCParserWrapper(antlr.TokenStream lexer, bool proc) : this(lexer, 1, proc) { }


        /// <summary>
        /// Order matters: properties are made explicit first, then the tree is wrapped so every
        /// top-level statement sits under an OBJC_SCOPE_LIST, which is the only parent
        /// correctBlockDef rewrites blocks under.
        /// </summary>
        public void translation_unit()
        {
            // returnAST is the root the base rule built; all rewrites below change it in place.
            base.translation_unit();
            LinePragmaCommonAST tok = (LinePragmaCommonAST)returnAST;
            correctProperty(tok);
            wrapASTWithClass(tok);

            //while there are still blocks to find (an assignment of a block to parameter)
            do
            {
                //init the block def and father vars
                blockDefTok = null;
                blockDefFatherTok = null;

                // Each pass lifts every block it finds into a method; a lifted method can hold
                // further blocks, so passes repeat until none is found.
                blocDefFound = false;
                correctBlockDef(tok);

            } while (blocDefFound);

            // Runs again because the methods made from blocks hold calls that did not exist in the
            // first pass.
            correctProperty(tok);                               //after definition of new methods corrected - go back to the properties (new properties should be corrected)
        }

        int countFound = 0;



        /// <summary>
        /// Creates a class definition around AST and makes that class a child of the AST
        /// </summary>
        /// <param name="tok"></param>
        void wrapASTWithClass(LinePragmaCommonAST tok)
        {
            LinePragmaCommonAST stmt = null;
            LinePragmaCommonAST classDef = null;
            LinePragmaCommonAST classBody = null;


            if (tok != null)
            {
                classDef = genAst(tok, LITERAL_class, "");

                LinePragmaCommonAST className = null;
                // Fixed name, so every wrapped file yields a class named CxObjectiveCWrapper.
                className = genAst(classDef, IDENT, "CxObjectiveCWrapper");

                classDef.addChild(className);

                classBody = genAst(tok, OBJC_SCOPE_LIST, "");

                classDef.addChild(classBody);

                stmt = (LinePragmaCommonAST)tok.getFirstChild();

                classBody.addChild(stmt);

                tok.setFirstChild(classDef);
            }


        }


        int correctProperty_depth = 0;
        /// <summary>
        /// this method corrects the method call parameter property:
        /// a METHOD_CALL whose only child is an IDENT gets the IDENT's text
        /// added as a member of this, and the IDENT takes the METHOD_CALL's text
        /// </summary>
        /// <param name="tok"></param>
        void correctProperty(LinePragmaCommonAST tok)
        {
            if (ConfigurationSettings.General.useThreadsForParserToDom.Value)
            {
                try
                {
                    //prevent circular references that causes deep recursion and a stack overflow

                    if (++(correctProperty_depth) > 1000)
                        return;

                    int max = 0;

                    LinePragmaCommonAST first_child = null;

                    if (tok != null)
                        first_child = (LinePragmaCommonAST)tok.getFirstChild();

                    while (first_child != null)
                    {
                        //prevent circular references that causes deep recursion and a stack overflow

                        if (++(max) > 10000)
                            break;

                        // Only a METHOD_CALL with exactly one child, an IDENT, is rewritten.
                        if ((tok.Type == METHOD_CALL) && (first_child.Type == IDENT) && (first_child.getNextSibling() == null))
                        {

                            LinePragmaCommonAST typecast = null;
                            // Node types 19 and 25 are used here as bare numbers; the typecast
                            // wraps EXPR(DOT(ident, this-node)).
                            typecast = genAst(tok, 19, "");

                            LinePragmaCommonAST expr = null;
                            expr = genAst(first_child, EXPR, "");

                            LinePragmaCommonAST dot = null;
                            LinePragmaCommonAST member_ident = null;
                            LinePragmaCommonAST objc_this = null;

                            dot = genAst(first_child, DOT, "");
                            member_ident = genAst(first_child, IDENT, first_child.getText());
                            objc_this = genAst(tok, 25, "");

                            // The original IDENT is kept and renamed to the call's text; the
                            // copied name goes into the new member access.
                            first_child.setText(tok.getText());         //change the member name from [x]=/YYYY to YYYY

                            dot.addChild(member_ident);
                            dot.addChild(objc_this);

                            expr.addChild(dot);

                            typecast.addChild(expr);

                            tok.addChild(typecast);
                        }


                        if (first_child != null)
                        {
                            if (first_child.getNumberOfChildren() > 0)
                                correctProperty(first_child);

                            first_child = (LinePragmaCommonAST)first_child.getNextSibling();
                        }
                    }
                }
                catch (Exception)
                {

                }
                finally
                {
                    //always decrease on exit of method
                    correctProperty_depth--;
                }
            }
            
            
        }




        int correctBlockDef_depth = 0;
        /// <summary>
        /// this method turns block definitions into named methods of the class body
        /// </summary>
        /// <param name="tok"></param>
        void correctBlockDef(LinePragmaCommonAST tok)
        {
            if (ConfigurationSettings.General.useThreadsForParserToDom.Value)
            {
                try
                {
                    if (++(correctBlockDef_depth) > 1000)
                        return;

                    int max = 0;

                    LinePragmaCommonAST first_child = null;

                    if (tok != null)
                        first_child = (LinePragmaCommonAST)tok.getFirstChild();

                    while (first_child != null)
                    {
                        //prevent circular references that causes deep recursion and a stack overflow
                        if (++(max) > 10000)
                            break;

                        // Only METHOD_DEF nodes directly under an OBJC_SCOPE_LIST are searched, so
                        // this depends on wrapASTWithClass having run first.
                        if ((tok.Type == OBJC_SCOPE_LIST) && (first_child.Type == METHOD_DEF))
                        {
                            /// the task of this procedure is to seperate between the block def and the father tok. 
                            /// a = ^ { return 1 } ;
                            /// the procedure will create a method_def from the block_def with a default name
                            /// and will asighn the father tok name to the method_def
                            /// a = methodName;


                            blockDefTok = null;
                            blockDefFatherTok = null;

                            // findBlockDef writes its result to blockDefTok and blockDefFatherTok;
                            // its return value is always null.
                            findBlockDef(first_child);

                            if (blockDefTok != null)
                            {
                                string blockAsString = string.Empty;
                                // The text of every node in the block is concatenated; its hash,
                                // together with the file name's hash, forms the method name.
                                calcBlockHash(blockDefTok, ref blockAsString);

                                blocDefFound = true;

                                blockDefTok.setType(METHOD_DEF);

                                blockDefTok.setText("METHOD_DEF");


                                //create the declTok
                                LinePragmaCommonAST declTok = null;

                                // Hashes can be negative, so "-" becomes "_" to keep a valid
                                // identifier, e.g. -123 becomes _123. Two blocks with the same
                                // text in one file get the same name.
                                declTok = genAst(blockDefTok, IDENT, "anonymousFunction_" + Path.GetFileName(RealFileName).GetHashCode().ToString().Replace("-", "_") + "_" + blockAsString.GetHashCode().ToString().Replace("-", "_").ToString());

                                declTok.setNextSibling(blockDefTok.getFirstChild());
                                blockDefTok.setFirstChild(declTok);


                                //create the new father tok to hold the method call
                                LinePragmaCommonAST funcMethodCall = null;
                                LinePragmaCommonAST funcMethodCallIdent = null;
                                LinePragmaCommonAST funcMethodCallIdentVal = null;
                                LinePragmaCommonAST funcMethodCallIdentValExpr = null;

                                funcMethodCall = genAst(blockDefFatherTok, EXPR, "");
                                funcMethodCallIdent = genAst(funcMethodCall, DOT, "");
                                // Must produce exactly the same name as declTok so the call
                                // resolves to the new method.
                                funcMethodCallIdentVal = genAst(funcMethodCallIdent, IDENT, "anonymousFunction_" + Path.GetFileName(RealFileName).GetHashCode().ToString().ToString().Replace("-", "_") + "_" + blockAsString.GetHashCode().ToString().Replace("-", "_"));
                                funcMethodCallIdentValExpr = genAst(funcMethodCallIdent, 25, "");

                                funcMethodCallIdent.addChild(funcMethodCallIdentVal);
                                funcMethodCallIdent.addChild(funcMethodCallIdentValExpr);

                                funcMethodCall.addChild(funcMethodCallIdent);


                                LinePragmaCommonAST tmpTok = (LinePragmaCommonAST)blockDefFatherTok.getFirstChild();

                                //if it is the first node 
                                if ((tmpTok != null) && (tmpTok == blockDefTok))
                                {
                                    //if it is the first and only node - then change
                                    if (blockDefTok.getNextSibling() == null)
                                    {
                                        blockDefFatherTok.removeChildren();
                                        blockDefFatherTok.addChild(funcMethodCall);
                                    }
                                    else
                                    {
                                        //if it is the first but there are more nodes - put the new method call as the first child
                                        funcMethodCall.setNextSibling(blockDefTok.getNextSibling());
                                        // The call takes the block's place before its later
                                        // siblings; the block is then relinked below when it is
                                        // moved.
                                        blockDefFatherTok.setFirstChild(funcMethodCall);
                                    }
                                }
                                else if (tmpTok != null)
                                {
                                    //move to the previous node
                                    while ((tmpTok != null) && tmpTok.getNextSibling() != blockDefTok)
                                        tmpTok = (LinePragmaCommonAST)tmpTok.getNextSibling();

                                    if ((tmpTok != null) && tmpTok.getNextSibling() == blockDefTok)
                                    {
                                        tmpTok.setNextSibling(funcMethodCall);

                                        if (blockDefTok.getNextSibling() != null)
                                            funcMethodCall.setNextSibling(blockDefTok.getNextSibling());
                                    }
                                }

                                // The block, now a METHOD_DEF, is inserted as the first child of
                                // the scope list, before the method being walked.
                                blockDefTok.setNextSibling(tok.getFirstChild());


                                //put blockDefTok in tok
                                tok.setFirstChild(blockDefTok);
                            }
                        }


                        if (first_child != null)
                        {
                            if (first_child.getNumberOfChildren() > 0)
                                correctBlockDef(first_child);

                            first_child = (LinePragmaCommonAST)first_child.getNextSibling();
                        }
                    } // while
                }
                catch (Exception)
                {

                }
                finally
                {
                    //always decrease on exit of method
                    correctBlockDef_depth--;
                }
            }
        }

        LinePragmaCommonAST blockDefTok;
        LinePragmaCommonAST blockDefFatherTok;


        /// <summary>
        /// Walks the whole subtree; when there are several matches, the last one visited wins.
        /// </summary>
        LinePragmaCommonAST findBlockDef(LinePragmaCommonAST tok)
        {

            LinePragmaCommonAST first_child = null;


            if (tok != null)
                first_child = (LinePragmaCommonAST)tok.getFirstChild();

            while (first_child != null)
            {
                // A block counts only when it is the direct child of an EXPR or TYPECAST.
                if ((tok.Type == EXPR || tok.Type == TYPECAST) &&
                    (first_child.Type == BLOCK_DEF))
                {
                    blockDefTok = first_child;
                    blockDefFatherTok = tok;
                }

                if (first_child != null)
                {
                    if (first_child.getNumberOfChildren() > 0)
                        findBlockDef(first_child);

                    first_child = (LinePragmaCommonAST)first_child.getNextSibling();
                }
            }

            return null;
        }

        /// <summary>
        /// The result depends only on node texts, not structure, so different trees with the same
        /// concatenated text hash equally.
        /// </summary>
        void calcBlockHash(LinePragmaCommonAST tok, ref string blockAsString)
        {
            LinePragmaCommonAST first_child = null;

            if (tok != null)
                first_child = (LinePragmaCommonAST)tok.getFirstChild();

            while (first_child != null)
            {
                blockAsString += first_child.getText();

                if (first_child != null)
                {
                    if (first_child.getNumberOfChildren() > 0)
                        calcBlockHash(first_child, ref blockAsString);

                    first_child = (LinePragmaCommonAST)first_child.getNextSibling();
                }
            }
        }


        string buildSpaceStr(int numOfSpaces)
        {
            string res = string.Empty;

            for (int i = 0; i < numOfSpaces; i++)
            {
                res += " ";
            }


            return res;
        }


    } // ObjectiveCParserWrapper
} // namespace
