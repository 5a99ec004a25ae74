/*
 * Detects whether the machine's native processor architecture is x64. It calls the Win32
 * GetNativeSystemInfo function and maps the architecture code it returns onto a private enum, and
 * only the Is64BitPlatform result is exposed.
 */
using System;
using System.Runtime.InteropServices;

namespace CxManagerActions
{
    public class CommonUtils
    {
        /// <summary>
        /// Sequential layout keeps these fields in the order of the native SYSTEM_INFO structure;
        /// IntPtr and UIntPtr give the pointer-sized fields the width of the running process.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        private struct SYSTEM_INFO
        {
            public UInt16 wProcessorArchitecture;
            public UInt16 wReserved;
            public UInt32 dwPageSize;
            public IntPtr lpMinimumApplicationAddress;
            public IntPtr lpMaximumApplicationAddress;
            public UIntPtr dwActiveProcessorMask;
            public UInt32 dwNumberOfProcessors;
            public UInt32 dwProcessorType;
            public UInt32 dwAllocationGranularity;
            public UInt16 wProcessorLevel;
            public UInt16 wProcessorRevision;
        };

        internal const ushort PROCESSOR_ARCHITECTURE_INTEL     = 0;
        internal const ushort PROCESSOR_ARCHITECTURE_IA64      = 6;
        internal const ushort PROCESSOR_ARCHITECTURE_AMD64     = 9;
        internal const ushort PROCESSOR_ARCHITECTURE_UNKNOWN   = 0xFFFF;

        [DllImport("kernel32.dll")]
        static extern void GetNativeSystemInfo(ref SYSTEM_INFO lpSystemInfo);

        enum Platform { X86, X64, Unknown };
        
        private static Platform GetPlatform()
        {
            SYSTEM_INFO sysInfo = new SYSTEM_INFO();
            GetNativeSystemInfo(ref sysInfo);
            // Only the AMD64 and Intel codes are mapped; IA64, the unknown code and any other
            // value fall through to Platform.Unknown.
            switch (sysInfo.wProcessorArchitecture)
            {
                case PROCESSOR_ARCHITECTURE_AMD64:
                    return Platform.X64;
                case PROCESSOR_ARCHITECTURE_INTEL:
                    return Platform.X86;
                default:
                    break;
            }

            return Platform.Unknown;
        }

        /// <summary>
        /// Both x86 and Unknown give false, so only an AMD64 native architecture yields true.
        /// </summary>
        public static bool Is64BitPlatform()
        {
             Platform platform = GetPlatform();
			 
             if (platform == Platform.X64)
                 return true;
             else            
                 return false;
        }
    }
}
