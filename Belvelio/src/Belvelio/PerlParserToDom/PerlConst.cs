/*
 * Exposes one static, reassignable string holding a default namespace name.
 */
namespace Belvelio.PerlParserToDom;

public class PerlConst
{
	public static string DEFAULT_NAMESPACE = "DefaultNamespace";
}
