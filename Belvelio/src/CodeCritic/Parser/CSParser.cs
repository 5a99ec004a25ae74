/*
 * Builds constant arrays of 64-bit words for a parser class derived from antlr.LLkParser, with one
 * private static factory per numbered set. Each factory only returns a fixed literal and reads no
 * input, fields or shared state, so the methods can be called in any order. Every call allocates
 * and returns a new array, so a caller may keep or change a result without affecting later calls.
 * The arrays are five, six or eight words long, and each ends in at least two zero words.
 */
namespace CodeCritic.Parser {
using antlr;
using antlr.collections.impl;
public	partial class CSParser : antlr.LLkParser
 {
	/// <summary>
	/// Every factory below follows this pattern: a local array built from a literal initializer,
	/// then returned. Because the initializer runs on each call, two calls give two distinct arrays
	/// with equal contents.
	/// </summary>
	private static long[] mk_tokenSet_24_()
	{
		long[] data = { 2L, 27021597764222976L, 162164839676903296L, 0L, 0L, 0L};
		return data;
	}
	private static long[] mk_tokenSet_25_()
	{
		// Matches mk_tokenSet_24_ in every word except the third. A change meant for both sets has
		// to be made in both literals, because nothing links them.
		long[] data = { 2L, 27021597764222976L, 162165045835333504L, 0L, 0L, 0L};
		return data;
	}
	private static long[] mk_tokenSet_26_()
	{
		long[] data = { 0L, 2251799813685248L, 16698832846848L, 0L, 0L, 0L};
		return data;
	}
	private static long[] mk_tokenSet_27_()
	{
		// A negative word, like the second one here, is a 64-bit two's-complement value whose sign
		// bit (bit 63) is set. When editing, keep the minus sign and the L suffix, or the value
		// changes.
		long[] data = { 0L, -34903171990028288L, 17539409486282879L, 137438953472L, 0L, 0L, 0L, 0L};
		return data;
	}
	private static long[] mk_tokenSet_28_()
	{
		long[] data = { 2L, -274877906944L, 179721772629753855L, 412316860416L, 0L, 0L, 0L, 0L};
		return data;
	}
	private static long[] mk_tokenSet_29_()
	{
		long[] data = { 2L, 29273397577908224L, 162165870469054336L, 0L, 0L, 0L};
		return data;
	}
	private static long[] mk_tokenSet_30_()
	{
		// Matches mk_tokenSet_27_ in every word except the third.
		long[] data = { 0L, -34903171990028288L, 17469040742105215L, 137438953472L, 0L, 0L, 0L, 0L};
		return data;
	}
	private static long[] mk_tokenSet_31_()
	{
		long[] data = { 0L, 5629499534213120L, 30786325577728L, 274877906944L, 0L, 0L, 0L, 0L};
		return data;
	}
	private static long[] mk_tokenSet_32_()
	{
		long[] data = { 0L, -32651372176343040L, 17978320784195711L, 137438953472L, 0L, 0L, 0L, 0L};
		return data;
	}
	private static long[] mk_tokenSet_33_()
	{
		// Matches mk_tokenSet_34_ in every word except the third.
		long[] data = { 2L, 30399297484750848L, 234254250832560000L, 274877906944L, 0L, 0L, 0L, 0L};
		return data;
	}
	private static long[] mk_tokenSet_34_()
	{
		long[] data = { 2L, 30399297484750848L, 162196656794632064L, 274877906944L, 0L, 0L, 0L, 0L};
		return data;
	}
	private static long[] mk_tokenSet_35_()
	{
		// Matches mk_tokenSet_31_ in every word except the second.
		long[] data = { 0L, 1125899906842624L, 30786325577728L, 274877906944L, 0L, 0L, 0L, 0L};
		return data;
	}
	private static long[] mk_tokenSet_36_()
	{
		long[] data = { 0L, 18014398509481984L, 35184372088832L, 0L, 0L, 0L};
		return data;
	}
	private static long[] mk_tokenSet_37_()
	{
		long[] data = { 0L, 18014398509481984L, 18049582881570816L, 0L, 0L, 0L};
		return data;
	}
	private static long[] mk_tokenSet_38_()
	{
		long[] data = { 0L, 27021597764222976L, 35184372088832L, 0L, 0L, 0L};
		return data;
	}
	private static long[] mk_tokenSet_39_()
	{
		// One of the four five-word arrays; its only nonzero word is the second.
		long[] data = { 0L, 7883223493246976L, 0L, 0L, 0L};
		return data;
	}
	private static long[] mk_tokenSet_40_()
	{
		// mk_tokenSet_40_, _42_, _46_, _49_ and _53_ share the same second and fourth words and
		// differ only in the third.
		long[] data = { 0L, -32651372176343040L, -7674592055229677441L, 687196877815L, 0L, 0L, 0L, 0L};
		return data;
	}
	private static long[] mk_tokenSet_41_()
	{
		long[] data = { 0L, -27021872642129920L, -576918149141626881L, 962074784759L, 0L, 0L, 0L, 0L};
		return data;
	}
	private static long[] mk_tokenSet_42_()
	{
		long[] data = { 0L, -32651372176343040L, -576919042493775745L, 687196877815L, 0L, 0L, 0L, 0L};
		return data;
	}
	private static long[] mk_tokenSet_43_()
	{
		// Only the third word is nonzero, and mk_tokenSet_44_ has the same layout with a different
		// value there.
		long[] data = { 0L, 0L, 18049582881570816L, 0L, 0L, 0L};
		return data;
	}
	private static long[] mk_tokenSet_44_()
	{
		long[] data = { 0L, 0L, 18014398509481984L, 0L, 0L, 0L};
		return data;
	}
	private static long[] mk_tokenSet_45_()
	{
		long[] data = { 0L, -27021872642129920L, 35571400180760575L, 412316860416L, 0L, 0L, 0L, 0L};
		return data;
	}
	private static long[] mk_tokenSet_46_()
	{
		long[] data = { 0L, -32651372176343040L, -458290190352257L, 687196877815L, 0L, 0L, 0L, 0L};
		return data;
	}
	private static long[] mk_tokenSet_47_()
	{
		// Matches mk_tokenSet_48_ in every word except the third.
		long[] data = { 0L, 9007199254740992L, 18049582881570816L, 0L, 0L, 0L};
		return data;
	}
	private static long[] mk_tokenSet_48_()
	{
		long[] data = { 0L, 9007199254740992L, 18014398509481984L, 0L, 0L, 0L};
		return data;
	}
	private static long[] mk_tokenSet_49_()
	{
		long[] data = { 0L, -32651372176343040L, -7638563258210713473L, 687196877815L, 0L, 0L, 0L, 0L};
		return data;
	}
	private static long[] mk_tokenSet_50_()
	{
		long[] data = { 0L, -28147772548972544L, -458290190352257L, 823291527159L, 0L, 0L, 0L, 0L};
		return data;
	}
	private static long[] mk_tokenSet_51_()
	{
		long[] data = { 0L, 0L, 7061644215716937728L, 0L, 0L, 0L};
		return data;
	}
	private static long[] mk_tokenSet_52_()
	{
		long[] data = { 0L, -27021872642129920L, -457396837154817L, 1098169434103L, 0L, 0L, 0L, 0L};
		return data;
	}
	private static long[] mk_tokenSet_53_()
	{
		long[] data = { 0L, -32651372176343040L, -721034230569631617L, 687196877815L, 0L, 0L, 0L, 0L};
		return data;
	}
	private static long[] mk_tokenSet_54_()
	{
		long[] data = { 0L, -18014673387388928L, 35571400180760575L, 412316860416L, 0L, 0L, 0L, 0L};
		return data;
	}
	private static long[] mk_tokenSet_55_()
	{
		// Matches mk_tokenSet_46_ in every word except the fourth, and so does mk_tokenSet_56_,
		// with a third value for that word.
		long[] data = { 0L, -32651372176343040L, -458290190352257L, 687196879863L, 0L, 0L, 0L, 0L};
		return data;
	}
	private static long[] mk_tokenSet_56_()
	{
		long[] data = { 0L, -32651372176343040L, -458290190352257L, 687196880887L, 0L, 0L, 0L, 0L};
		return data;
	}
	private static long[] mk_tokenSet_57_()
	{
		long[] data = { 0L, -27021872642129920L, 17592186043367423L, 412316860416L, 0L, 0L, 0L, 0L};
		return data;
	}
	private static long[] mk_tokenSet_58_()
	{
		long[] data = { 0L, 0L, 35184372088832L, 0L, 0L, 0L};
		return data;
	}
	private static long[] mk_tokenSet_59_()
	{
		// Differs from mk_tokenSet_60_ only in the first word, 2L here against 0L there.
		long[] data = { 2L, 0L, 70368744177664L, 128857391104L, 0L, 0L, 0L, 0L};
		return data;
	}
	private static long[] mk_tokenSet_60_()
	{
		long[] data = { 0L, 0L, 70368744177664L, 128857391104L, 0L, 0L, 0L, 0L};
		return data;
	}
	private static long[] mk_tokenSet_61_()
	{
		long[] data = { 0L, 4503599627370496L, 70368744177664L, 128857391104L, 0L, 0L, 0L, 0L};
		return data;
	}
	private static long[] mk_tokenSet_62_()
	{
		long[] data = { 2L, 4503599627370496L, 144185556820033536L, 128857399296L, 0L, 0L, 0L, 0L};
		return data;
	}
	private static long[] mk_tokenSet_63_()
	{
		// Differs from mk_tokenSet_60_ only in the fourth word.
		long[] data = { 0L, 0L, 70368744177664L, 128857374720L, 0L, 0L, 0L, 0L};
		return data;
	}
	private static long[] mk_tokenSet_64_()
	{
		long[] data = { 0L, 0L, 70368744177664L, 4161536L, 0L, 0L, 0L, 0L};
		return data;
	}
	private static long[] mk_tokenSet_65_()
	{
		long[] data = { 0L, 0L, 0L, 128853213184L, 0L, 0L, 0L, 0L};
		return data;
	}
	private static long[] mk_tokenSet_66_()
	{
		// Differs from mk_tokenSet_61_ only in the first word.
		long[] data = { 2L, 4503599627370496L, 70368744177664L, 128857391104L, 0L, 0L, 0L, 0L};
		return data;
	}
	private static long[] mk_tokenSet_67_()
	{
		// Differs from mk_tokenSet_61_ only in the fourth word.
		long[] data = { 0L, 4503599627370496L, 70368744177664L, 128857374720L, 0L, 0L, 0L, 0L};
		return data;
	}
	private static long[] mk_tokenSet_68_()
	{
		// Differs from mk_tokenSet_62_ only in the fourth word.
		long[] data = { 2L, 4503599627370496L, 144185556820033536L, 128857391104L, 0L, 0L, 0L, 0L};
		return data;
	}
	private static long[] mk_tokenSet_69_()
	{
		long[] data = { 2L, -31523273246244864L, 180216552862253183L, 136096759808L, 0L, 0L, 0L, 0L};
		return data;
	}
	private static long[] mk_tokenSet_70_()
	{
		long[] data = { 0L, -36026872873615360L, 36523577251463295L, 136365178880L, 0L, 0L, 0L, 0L};
		return data;
	}
	private static long[] mk_tokenSet_71_()
	{
		// Differs from mk_tokenSet_84_ only in the second word.
		long[] data = { 0L, -31523273246244864L, 422212465066111L, 268435456L, 0L, 0L, 0L, 0L};
		return data;
	}
	private static long[] mk_tokenSet_72_()
	{
		long[] data = { 0L, 0L, 72057594037927936L, 0L, 0L, 0L};
		return data;
	}
	private static long[] mk_tokenSet_73_()
	{
		long[] data = { 0L, -31523273246244864L, 36101364786397311L, 136096743424L, 0L, 0L, 0L, 0L};
		return data;
	}
	private static long[] mk_tokenSet_74_()
	{
		// Differs from mk_tokenSet_69_ only in the third word.
		long[] data = { 2L, -31523273246244864L, 198230951371735167L, 136096759808L, 0L, 0L, 0L, 0L};
		return data;
	}
	private static long[] mk_tokenSet_75_()
	{
		// Differs from mk_tokenSet_73_ only in the second word.
		long[] data = { 0L, -36026872873615360L, 36101364786397311L, 136096743424L, 0L, 0L, 0L, 0L};
		return data;
	}
	private static long[] mk_tokenSet_76_()
	{
		long[] data = { 0L, 0L, 70368744177664L, 264208384L, 0L, 0L, 0L, 0L};
		return data;
	}
	private static long[] mk_tokenSet_77_()
	{
		long[] data = { 0L, -36026872873615360L, 36030996042219647L, 135832535040L, 0L, 0L, 0L, 0L};
		return data;
	}
	private static long[] mk_tokenSet_78_()
	{
		long[] data = { 0L, 10133099161583616L, 90089584733454464L, 0L, 0L, 0L};
		return data;
	}
	private static long[] mk_tokenSet_79_()
	{
		// Has the same second and third words as mk_tokenSet_69_, but a zero first word and a
		// different fourth word.
		long[] data = { 0L, -31523273246244864L, 180216552862253183L, 136096743424L, 0L, 0L, 0L, 0L};
		return data;
	}
	private static long[] mk_tokenSet_80_()
	{
		long[] data = { 0L, 844424930131968L, 16698832846848L, 0L, 0L, 0L};
		return data;
	}
	private static long[] mk_tokenSet_81_()
	{
		long[] data = { 0L, 2251799813685248L, 1086618337280L, 0L, 0L, 0L};
		return data;
	}
	private static long[] mk_tokenSet_82_()
	{
		long[] data = { 0L, 4503599627370496L, 0L, 0L, 0L};
		return data;
	}
	private static long[] mk_tokenSet_83_()
	{
		long[] data = { 0L, 9007199254740992L, 162129586585337856L, 0L, 0L, 0L};
		return data;
	}
	private static long[] mk_tokenSet_84_()
	{
		long[] data = { 0L, -36026872873615360L, 422212465066111L, 268435456L, 0L, 0L, 0L, 0L};
		return data;
	}
	private static long[] mk_tokenSet_85_()
	{
		// Has the same first three words as mk_tokenSet_84_, but a zero fourth word and a six-word
		// length.
		long[] data = { 0L, -36026872873615360L, 422212465066111L, 0L, 0L, 0L};
		return data;
	}
	private static long[] mk_tokenSet_86_()
	{
		long[] data = { 0L, 0L, 144115188075855872L, 0L, 0L, 0L};
		return data;
	}
	private static long[] mk_tokenSet_87_()
	{
		long[] data = { 0L, 4503874505277440L, 144115188075855872L, 0L, 0L, 0L};
		return data;
	}
	private static long[] mk_tokenSet_88_()
	{
		long[] data = { 0L, 0L, 17592186044416L, 0L, 0L, 0L};
		return data;
	}
	private static long[] mk_tokenSet_89_()
	{
		long[] data = { 0L, 0L, 0L, 1073741824L, 0L, 0L, 0L, 0L};
		return data;
	}
	private static long[] mk_tokenSet_90_()
	{
		long[] data = { 0L, 0L, 90071992547409920L, 0L, 0L, 0L};
		return data;
	}
	private static long[] mk_tokenSet_91_()
	{
		long[] data = { 0L, -32651372176343040L, 89613702357057663L, 1236950581248L, 0L, 0L, 0L, 0L};
		return data;
	}
	private static long[] mk_tokenSet_92_()
	{
		long[] data = { 0L, -31523273246244864L, 70368744177791L, 538968064L, 0L, 0L, 0L, 0L};
		return data;
	}
	private static long[] mk_tokenSet_93_()
	{
		// Differs from mk_tokenSet_92_ only in the second word.
		long[] data = { 0L, -36026872873615360L, 70368744177791L, 538968064L, 0L, 0L, 0L, 0L};
		return data;
	}
	private static long[] mk_tokenSet_94_()
	{
		// The third word, 127, is a small positive value: only its seven lowest bits are set.
		long[] data = { 0L, -36026872873615360L, 127L, 536870912L, 0L, 0L, 0L, 0L};
		return data;
	}
	private static long[] mk_tokenSet_95_()
	{
		long[] data = { 0L, -31523273246244864L, 144185556820033663L, 538968064L, 0L, 0L, 0L, 0L};
		return data;
	}
	private static long[] mk_tokenSet_96_()
	{
		long[] data = { 0L, 4505523772719104L, 0L, 0L, 0L};
		return data;
	}
	private static long[] mk_tokenSet_97_()
	{
		long[] data = { 0L, 9007199254740992L, 144115188075855872L, 0L, 0L, 0L};
		return data;
	}
	private static long[] mk_tokenSet_98_()
	{
		// Has the same second word as mk_tokenSet_101_, plus a nonzero fourth word; this array is
		// eight words long against five there.
		long[] data = { 0L, 1924145348608L, 0L, 536871040L, 0L, 0L, 0L, 0L};
		return data;
	}
	private static long[] mk_tokenSet_99_()
	{
		long[] data = { 0L, 28147497671065600L, 17592187092992L, 0L, 0L, 0L};
		return data;
	}
	private static long[] mk_tokenSet_100_()
	{
		// Differs from mk_tokenSet_99_ only in the third word.
		long[] data = { 0L, 28147497671065600L, 17592186044416L, 0L, 0L, 0L};
		return data;
	}
	private static long[] mk_tokenSet_101_()
	{
		long[] data = { 0L, 1924145348608L, 0L, 0L, 0L};
		return data;
	}
	private static long[] mk_tokenSet_102_()
	{
		// Uses the same second word as mk_tokenSet_69_ and mk_tokenSet_92_, but with different
		// third and fourth words.
		long[] data = { 2L, -31523273246244864L, 36523577251463295L, 136365195264L, 0L, 0L, 0L, 0L};
		return data;
	}
	private static long[] mk_tokenSet_103_()
	{
		// Only the third word is nonzero, and it holds the single value 1048576.
		long[] data = { 0L, 0L, 1048576L, 0L, 0L, 0L};
		return data;
	}
}
}
