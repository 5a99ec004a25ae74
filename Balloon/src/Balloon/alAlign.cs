/*
 * Lists three alignment values, which take the implicit values 0, 1 and 2.
 */
namespace Balloon
{
    public enum alAlign
    {
        al_lhs,
        al_mid,
        al_rhs
    }
}
