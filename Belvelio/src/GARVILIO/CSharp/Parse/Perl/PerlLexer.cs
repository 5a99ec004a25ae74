/*
 * Decides the token type of each Perl word for an ANTLR-based lexer and, alongside it, sets
 * ExpectingState, which records whether a term, an operator, a block or a label should come next.
 * evalKeyword is the central dispatch: it tests the word against the keyword groups held in the
 * string-array fields and peeks at following characters with LA(n) without consuming them. Words
 * in no group fall through to checkIdentifier, which weighs the known-subroutine table, the
 * previous token and the lookahead, and asks intuitMethod to classify the word from the word that
 * follows it. nextToken keeps the last two tokens so these decisions can look back. scanIdent and
 * scanWord read names ahead of the cursor, and processNonNatural splits the text of a string node
 * into literal and variable child tokens.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using GARVILIO.CSharp.Parse.Perl;

namespace GARVILIO.CSharp.Parse.Perl
{

    public class PerlLexer : PerlLexerBase
    {

        /// <summary>
        /// Words isKeyword accepts; intuitMethod uses it to refuse a reserved word as the word that
        /// follows the one being typed.
        /// </summary>
        private String[] keywords;

        /// <summary>
        /// Words evalKeyword types as FUNC1 when '(' is found at the nxtChar() offset, or as
        /// NAMED_OP otherwise, in both cases with TERM expected next.
        /// </summary>
        private String[] uniops;

        /// <summary>
        /// Words typed LOCAL_SUB before '(' or NAMED_OP otherwise, with UNIBLOCK expected next.
        /// </summary>
        private String[] unidorops;

        /// <summary>
        /// Words typed LOCAL_SUB before '(' or FUNC otherwise, with TERM next; checkIdentifier also
        /// tests the previous token's text against this list.
        /// </summary>
        private String[] lopXterms;

        /// <summary>
        /// Like lopXterms, but the '(' test skips whitespace itself and EXPR is expected next,
        /// which is the state checkIdentifier requires before it tries intuitMethod on the
        /// following word.
        /// </summary>
        private String[] lopXrefs;

        /// <summary>
        /// Words evalKeyword types as 21 with PREBLOCK expected next.
        /// </summary>
        private String[] capkw;

        /// <summary>
        /// Words taking no operand: FUNC0 with an operator expected next.
        /// </summary>
        private String[] func0s;

        /// <summary>
        /// Words typed LOOPEX with TERM expected next.
        /// </summary>
        private String[] loopxs;

        /// <summary>
        /// Words whose type is NE, CMP or EQ by spelling, and 24 for any other member.
        /// </summary>
        private String[] eqOps;

        /// <summary>
        /// Words whose type is LE, GE, GT or LT by spelling; any other member keeps ID.
        /// </summary>
        private String[] relOps;

        /// <summary>
        /// Words that, when followed by the word sub, start the scan that yields type 100 or 163;
        /// followed by anything else they become USE with TERM next.
        /// </summary>
        private String[] mykeys;

        /// <summary>
        /// Words checkIdentifier returns as plain ID with OPER next, and which intuitMethod will
        /// not treat as starting a call.
        /// </summary>
        private String[] bareconsts;

        /// <summary>
        /// Known subroutines by name; checkIdentifier, isFunc and FuncType read it, and an entry's
        /// nonzero Kind becomes the token type.
        /// </summary>
        private Dictionary<string, Func> sublist;

        /// <summary>
        /// Only its keys are read: a word found here is an ID followed by an operator, ahead of
        /// every keyword group.
        /// </summary>
        private Dictionary<string, String> consList;

        /// <summary>
        /// Assigning replaces the whole table; it must be set before lexing reaches
        /// checkIdentifier, isFunc, FuncType or SubListToString, which all dereference it.
        /// </summary>
        public Dictionary<string, Func> SubList
        {
            get { return sublist; }
            set { this.sublist = value; }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override antlr.IToken nextToken()
        {
            antlr.IToken token = null;
            token = base.nextToken();
            // The history shifts only after base.nextToken returns, so during that scan _prevToken
            // still holds the token before the one being built, which is what checkIdentifier
            // reads.
            _prevPrevToken = _prevToken;
            _prevToken = token;
            return token;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override bool isKeyword(string keyword)
        {
            // The cast lets a plain array use IList Contains, an ordinal linear search, so case
            // differences count.
            return ((IList<string>)keywords).Contains(keyword);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override char matchingDelimiter(char del)
        {
            // Opening brackets map to their closing partners by index: '(' is index 1, giving ')'.
            // Any other character, such as '/' or '!', closes itself.
            int i = "{([<".IndexOf(del);
            if (i == -1)
            {
                return del;
            }
            return "})]>"[i];
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override bool isDelimiter(char delim)
        {
            // Membership test: IndexOf returns -1 only for characters outside this punctuation
            // set.
            return (!"?!|/\\&#%*`=+-$^,;:@.<[({'\"})]>".IndexOf(delim).Equals(-1));
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override bool isFileTestFlag(char flag)
        {
            // Letters accepted after '-' in a file test such as -e or -d; the set is
            // case-sensitive, so 'r' and 'R' are separate entries.
            return (!"rwxoRWXOezsfdlpSugkbctTBMAC".IndexOf(flag).Equals(-1));
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override int evalKeyword(string keyword)
        {
            // ID is the fallback for branches that assign no type, such as a relOps member other
            // than le, ge, gt or lt.
            int type = ID;

            // LA0 is compared as a token type here, as with NAMED_OP and POSTJOIN below. After a
            // variable access, or after 101, which the sub branch returns for a named sub, the
            // word is only a name: in sub foo, foo becomes ID with an operator expected.
            if (IsVarAccess(LA0) || LA0 == 101)
            {
                ExpectingState = OPER;
                return ID;
            }
            if (consList.ContainsKey(keyword))
            {
                ExpectingState = OPER;
                return ID;
            }
            if (((IList<string>)uniops).Contains(keyword))
            {
                // A uniops member followed by '(' at the nxtChar() offset is FUNC1, and with an
                // operand after a space it is NAMED_OP; either way a term comes next.
                if (LA(nxtChar()) == '(')
                {
                    type = FUNC1;
                }
                else
                {
                    type = NAMED_OP;
                }
                ExpectingState = TERM;
            }
            else
            if (((IList<string>)capkw).Contains(keyword))
            {

                type = 21;
                ExpectingState = PREBLOCK;
            }
            else
            if (((IList<string>)lopXrefs).Contains(keyword))
            {

                // The offset j starts at the first character after the word and skips whitespace,
                // so a '(' written after a space still makes LOCAL_SUB.
                int j = 1;
                while (char.IsWhiteSpace(LA(j)))
                {
                    j++;
                }

                if (LA(j) == '(')
                {
                    type = LOCAL_SUB;
                }
                else
                {
                    type = FUNC;
                }
                ExpectingState = EXPR;
            }
            else
            if (((IList<string>)lopXterms).Contains(keyword))
            {
                // Unlike lopXrefs, the '(' test uses the nxtChar(1) offset instead of scanning
                // whitespace here.
                if (LA(nxtChar(1)) == '(')
                {
                    type = LOCAL_SUB;
                }
                else
                {
                    type = FUNC;
                }
                ExpectingState = TERM;
            }
            else
            if (((IList<string>)func0s).Contains(keyword))
            {
                type = FUNC0;
                ExpectingState = OPER;
            }
            else
            if (((IList<string>)unidorops).Contains(keyword))
            {

                if (LA(nxtChar(1)) == '(')
                {
                    type = LOCAL_SUB;
                }
                else
                {
                    type = NAMED_OP;
                }
                ExpectingState = UNIBLOCK;
            }
            else
            if ("eval".Equals(keyword))
            {

                // eval { ... } and eval $code become NAMED_OP with BLOCK next; only eval( ... )
                // becomes FUNC1 with a term next.
                if (LA(nxtChar(1)) != '(')
                {
                    type = NAMED_OP;
                    ExpectingState = BLOCK;
                }
                else
                {
                    type = FUNC1;
                    ExpectingState = TERM;
                }

            }
            else
            if (((IList<string>)loopxs).Contains(keyword))
            {
                type = LOOPEX;
                ExpectingState = TERM;
            }
            else
            if ("continue".Equals(keyword))
            {
                // continue followed, after whitespace, by '{' is the block form, CONTINUE with
                // PREBLOCK; any other use is a FUNC0 taking no operand.
                int j = 1;
                while (char.IsWhiteSpace(LA(j)))
                {
                    j++;
                }
                if (LA(j) == '{')
                {
                    ExpectingState = PREBLOCK;
                    type = CONTINUE;
                }
                else
                {
                    type = FUNC0;
                    ExpectingState = OPER;
                }
            }
            else
            if ("default".Equals(keyword))
            {
                ExpectingState = PREBLOCK;
                type = DEFAULT;
            }
            else
            if ("no".Equals(keyword))
            {
                type = USE_OR_NO;
                ExpectingState = TERM;
            }
            else
            if ("do".Equals(keyword))
            {
                int j = 1;
                while (char.IsWhiteSpace(LA(j)))
                {
                    j++;
                }
                // do { ... } expects a block, while do followed by anything else, such as a file
                // name, expects a term.
                ExpectingState = (LA(j) == '{') ? BLOCK : TERM;
                type = DO;
            }
            else
            if ("throw".Equals(keyword) && !IsVarAccess(LA0))
            {

                // throw is typed as FUNC like return, but expects PREBLOCK next instead of TERM.
                ExpectingState = PREBLOCK;
                type = FUNC;

            }
            else
            if ("else".Equals(keyword))
            {
                ExpectingState = PREBLOCK;
                type = ELSE;
            }
            else
            if ("elsif".Equals(keyword))
            {
                ExpectingState = TERM;
                type = ELSIF;
            }
            else
            if ("for".Equals(keyword) || "foreach".Equals(keyword))
            {
                ExpectingState = TERM;
                type = FOR;
            }
            else
            if (((IList<string>)relOps).Contains(keyword))
            {
                if (keyword.Equals("le"))
                {
                    type = LE;
                }
                else if (keyword.Equals("ge"))
                {
                    type = GE;
                }
                else if (keyword.Equals("gt"))
                {
                    type = GT;
                }
                else if (keyword.Equals("lt"))
                {
                    type = LT;
                }
                ExpectingState = TERM;
            }
            else
            if (((IList<string>)eqOps).Contains(keyword))
            {
                if (keyword.Equals("ne"))
                {
                    type = NE;
                }
                else if (keyword.Equals("cmp"))
                {
                    type = CMP;
                }
                else if (keyword.Equals("eq"))
                {
                    type = EQ;
                }
                else
                {
                    type = 24;
                }
                ExpectingState = TERM;
            }
            else
            if ("return".Equals(keyword))
            {
                type = FUNC;
                ExpectingState = TERM;
            }
            else
            if (((IList<string>)mykeys).Contains(keyword))
            {
                // scanWord reads the next word without consuming it, so a mykeys word followed by
                // sub is recognised before the lexer moves on.
                if (scanWord().Equals("sub"))
                {
                    int prev1 = ExpectingState;
                    // Offsets start again at 1, the character after this word: whitespace is
                    // skipped, then a run of letters, digits, '_', apostrophes and '::' pairs is
                    // walked, then an optional '(' run up to the next whitespace, then whitespace
                    // again.
                    int i = 1;
                    bool isCls = false;
                    type = 100;
                    while (char.IsWhiteSpace(LA(i)))
                    {
                        i++;
                    }
                    // Cheching for the NAME after function ...
                    if (char.IsLetter(LA(i)) || (LA(i) == '\'') || (LA(i) == '_') || (LA(i) == ':' && LA(i + 1) == ':'))
                    {
                        ExpectingState = PREBLOCK;
                        while (true)
                        {
                            if (char.IsLetterOrDigit(LA(i)) || LA(i) == '_' || LA(i) == '\'')
                            {
                                i++;
                            }
                            else
                            {
                                if (LA(i) == ':' && LA(i + 1) == ':')
                                {
                                    i += 2;
                                    continue;
                                }
                                break;
                            }

                        }
                        // prev1 is the state a lone ':' at the end of the scan restores: BAREWORD
                        // when a name was walked, otherwise the state held before this word.
                        prev1 = BAREWORD;
                        isCls = true;

                    }
                    else
                    {
                        ExpectingState = BLOCK;
                        isCls = false;
                    }
                    if (LA(i) == '(')
                    {
                        i++;
                        while (!char.IsWhiteSpace(LA(i)) && LA(i) != antlr.CharScanner.EOF_CHAR)
                        { i++; }
                    }
                    while (char.IsWhiteSpace(LA(i)))
                    { i++; }
                    // A single ':' (not '::') after the walked run replaces the PREBLOCK or BLOCK
                    // chosen above with prev1.
                    if (LA(i) == ':' && LA(i + 1) != ':')
                    {
                        ExpectingState = prev1;
                    }
                    // If no name was found the type becomes 163; otherwise it stays 100.
                    if (!isCls)
                    {
                        type = 163;
                    }
                }
                else
                {
                    type = USE;
                    ExpectingState = TERM;
                }
            }
            else
            if ("and".Equals(keyword) && LA0 != POSTJOIN && LA0 != PREMINUS)
            {
                type = ANDAND;
                ExpectingState = TERM;
            }
            else
            if ("or".Equals(keyword) && LA0 != POSTJOIN && LA0 != PREMINUS)
            {
                type = OROR;
                ExpectingState = TERM;
            }
            else
            if ("given".Equals(keyword))
            {
                type = GIVEN;
                ExpectingState = TERM;
            }
            else
            if ("switch".Equals(keyword))
            {
                type = SWITCH;
                ExpectingState = TERM;
            }
            else
            if ("if".Equals(keyword))
            {
                type = IF;
                ExpectingState = TERM;
            }
            else
            if ("local".Equals(keyword))
            {
                type = 165;
                ExpectingState = TERM;
            }
            else
            if ("not".Equals(keyword))
            {
                if (LA(1) == '(')
                {
                    type = FUNC1;
                    ExpectingState = OPER;
                }
                else
                {
                    type = NOTOP;
                    ExpectingState = TERM;
                }
            }
            else
            if ("package".Equals(keyword))
            {
                type = PACKAGE;
                ExpectingState = TERM;
            }
            else
            if ("require".Equals(keyword))
            {
                type = REQUIRE; // Always expects the file name or module
                ExpectingState = TERM;
            }
            else
            {
                if ("format".Equals(keyword))
                {
                    // A name after format is walked over letters, digits, apostrophes and '::'
                    // pairs with PREBLOCK set, so format STDOUT = gives type 99 with PREBLOCK.
                    int i = 1;
                    while (char.IsWhiteSpace(LA(i)))
                    {
                        i++;
                    }
                    if (char.IsLetter(LA(i)) || (LA(i) == '\'') || (LA(i) == ':' && LA(i + 1) == ':'))
                    {
                        ExpectingState = PREBLOCK;
                        while (true)
                        {
                            if (char.IsLetterOrDigit(LA(i)) || LA(i) == '\'')
                            {
                                i++;
                            }
                            else
                            {
                                if (LA(i) == ':' && LA(i + 1) == ':')
                                {
                                    i += 2;
                                    continue;
                                }
                                break;
                            }
                        }
                    }
                    else
                    {
                        // A bare format followed by ';' is returned as ID with an operator next;
                        // any other follower gives type 99 with BLOCK next.
                        if (LA(i) == ';')
                        {
                            type = ID;
                            ExpectingState = ExpectingState = OPER;
                            return type;
                        }
                        else
                        {
                            ExpectingState = BLOCK;
                        }
                    }
                    type = 99;
                }
                else
                {
                    if ("sub".Equals(keyword))
                    {
                        // Same lookahead as the mykeys branch, starting right after sub. For sub
                        // foo : lvalue {, foo is walked, PREBLOCK set and prev1 becomes BAREWORD;
                        // whitespace is then skipped to ':', whose next character is a space, so
                        // ExpectingState becomes BAREWORD and the type stays 101.
                        int prev1 = ExpectingState;
                        int i = 1;
                        bool isCls = false;
                        type = 101;
                        while (char.IsWhiteSpace(LA(i)))
                        {
                            i++;
                        }
                        // Cheching for the NAME after function ...
                        if (char.IsLetter(LA(i)) || (LA(i) == '\'') || (LA(i) == '_') || (LA(i) == ':' && LA(i + 1) == ':'))
                        {
                            ExpectingState = PREBLOCK;
                            while (true)
                            {
                                if (char.IsLetterOrDigit(LA(i)) || LA(i) == '\'' || LA(i) == '_')
                                {
                                    i++;
                                }
                                else
                                {
                                    if (LA(i) == ':' && LA(i + 1) == ':')
                                    {
                                        i += 2;
                                        continue;
                                    }
                                    break;
                                }
                            }
                            prev1 = BAREWORD;
                            isCls = true;

                        }
                        else
                        {
                            // With no name, as in sub {, BLOCK is expected and the type becomes
                            // 163 below.
                            ExpectingState = BLOCK;
                            isCls = false;
                        }
                        // A prototype written straight after the name, as in foo($$) {, is skipped
                        // up to the first whitespace so the ':' test sees what follows it.
                        if (LA(i) == '(')
                        {
                            i++;
                            while (!char.IsWhiteSpace(LA(i)) && LA(i) != antlr.CharScanner.EOF_CHAR)
                            { i++; }
                        }
                        while (char.IsWhiteSpace(LA(i)))
                        { i++; }
                        if (LA(i) == ':' && LA(i + 1) != ':')
                        {
                            ExpectingState = prev1;
                        }
                        // After a previous token of type 136 even a named sub is typed 163.
                        if (!isCls || LA0 == 136)
                        {
                            type = 163;
                        }
                    }
                    else
                    {
                        if ("until".Equals(keyword))
                        {
                            type = UNTIL;
                            ExpectingState = TERM;
                        }
                        else
                        if ("unless".Equals(keyword))
                        {
                            type = UNLESS;
                            ExpectingState = TERM;
                        }
                        else
                        if ("use".Equals(keyword))
                        {
                            type = USE_OR_NO;
                            ExpectingState = TERM;
                        }
                        else
                        if ("when".Equals(keyword))
                        {
                            type = WHEN;
                            ExpectingState = TERM;
                        }
                        else
                        if ("case".Equals(keyword))
                        {
                            // LABEL lets the label check below accept the next upper-case word
                            // followed by ':', as in case FOO :, which then gets type 96.
                            type = CASE;
                            ExpectingState = LABEL;
                        }
                        else
                        if ("while".Equals(keyword))
                        {
                            type = WHILE;
                            ExpectingState = TERM;
                        }
                        else
                        if ("xor".Equals(keyword))
                        {
                            type = XOR;
                            ExpectingState = TERM;
                        }
                        else
                        {


                            //Label check
                            if (!keyword.Contains(":"))
                            {
                                // A word without ':' is a label only when ExpectingState is
                                // already LABEL, the word is all upper case (ToUpper leaves it
                                // unchanged) and the next non-blank character is ':'.
                                int i = 1;

                                while (char.IsWhiteSpace(LA(i)))
                                {
                                    i++;
                                }
                                if (LA(i) == ':' && keyword.ToUpper().Equals(keyword) && ExpectingState == LABEL)
                                {
                                    ExpectingState = LABEL;
                                    type = 96;
                                    return type;
                                }

                            }
                            // A word whose scanned text already ends in one ':' is a label, for
                            // example FOO:; one ending in '::', such as Foo::, is not taken as a
                            // label and goes on to checkIdentifier.
                            if (keyword[keyword.Length - 1] == ':' && keyword[keyword.Length - 2] != ':')
                            {
                                ExpectingState = LABEL;
                                type = 96;
                                return type;
                            }

                            // Every remaining word is typed by checkIdentifier, which also sets
                            // ExpectingState.
                            type = checkIdentifier(keyword);
                        }
                    }
                }
            }
            return type;

        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected int checkIdentifier(string keyword)
        {
            // Whether the word names a known subroutine; several tests below branch on it.
            bool is_sub_spec = sublist.ContainsKey(keyword);
            bool is_func1 = false;
            int x = 1;
            int method = 0;
            int type_ = ID;

            if (_prevToken != null)
            {
                // Applies only right after a NAMED_OP token, or a word listed in lopXterms or
                // lopXrefs, while EXPR is expected, which the lopXrefs branch of evalKeyword sets.
                // If a name character, '_' or '$' follows, intuitMethod is asked about that next
                // word and a nonzero answer becomes the type with TERM next.
                if (LA0 == NAMED_OP || ((IList<string>)lopXterms).Contains(_prevToken.getText()) || ((IList<string>)lopXrefs).Contains(_prevToken.getText()))
                {
                    if (ExpectingState == EXPR)
                    {
                        x = 1;
                        is_func1 = LA(1) == '(';
                        while (char.IsWhiteSpace(LA(x))) { x++; }
                        if (char.IsLetterOrDigit(LA(x)) || LA(x) == '_' || LA(x) == '$')
                        {
                            int m = 0;
                            if ((m = intuitMethod(keyword, x)) != 0)
                            {
                                ExpectingState = TERM;
                                type_ = m;
                            }
                        }
                        // Without a '(' straight after the word, a word following sort, or a known
                        // subroutine, is returned as ID even if intuitMethod gave a type, as for
                        // the comparator name in sort by_num @list.
                        if (!is_func1)
                        {
                            if ("sort".Equals(_prevToken.getText()) || is_sub_spec)
                            {
                                type_ = ID;
                                return type_;
                            }
                        }

                    }
                }
            }

            x = 1;
            while (char.IsWhiteSpace(LA(x)))
            {
                x++;
            }
            //Test for a hash index
            if (nxtXChars(2, x).Equals("=>"))
            {
                ExpectingState = OPER;
                type_ = ID;
                return type_;
            }
            //Test for a function call and the type of the function
            if (LA(x) == '(')
            {
                if (is_sub_spec)
                {
                    while (char.IsWhiteSpace(LA(x)))
                    {
                        x++;
                    }
                    if (LA(x) == ')')
                    {
                        type_ = ID;
                        return type_;
                    }
                }
                // Any word followed, after whitespace, by '(' is a LOCAL_SUB call with an operator
                // expected after it.
                ExpectingState = OPER;
                type_ = LOCAL_SUB;
                return type_;
            }
            // An unknown word before '{' or '$' gets 133, the same type intuitMethod returns for a
            // call, with PREBLOCK next; known subroutines skip this test.
            if ((LA(x) == '{' || LA(x) == '$') && !is_sub_spec)
            {
                ExpectingState = PREBLOCK;
                type_ = 133;
                return type_;
            }
            if (((IList<string>)bareconsts).Contains(keyword))
            {
                ExpectingState = OPER;
                type_ = ID;
                return type_;
            }

            // Unless the previous token is of type 116, a following name character, '_' or '$'
            // lets intuitMethod decide; its answer is dropped when the previous token is of type
            // 133.
            if (LA0 != 116)
            {
                if (char.IsLetterOrDigit(LA(x)) || LA(x) == '_' || LA(x) == '$')
                {
                    if ((method = intuitMethod(keyword, x)) != 0 && LA0 != 133)
                    {
                        type_ = method;
                        return type_;
                    }
                }
            }

            // A known subroutine gets its table Kind when nonzero, else 178, always with an
            // operator next.
            if (is_sub_spec)
            {
                if (((IList<string>)bareconsts).Contains(keyword))
                {
                    ExpectingState = OPER;
                    type_ = ID;
                }
                else if (sublist.ContainsKey(keyword) && sublist[keyword].Kind != 0)
                {
                    ExpectingState = OPER;
                    type_ = sublist[keyword].Kind;
                }
                else
                {
                    ExpectingState = OPER;
                    type_ = 178;
                }
            }
            else
            {
                // For an unknown word, characters from the nxtChar() offset on are walked while
                // they are upper case; isRoot is set when the character where the walk stops is
                // whitespace.
                x = nxtChar();
                char l = LA(x);
                bool isRoot = false;

                while (!char.IsWhiteSpace(l) && (char.IsUpper(l) && l != antlr.CharScanner.EOF_CHAR))
                {
                    l = LA(x = x + 1);
                }
                if (char.IsWhiteSpace(LA(x)))
                {
                    isRoot = true;
                }

                // FUNC with TERM next needs all of these: the previous token is not a variable
                // access or type 116, 133 or 134, no ',' is at nxtChar(1), the stop character is
                // an opener, sigil, quote, comma, '::' or isALNUM, and isRoot is false; an unknown
                // word whose walk stops at a double quote is thus a call taking that string.
                if (!(IsVarAccess(LA0)) && LA0 != 116 && LA(nxtChar(1)) != ',')
                {
                    if ("{[(<$@%&,\"'`".IndexOf(l) != -1 || ((LA(x) == ':' && LA(x + 1) == ':') || isALNUM(l)))
                    {

                        if (LA0 != 133 && LA0 != 134 && !isRoot)
                        {
                            ExpectingState = TERM;
                            type_ = FUNC;
                            return type_;
                        }

                    }
                }

                // Any other unknown word is a plain ID with an operator expected.
                ExpectingState = OPER;
                type_ = ID;
            }

            return type_;
        }

        /// <summary>
        /// Returns 0 when the word after keyword does not make keyword a call; otherwise 133, or
        /// 134 when the test at pos finds '(', and every nonzero answer also sets EXPR.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected int intuitMethod(string keyword, int pos)
        {
            int x = pos;

            while (char.IsWhiteSpace(LA(x)))
            {
                x++;
            }

            // The following word collects letters, digits, '_', ':' and '$', so Foo::Bar and $obj
            // are read whole; a ',' after it means a list, as in foo bar, baz, and gives 0.
            StringBuilder word = new StringBuilder();
            while (char.IsLetterOrDigit(LA(x)) || LA(x) == '_' || LA(x) == ':' || LA(x) == '$')
            {
                word.Append(LA(x++));
            }

            string token = word.ToString();

            while (char.IsWhiteSpace(LA(x)))
            {
                x++;
            }
            if (LA(x) == ',')
            {
                return 0;
            }
            // x goes back to pos, so the '(' tests below look at the start of the following word,
            // not past it.
            x = pos;
            // After a previous token of type 179, the call answer is given unless the following
            // word, upper-cased, equals keyword; for keyword FOO and a following foo the answer is
            // 0.
            if (LA0 == 179)
            {
                if (!token.ToUpper().Equals(keyword))
                {
                    while (char.IsWhiteSpace(LA(x)))
                    {
                        x++;
                    }
                    ExpectingState = EXPR;
                    if (LA(x) != '(')
                    {
                        return 133;
                    }
                    else
                    {
                        return 134;
                    }
                }
                else
                {
                    return 0;
                }
            }

            // A following word containing '::', such as Foo::Bar, always gives a call answer.
            if (token.Contains("::"))
            {
                ExpectingState = EXPR;
                if (LA(x) != '(')
                {
                    return 133;
                }
                else
                {
                    return 134;
                }
            }
            else if (!isKeyword(token) && !((IList<string>)bareconsts).Contains(keyword))
            {
                // Catch the method
                while (char.IsWhiteSpace(LA(x))) { x++; }
                if (LA(x) == '=' && LA(x + 1) == '>')
                {
                    return 0;
                }
                ExpectingState = EXPR;
                if (LA(x) != '(')
                {
                    return 133;
                }
                else
                {
                    return 134;
                }
            }
            return 0;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override bool scanIdent()
        {
            // Same scan, with the collected name discarded.
            String subItem = "";
            return scanIdent(ref subItem);
        }

        /// <summary>
        /// Reads a variable name ahead of the cursor without consuming it: true with the name in
        /// subItem, true with subItem null for a further dereference, or false with subItem null.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual bool scanIdent(ref String subItem)
        {
            StringBuilder perlWord = new StringBuilder();
            bool IsCurly = false;
            int i = 1;
            while (char.IsWhiteSpace(LA(i)))
            {
                i++;
            }
            char c;
            char c1;
            // A numeric name such as $1 takes only digits. Otherwise letters, digits and
            // package separators are written to perlWord. An apostrophe is
            // converted to "::", as in old-style package syntax.
            if (char.IsDigit(LA(i)))
            {
                while (char.IsDigit(c = LA(i)))
                {
                    perlWord.Append(c);
                    i++;
                }
            }
            else
            {
                while (true)
                {
                    c = LA(i);
                    if (char.IsLetterOrDigit(c))
                    {
                        perlWord.Append(c);
                        i++;
                        continue;
                    }
                    if (c == '\'')
                    {
                        perlWord.Append("::");
                        i++;
                        continue;
                    }
                    if (c == ':' && LA(i + 1) == ':')
                    {
                        perlWord.Append("::");
                        i += 2;
                        continue;
                    }
                    break;
                }
            }
            // A plain name ends the scan here: for Foo'Bar the result is true with subItem
            // Foo::Bar.
            if (perlWord.Length > 0)
            {
                subItem = perlWord.ToString();
                return true;
            }
            c = LA(i);
            c1 = LA(i + 1);
            // With no name, a '$' followed by '$', '{' or '::' is a nested dereference: true with
            // subItem null.
            if ((c == '$') && c1 != antlr.CharScanner.EOF_CHAR)
            {
                switch (c1)
                {
                    case '$':
                    case '{':
                        subItem = null;
                        return true;
                    default:
                        if ("::".Equals(c1.ToString() + LA(i + 2)))
                        {
                            subItem = null;
                            return true;
                        }
                        break;
                }
            }

            // A '{' starts a braced name; i moves past it.
            if (c == '{')
            {
                IsCurly = true;
                i++;
            }

            c = LA(i);
            c1 = LA(i + 1);
            // After a caret, an upper-case letter or one of [\]^_? marks a control-variable name;
            // only the '^' is skipped and the following character is read as part of the name.
            if ((c == '^') && c1 != antlr.CharScanner.EOF_CHAR && (char.IsUpper(c1) || "[\\]^_?".IndexOf(c1) != -1))
                i++;

            if (IsCurly)
            {
                // Letters, digits and ':' are collected; because && binds tighter than ||, '['
                // always ends with a true result here, while '{' does only when the name is not
                // sub, so {foo[ and {foo{ both give foo.
                for (c = LA(i); char.IsLetterOrDigit(c) || c == ':'; c = LA(++i))
                    perlWord.Append(c);

                if (c == '[' || c == '{' && !perlWord.ToString().Equals("sub"))
                {
                    subItem = perlWord.ToString();
                    return true;
                }
            }
            else
                if (perlWord.Length > 0 && !char.IsLetterOrDigit((perlWord.ToString()).Substring(perlWord.Length - 1, 1), 0) && char.IsControl(c) && char.IsLetterOrDigit(c))
            {
                while (char.IsLetterOrDigit(c) || c == ':')
                {
                    perlWord.Append(c);
                    c = LA(++i);
                }

            }

            // A closing '}' is appended to the name, so {foo} gives foo} and true; any other stop
            // character gives false with subItem null.
            if (c == '}')
            {
                perlWord.Append(c);
                i++;
            }
            else
            {
                subItem = null;
                return false;
            }
            subItem = perlWord.ToString();
            return (perlWord.Length > 0);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected String scanWord()
        {
            // Reads the next word ahead without consuming it: whitespace is skipped, then letters
            // and digits are taken, stopping at '_' or punctuation, so "  sub {" gives sub and "{"
            // gives an empty string.
            StringBuilder buf = new StringBuilder();
            int i = 1;

            while (char.IsWhiteSpace(LA(i)))
            {
                i++;
            }

            for (; ; )
            {
                char c = LA(i);
                if (!char.IsLetterOrDigit(c))
                {
                    break;
                }
                i++;
                buf.Append(c);
            }

            return buf.ToString();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override bool isFileHandler()
        {
            // Walks from offset 1 over isALNUM characters, '$', parentheses, braces, ':' and a ';'
            // directly before '}', and answers whether the walk stops at '>': STDIN> and $fh> give
            // true, while " 5" stops at the space and gives false.
            int x;
            for (x = 1; ; x++)
            {
                if (!(isALNUM(LA(x)) || LA(x) == '$' || LA(x) == '(' || LA(x) == ')' || LA(x) == '{'
                    || LA(x) == '}' || (LA(x) == ';' && LA(x + 1) == '}' || LA(x) == ':')))
                {
                    break;
                }
            }
            return LA(x) == '>';
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private bool isControlVar(char c)
        {
            // Accepts the same characters as the caret test in scanIdent.
            return (char.IsUpper(c) || "[\\]^_?".Contains(c.ToString()));
        }

        /// <summary>
        /// Returns a copy of ast whose children split its text into runs. Each child keeps the
        /// node's type, its column is the node's column plus the run's start index, and its line
        /// grows with each newline met in literal runs.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected LinePragmaCommonAST processNonNatural(LinePragmaCommonAST ast)
        {
            int i = 0;
            int column = ast.Column;
            int type = ast.Type;
            int line = ast.Line;
            StringBuilder buf = null;
            antlr.CommonToken tok = null;
            antlr.ASTFactory factory = new LinePragmaASTFactory();
            string text = ast.getText();

            // dup copies the node; children are added to the copy, not to ast, and empty text
            // yields a copy with no children.
            LinePragmaCommonAST root = (LinePragmaCommonAST)factory.dup(ast);

            for (; i < text.Length; )
            {
                // For text a $x b the children are "a ", "$x" and " b", at columns +0, +2 and +4.
                if (text[i] != '\\' && (text[i] == '$' || text[i] == '@' || text[i] == '%'))
                {
                    buf = new StringBuilder();
                    int variableStartPos = i;
                    // A variable reference covers its sigil and any name characters, plus a single
                    // following '{' or '['. Its sigil and name become a child token, as a literal
                    // run does below.
                    buf.Append(text[i++]);
                    while (i < text.Length && char.IsLetterOrDigit(text[i]))
                    {
                        buf.Append(text[i++]);
                    }
                    if (i < text.Length && (text[i] == '{' || text[i] == '['))
                    {
                        // The bracket is skipped but not added, so $h{k} gives "$h" and then the
                        // literal "k}".
                        i++;
                    }
                    tok = new antlr.CommonToken(type, buf.ToString());
                    tok.setColumn(column + variableStartPos);
                    tok.setLine(line);
                    root.addChild(factory.create(tok));
                    continue;
                }
                buf = new StringBuilder();
                int startPos = i;

                while (i < text.Length && text[i] != '$' && text[i] != '@' && text[i] != '%')
                {
                    // A backslash is dropped and the next character kept as literal text, so \$x
                    // stays the literal $x instead of a variable.
                    if (text[i] == '\\')
                    {
                        i++;
                        if (i < text.Length)
                        {
                            buf.Append(text[i++]);
                        }
                    }
                    else if (text[i] == '\n')
                    {
                        // The line given to the token is the one reached at the end of the run, so
                        // a run spanning a newline carries its last line.
                        line++;
                        buf.Append(text[i++]);
                    }
                    else
                    {
                        buf.Append(text[i++]);
                    }
                }
                tok = new antlr.CommonToken(type, buf.ToString());
                tok.setColumn(column + startPos);
                tok.setLine(line);
                root.addChild(factory.create(tok));
            }

            return root;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private bool isBlank(char c)
        {
            // Only space and tab count; newlines are not blank here.
            return (c == ' ' || c == '\t');
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override bool isFunc(string name)
        {
            return SubList.ContainsKey(name);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override int FuncType(string name)
        {
            // The indexer throws KeyNotFoundException for an unknown name, so isFunc must be true
            // first; a present but null entry gives 133.
            Func f = SubList[name];
            if (f == null)
                return 133;
            else return f.Kind;

        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public string SubListToString()
        {
            // One Func per line in the dictionary's enumeration order, between a header line and a
            // dashed closing line.
            StringBuilder strb = new StringBuilder();
            strb.Append("Methods acquired:\n");
            foreach (Func func in sublist.Values)
            {
                strb.Append(func.ToString() + "\n");
            }
            strb.Append("------------------\n");
            return strb.ToString();
        }
    }
}
