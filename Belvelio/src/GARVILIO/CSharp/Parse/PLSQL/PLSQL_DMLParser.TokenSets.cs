#pragma warning disable 168
#pragma warning disable 219

namespace GARVILIO.CSharp.Parse.PLSQL {
	using TokenBuffer              = antlr.TokenBuffer;
	using TokenStreamException     = antlr.TokenStreamException;
	using TokenStreamIOException   = antlr.TokenStreamIOException;
	using ANTLRException           = antlr.ANTLRException;
	using LLkParser      = antlr.LLkParser;
	using Token          = antlr.Token;
	using IToken         = antlr.IToken;
	using TokenStream    = antlr.TokenStream;
	using RecognitionException  = antlr.RecognitionException;
	using NoViableAltException  = antlr.NoViableAltException;
	using MismatchedTokenException = antlr.MismatchedTokenException;
	using SemanticException     = antlr.SemanticException;
	using ParserSharedInputState = antlr.ParserSharedInputState;
	using BitSet          = antlr.collections.impl.BitSet;
	
	public 	partial class PLSQL_DMLParser : antlr.LLkParser		
 {
		/// <summary>
		/// NoInlining stops the JIT from copying this body into a caller, so each set builder stays
		/// its own method and runs only when called. Which token types a set holds depends entirely
		/// on the literal words below.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    	private static long[] mk_tokenSet_5_() {
			// Eight 64-bit words cover token types 0 to 511. Word i holds types 64*i to 64*i + 63,
			// so a type such as 70 would fall in data[1] at bit 6, because 70 = 64 + 6.
			long[] data = new long[8];
			data[0] = 2147499138L;
			data[1] = 8724152336L;
			data[2] = 1073741824L;
			data[3] = 3476778912330022912L;
			// A new C# array already starts zeroed, and this loop keeps elements 4 to 7 at zero.
			// So no type from 256 to 511 is ever a member, and only the four assigned words carry
			// members.
			for (int i = 4; i<=7; i++) { data[i] = 0L; }
			// The array is new on each call, so a caller that edits its copy does not change what
			// the next call returns.
			return data;
		}
		/// <summary>
		/// Word 3 here also appears unchanged in sets 7, 10, 15, 42, 43, 60 and 66.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    	private static long[] mk_tokenSet_6_() {
			long[] data = new long[8];
			data[0] = 2147497090L;
			data[1] = 8589934608L;
			// A zero word 2 leaves types 128 to 191 out of this set.
			data[2] = 0L;
			data[3] = 2323857407723175936L;
			for (int i = 4; i<=7; i++) { data[i] = 0L; }
			return data;
		}
		/// <summary>
		/// Words 0, 2 and 3 are the same as in mk_tokenSet_6_; only word 1 differs. The two sets
		/// therefore agree on every type outside 64 to 127.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    	private static long[] mk_tokenSet_7_() {
			long[] data = new long[8];
			data[0] = 2147497090L;
			data[1] = 211252261421072L;
			data[2] = 0L;
			data[3] = 2323857407723175936L;
			for (int i = 4; i<=7; i++) { data[i] = 0L; }
			return data;
		}
		/// <summary>
		/// This form sets the array length to six through the initializer, covering types 0 to 383
		/// with no words beyond that. Here only word 0 is nonzero, so all members lie in types 0 to
		/// 63.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    	private static long[] mk_tokenSet_8_() {
			// Five of the six words are zero, so a membership test for any type from 64 to 383
			// finds a clear bit.
			long[] data = { 2147489792L, 0L, 0L, 0L, 0L, 0L};
			return data;
		}
		/// <summary>
		/// As in the set above, only word 0 is nonzero.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    	private static long[] mk_tokenSet_9_() {
			long[] data = { 20480L, 0L, 0L, 0L, 0L, 0L};
			return data;
		}
		/// <summary>
		/// Words 1 and 3 hold negative values. A negative long just has its top bit, bit 63 of that
		/// word, set, because the sign bit is the highest bit of the two's-complement value.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    	private static long[] mk_tokenSet_10_() {
			long[] data = new long[8];
			data[0] = 36569644162L;
			data[1] = -9214350397919985616L;
			data[2] = 18013402077069312L;
			data[3] = 2323857407723175936L;
			for (int i = 4; i<=7; i++) { data[i] = 0L; }
			return data;
		}
		/// <summary>
		/// All members lie in types 0 to 63.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    	private static long[] mk_tokenSet_11_() {
			long[] data = { 2164267008L, 0L, 0L, 0L, 0L, 0L};
			return data;
		}
		/// <summary>
		/// This set starts a group. Sets 24, 53, 57 and 58 share word 1 with it and differ from it
		/// in one or two other words.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    	private static long[] mk_tokenSet_12_() {
			long[] data = new long[8];
			data[0] = 1368953604768562306L;
			data[1] = 8355004287680017588L;
			data[2] = 69805825448738752L;
			data[3] = -5242189966259257344L;
			for (int i = 4; i<=7; i++) { data[i] = 0L; }
			return data;
		}
		/// <summary>
		/// Words 1 and 2 are repeated in mk_tokenSet_17_, which differs from this set only in word
		/// 0.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    	private static long[] mk_tokenSet_13_() {
			long[] data = { 22817017856L, -6341068275337658368L, 882704561402544128L, 0L, 0L, 0L};
			return data;
		}
		/// <summary>
		/// Word 2 also appears in sets 16 and 20. Word 0 on its own makes up mk_tokenSet_47_.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    	private static long[] mk_tokenSet_14_() {
			long[] data = { 34359738368L, 0L, 54043195528445952L, 0L, 0L, 0L};
			return data;
		}
		/// <summary>
		/// This set differs from mk_tokenSet_60_ only in word 0.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    	private static long[] mk_tokenSet_15_() {
			long[] data = new long[8];
			data[0] = 36507227138L;
			data[1] = 8589934592L;
			data[2] = 0L;
			data[3] = 2323857407723175936L;
			for (int i = 4; i<=7; i++) { data[i] = 0L; }
			return data;
		}
		/// <summary>
		/// This set is the same as mk_tokenSet_14_ except for word 0.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    	private static long[] mk_tokenSet_16_() {
			long[] data = { 34359740416L, 0L, 54043195528445952L, 0L, 0L, 0L};
			return data;
		}
		/// <summary>
		/// Word 0 here also begins sets 40, 44, 49 and 51. Each of those keeps this word 2 as well
		/// and changes only word 1.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    	private static long[] mk_tokenSet_17_() {
			long[] data = { 5637148672L, -6341068275337658368L, 882704561402544128L, 0L, 0L, 0L};
			return data;
		}
		/// <summary>
		/// Word 1 is zero, so members can lie only in types 0 to 63 and 128 to 191.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    	private static long[] mk_tokenSet_18_() {
			long[] data = { 34359756800L, 0L, 69805824289013760L, 0L, 0L, 0L};
			return data;
		}
		/// <summary>
		/// Word 2 is repeated in mk_tokenSet_31_, which has a different word 0.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    	private static long[] mk_tokenSet_19_() {
			long[] data = { 16384L, 0L, 15762628760567808L, 0L, 0L, 0L};
			return data;
		}
		/// <summary>
		/// Word 1 is nonzero here, unlike in sets 14 and 16, which share this word 2.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    	private static long[] mk_tokenSet_20_() {
			long[] data = { 34359748608L, 16L, 54043195528445952L, 0L, 0L, 0L};
			return data;
		}
		/// <summary>
		/// Word 2 matches mk_tokenSet_54_, and word 3 matches sets 24 and 57. Words 0 and 1 appear
		/// in no other set in this file.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    	private static long[] mk_tokenSet_21_() {
			long[] data = new long[8];
			data[0] = 1368971270245874818L;
			data[1] = -291906996871334732L;
			data[2] = 936747758090452928L;
			data[3] = -4665729213955833856L;
			for (int i = 4; i<=7; i++) { data[i] = 0L; }
			return data;
		}
		/// <summary>
		/// Only word 0 is nonzero.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    	private static long[] mk_tokenSet_22_() {
			long[] data = { 209276645184372736L, 0L, 0L, 0L, 0L, 0L};
			return data;
		}
		/// <summary>
		/// Words 0 and 2 carry members; word 1 is zero.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    	private static long[] mk_tokenSet_23_() {
			long[] data = { 412316864512L, 0L, 30064771072L, 0L, 0L, 0L};
			return data;
		}
		/// <summary>
		/// Word 1 is the same as in mk_tokenSet_12_, but words 0 and 3 differ. Replacing word 2
		/// with that of mk_tokenSet_53_ would give exactly mk_tokenSet_57_.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    	private static long[] mk_tokenSet_24_() {
			long[] data = new long[8];
			data[0] = 1368953604776950914L;
			data[1] = 8355004287680017588L;
			data[2] = 69805825448738752L;
			data[3] = -4665729213955833856L;
			for (int i = 4; i<=7; i++) { data[i] = 0L; }
			return data;
		}
		/// <summary>
		/// Word 0 is the only nonzero word, and it reappears as word 0 of mk_tokenSet_45_.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    	private static long[] mk_tokenSet_25_() {
			long[] data = { 8192L, 0L, 0L, 0L, 0L, 0L};
			return data;
		}
		/// <summary>
		/// Only word 0 is nonzero, so all members lie below 64.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    	private static long[] mk_tokenSet_26_() {
			long[] data = { 1125899906842624L, 0L, 0L, 0L, 0L, 0L};
			return data;
		}
		/// <summary>
		/// Words 0 and 1 are nonzero. Word 0 also begins mk_tokenSet_46_, and word 1 matches word 1
		/// of mk_tokenSet_20_.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    	private static long[] mk_tokenSet_27_() {
			long[] data = { 2048L, 16L, 0L, 0L, 0L, 0L};
			return data;
		}
		/// <summary>
		/// Only word 1 is nonzero, so every member lies between 64 and 127.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    	private static long[] mk_tokenSet_28_() {
			long[] data = { 0L, 32L, 0L, 0L, 0L, 0L};
			return data;
		}
		/// <summary>
		/// Only word 0 is nonzero.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    	private static long[] mk_tokenSet_29_() {
			long[] data = { 4096L, 0L, 0L, 0L, 0L, 0L};
			return data;
		}
		/// <summary>
		/// This word 0 is also word 0 of mk_tokenSet_61_.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    	private static long[] mk_tokenSet_30_() {
			long[] data = { 10240L, 0L, 0L, 0L, 0L, 0L};
			return data;
		}
		/// <summary>
		/// Word 2 is the same as in mk_tokenSet_19_; only word 0 differs.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    	private static long[] mk_tokenSet_31_() {
			long[] data = { 26624L, 0L, 15762628760567808L, 0L, 0L, 0L};
			return data;
		}
		/// <summary>
		/// Word 0 is shared with sets 35 and 38, and the three differ only in word 1.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    	private static long[] mk_tokenSet_32_() {
			long[] data = { 144115188075859968L, 5598347264L, 0L, 0L, 0L, 0L};
			return data;
		}
		/// <summary>
		/// Word 0 is shared with mk_tokenSet_36_.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    	private static long[] mk_tokenSet_33_() {
			long[] data = { 144115188075855872L, 1157627904L, 0L, 0L, 0L, 0L};
			return data;
		}
		/// <summary>
		/// Only word 0 is nonzero.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    	private static long[] mk_tokenSet_34_() {
			long[] data = { 2251799813685248L, 0L, 0L, 0L, 0L, 0L};
			return data;
		}
		/// <summary>
		/// Same word 0 as sets 32 and 38, with its own word 1.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    	private static long[] mk_tokenSet_35_() {
			long[] data = { 144115188075859968L, 5464129536L, 0L, 0L, 0L, 0L};
			return data;
		}
		/// <summary>
		/// Word 1 on its own forms mk_tokenSet_37_.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    	private static long[] mk_tokenSet_36_() {
			long[] data = { 144115188075855872L, 16777216L, 0L, 0L, 0L, 0L};
			return data;
		}
		/// <summary>
		/// This set equals mk_tokenSet_36_ with word 0 cleared.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    	private static long[] mk_tokenSet_37_() {
			long[] data = { 0L, 16777216L, 0L, 0L, 0L, 0L};
			return data;
		}
		/// <summary>
		/// This set completes the trio with sets 32 and 35 that share this word 0.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    	private static long[] mk_tokenSet_38_() {
			long[] data = { 144115188075859968L, 7611613184L, 0L, 0L, 0L, 0L};
			return data;
		}
		/// <summary>
		/// This set equals mk_tokenSet_64_ except for word 0. Word 3 also appears in
		/// mk_tokenSet_59_.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    	private static long[] mk_tokenSet_39_() {
			long[] data = new long[8];
			data[0] = 2155887618L;
			data[1] = 8724152320L;
			data[2] = 18014399583223808L;
			data[3] = 4413527634823086080L;
			for (int i = 4; i<=7; i++) { data[i] = 0L; }
			return data;
		}
		/// <summary>
		/// This set shares words 0 and 2 with mk_tokenSet_17_; word 1 is negative, so bit 63 of
		/// that word is set.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    	private static long[] mk_tokenSet_40_() {
			long[] data = { 5637148672L, -9223372036854775808L, 882704561402544128L, 0L, 0L, 0L};
			return data;
		}
		/// <summary>
		/// Word 1 is shared with mk_tokenSet_50_.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    	private static long[] mk_tokenSet_41_() {
			long[] data = { 128L, 137438953472L, 0L, 0L, 0L, 0L};
			return data;
		}
		/// <summary>
		/// Word 0 matches mk_tokenSet_5_, and words 1 to 3 match mk_tokenSet_7_.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    	private static long[] mk_tokenSet_42_() {
			long[] data = new long[8];
			data[0] = 2147499138L;
			data[1] = 211252261421072L;
			data[2] = 0L;
			data[3] = 2323857407723175936L;
			for (int i = 4; i<=7; i++) { data[i] = 0L; }
			return data;
		}
		/// <summary>
		/// This set is the same as mk_tokenSet_6_ except for word 1.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    	private static long[] mk_tokenSet_43_() {
			long[] data = new long[8];
			data[0] = 2147497090L;
			data[1] = 14302241095696L;
			data[2] = 0L;
			data[3] = 2323857407723175936L;
			for (int i = 4; i<=7; i++) { data[i] = 0L; }
			return data;
		}
		/// <summary>
		/// This set belongs to the group that keeps the word 0 and word 2 of mk_tokenSet_17_.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    	private static long[] mk_tokenSet_44_() {
			long[] data = { 5637148672L, -9221947069785178112L, 882704561402544128L, 0L, 0L, 0L};
			return data;
		}
		/// <summary>
		/// Word 0 matches mk_tokenSet_25_; word 1 adds further members between 64 and 127.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    	private static long[] mk_tokenSet_45_() {
			long[] data = { 8192L, 35184372088832L, 0L, 0L, 0L, 0L};
			return data;
		}
		/// <summary>
		/// Word 1 on its own forms mk_tokenSet_48_.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    	private static long[] mk_tokenSet_46_() {
			long[] data = { 2048L, 144115188075855872L, 0L, 0L, 0L, 0L};
			return data;
		}
		/// <summary>
		/// This single word is word 0 of mk_tokenSet_14_.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    	private static long[] mk_tokenSet_47_() {
			long[] data = { 34359738368L, 0L, 0L, 0L, 0L, 0L};
			return data;
		}
		/// <summary>
		/// This set equals mk_tokenSet_46_ without its word 0.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    	private static long[] mk_tokenSet_48_() {
			long[] data = { 0L, 144115188075855872L, 0L, 0L, 0L, 0L};
			return data;
		}
		/// <summary>
		/// This set is another variant of mk_tokenSet_17_ that differs only in word 1.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    	private static long[] mk_tokenSet_49_() {
			long[] data = { 5637148672L, -6052837899185946624L, 882704561402544128L, 0L, 0L, 0L};
			return data;
		}
		/// <summary>
		/// Word 1 matches mk_tokenSet_41_, and word 2 places further members in types 128 to 191.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    	private static long[] mk_tokenSet_50_() {
			long[] data = { 0L, 137438953472L, 7936L, 0L, 0L, 0L};
			return data;
		}
		/// <summary>
		/// Same words 0 and 2 as mk_tokenSet_40_; only word 1 differs.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    	private static long[] mk_tokenSet_51_() {
			long[] data = { 5637148672L, -9223372036854775807L, 882704561402544128L, 0L, 0L, 0L};
			return data;
		}
		/// <summary>
		/// Word 0 is zero, so no type below 64 is a member.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    	private static long[] mk_tokenSet_52_() {
			long[] data = { 0L, 2314867800654479392L, 57344L, 0L, 0L, 0L};
			return data;
		}
		/// <summary>
		/// This set is mk_tokenSet_12_ with word 2 replaced, and it shares words 1 to 3 with
		/// mk_tokenSet_58_.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    	private static long[] mk_tokenSet_53_() {
			long[] data = new long[8];
			data[0] = 1368953604768562306L;
			data[1] = 8355004287680017588L;
			data[2] = 69806237799153600L;
			data[3] = -5242189966259257344L;
			for (int i = 4; i<=7; i++) { data[i] = 0L; }
			return data;
		}
		/// <summary>
		/// This set differs from mk_tokenSet_56_ only in word 2.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    	private static long[] mk_tokenSet_54_() {
			long[] data = new long[8];
			data[0] = 1368971270262652034L;
			data[1] = -291892703203396428L;
			data[2] = 936747758090452928L;
			data[3] = -4661225614328463360L;
			for (int i = 4; i<=7; i++) { data[i] = 0L; }
			return data;
		}
		/// <summary>
		/// Only word 2 is nonzero, so all members lie in types 128 to 191.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    	private static long[] mk_tokenSet_55_() {
			long[] data = { 0L, 0L, 25769803776L, 0L, 0L, 0L};
			return data;
		}
		/// <summary>
		/// This set is the same as mk_tokenSet_54_ apart from word 2, which is negative here.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    	private static long[] mk_tokenSet_56_() {
			long[] data = new long[8];
			data[0] = 1368971270262652034L;
			data[1] = -291892703203396428L;
			data[2] = -8142508678338052160L;
			data[3] = -4661225614328463360L;
			for (int i = 4; i<=7; i++) { data[i] = 0L; }
			return data;
		}
		/// <summary>
		/// Word 2 is the one from mk_tokenSet_53_; the other words match mk_tokenSet_24_.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    	private static long[] mk_tokenSet_57_() {
			long[] data = new long[8];
			data[0] = 1368953604776950914L;
			data[1] = 8355004287680017588L;
			data[2] = 69806237799153600L;
			data[3] = -4665729213955833856L;
			for (int i = 4; i<=7; i++) { data[i] = 0L; }
			return data;
		}
		/// <summary>
		/// This set is the same as mk_tokenSet_53_ except for word 0.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    	private static long[] mk_tokenSet_58_() {
			long[] data = new long[8];
			data[0] = 1368953673488039042L;
			data[1] = 8355004287680017588L;
			data[2] = 69806237799153600L;
			data[3] = -5242189966259257344L;
			for (int i = 4; i<=7; i++) { data[i] = 0L; }
			return data;
		}
		/// <summary>
		/// Word 3 is shared with sets 39 and 64.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    	private static long[] mk_tokenSet_59_() {
			long[] data = new long[8];
			data[0] = 36515625986L;
			data[1] = 8724152336L;
			data[2] = 54043196602187776L;
			data[3] = 4413527634823086080L;
			for (int i = 4; i<=7; i++) { data[i] = 0L; }
			return data;
		}
		/// <summary>
		/// This set is the same as mk_tokenSet_15_ except for word 0.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    	private static long[] mk_tokenSet_60_() {
			long[] data = new long[8];
			data[0] = 36507229186L;
			data[1] = 8589934592L;
			data[2] = 0L;
			data[3] = 2323857407723175936L;
			for (int i = 4; i<=7; i++) { data[i] = 0L; }
			return data;
		}
		/// <summary>
		/// Word 0 equals mk_tokenSet_30_. Word 2 is written as long.MinValue, but it is still just
		/// a 64-bit mask for types 128 to 191.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    	private static long[] mk_tokenSet_61_() {
			long[] data = { 10240L, 0L, long.MinValue, 0L, 0L, 0L};
			return data;
		}
		/// <summary>
		/// Only word 0 is nonzero.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    	private static long[] mk_tokenSet_62_() {
			long[] data = { 15360L, 0L, 0L, 0L, 0L, 0L};
			return data;
		}
		/// <summary>
		/// Only word 0 is nonzero, so all members lie in types 0 to 63.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    	private static long[] mk_tokenSet_63_() {
			long[] data = { 11264L, 0L, 0L, 0L, 0L, 0L};
			return data;
		}
		/// <summary>
		/// This set is the same as mk_tokenSet_39_ except for word 0.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    	private static long[] mk_tokenSet_64_() {
			long[] data = new long[8];
			data[0] = 2155877378L;
			data[1] = 8724152320L;
			data[2] = 18014399583223808L;
			data[3] = 4413527634823086080L;
			for (int i = 4; i<=7; i++) { data[i] = 0L; }
			return data;
		}
		/// <summary>
		/// This set differs from mk_tokenSet_70_ only in word 0.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    	private static long[] mk_tokenSet_65_() {
			long[] data = new long[8];
			data[0] = 2147488770L;
			data[1] = 8724152320L;
			data[2] = 1073741824L;
			data[3] = 3476778912330022912L;
			for (int i = 4; i<=7; i++) { data[i] = 0L; }
			return data;
		}
		/// <summary>
		/// Words 1 to 3 equal those of sets 15 and 60; only word 0 differs.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    	private static long[] mk_tokenSet_66_() {
			long[] data = new long[8];
			data[0] = 2147488770L;
			data[1] = 8589934592L;
			data[2] = 0L;
			data[3] = 2323857407723175936L;
			for (int i = 4; i<=7; i++) { data[i] = 0L; }
			return data;
		}
		/// <summary>
		/// Word 3 is the same as in mk_tokenSet_68_.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    	private static long[] mk_tokenSet_67_() {
			long[] data = new long[8];
			data[0] = 7784633346L;
			data[1] = -6341068266747723776L;
			data[2] = 900718959912026112L;
			data[3] = -8845069668155654144L;
			for (int i = 4; i<=7; i++) { data[i] = 0L; }
			return data;
		}
		/// <summary>
		/// This set differs from mk_tokenSet_69_ only in word 3.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    	private static long[] mk_tokenSet_68_() {
			long[] data = new long[8];
			data[0] = 2147488770L;
			data[1] = 8589934592L;
			data[2] = 18014398509481984L;
			data[3] = -8845069668155654144L;
			for (int i = 4; i<=7; i++) { data[i] = 0L; }
			return data;
		}
		/// <summary>
		/// This set shares words 0 to 2 with mk_tokenSet_68_.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    	private static long[] mk_tokenSet_69_() {
			long[] data = new long[8];
			data[0] = 2147488770L;
			data[1] = 8589934592L;
			data[2] = 18014398509481984L;
			data[3] = 378302368699121664L;
			for (int i = 4; i<=7; i++) { data[i] = 0L; }
			return data;
		}
		/// <summary>
		/// This set is the same as mk_tokenSet_65_ except for word 0.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    	private static long[] mk_tokenSet_70_() {
			long[] data = new long[8];
			data[0] = 2147490818L;
			data[1] = 8724152320L;
			data[2] = 1073741824L;
			data[3] = 3476778912330022912L;
			for (int i = 4; i<=7; i++) { data[i] = 0L; }
			return data;
		}
		/// <summary>
		/// Word 0 is shared with sets 73, 74 and 75, and word 2 is shared with set 73.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    	private static long[] mk_tokenSet_71_() {
			long[] data = new long[8];
			data[0] = 2147488768L;
			data[1] = 0L;
			data[2] = 18014398509481984L;
			data[3] = 3242591731706757120L;
			for (int i = 4; i<=7; i++) { data[i] = 0L; }
			return data;
		}
		/// <summary>
		/// Word 0 matches sets 66, 68 and 69, and word 2 matches set 71.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    	private static long[] mk_tokenSet_72_() {
			long[] data = new long[8];
			data[0] = 2147488770L;
			data[1] = 134217728L;
			data[2] = 18014398509481984L;
			data[3] = 3819052484010180608L;
			for (int i = 4; i<=7; i++) { data[i] = 0L; }
			return data;
		}
		/// <summary>
		/// This set differs from mk_tokenSet_71_ only in word 3, and from mk_tokenSet_75_ only in
		/// word 2.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    	private static long[] mk_tokenSet_73_() {
			long[] data = new long[8];
			data[0] = 2147488768L;
			data[1] = 0L;
			data[2] = 18014398509481984L;
			data[3] = 360287970189639680L;
			for (int i = 4; i<=7; i++) { data[i] = 0L; }
			return data;
		}
		/// <summary>
		/// Its only nonzero word equals word 0 of sets 71, 73 and 75. In this six-word form, types
		/// 256 to 383 are covered by zero words.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    	private static long[] mk_tokenSet_74_() {
			long[] data = { 2147488768L, 0L, 0L, 0L, 0L, 0L};
			return data;
		}
		/// <summary>
		/// This set equals mk_tokenSet_73_ with word 2 cleared, so no type from 128 to 191 is a
		/// member.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    	private static long[] mk_tokenSet_75_() {
			long[] data = new long[8];
			data[0] = 2147488768L;
			data[1] = 0L;
			data[2] = 0L;
			data[3] = 360287970189639680L;
			for (int i = 4; i<=7; i++) { data[i] = 0L; }
			return data;
		}
	}
}
