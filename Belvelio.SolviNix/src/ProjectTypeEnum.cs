/*
 * Bit flags naming source languages, so one value can hold several combined with | and tested with
 * &.
 */
using System;

namespace Belvelio.SolviNix
{
    [Flags]
    public enum ProjectTypeEnum
    {
        Unknown    = 0x00000000,
        CSharp     = 0x00000001,
        Java       = 0x00000002,
        CPP        = 0x00000004,
        JavaScript = 0x00000008,
        Apex       = 0x00000010,
        VbNet      = 0x00000020,
        VbScript   = 0x00000040,
        ASP        = 0x00000080,
        /// <summary>
        /// 1 &lt;&lt; 8 is 0x100, the next bit after ASP.
        /// </summary>
        VB6        = 0x00000001 << 8,
        PHP        = 0x00000002 << 8,
        Ruby       = 0x00000004 << 8,
        Perl       = 0x00000008 << 8,
        ObjC       = 0x00000010 << 8
    }
}
