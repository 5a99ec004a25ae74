// Declared only so the obfuscator's guard calls in PhpAST.SolveAll.cs compile; it keeps no per-id logic.
namespace eYO1TM7iGlKLL86lCw
{
    internal static class empvh6dZSo5pSUG8BZ
    {
        // false: SolveAll's early return (taken on true) is not taken.
        internal static bool e2bNFjie4(int id)
        {
            return false;
        }
    }
}
