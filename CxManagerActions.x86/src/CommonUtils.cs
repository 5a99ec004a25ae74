/*
 * Asks the kernel for native system information, which gives the machine's real architecture even
 * to a 32-bit process, and reduces it to a yes/no answer about a 64-bit OS. GetPlatform maps the
 * architecture code to a small enum, and Is64BitPlatform checks that enum for X64.
 */
using System;
using System.Runtime.InteropServices;

namespace CxManagerActions
{
	public class CommonUtils
	{

		internal const UInt16 PROCESSOR_ARCHITECTURE_INTEL = 0;
		internal const UInt16 PROCESSOR_ARCHITECTURE_IA64 = 6;
		internal const UInt16 PROCESSOR_ARCHITECTURE_AMD64 = 9;
		internal const UInt16 PROCESSOR_ARCHITECTURE_UNKNOWN = 0xFFFF;



		/// <summary>
		/// The field order and widths follow the native structure, so sequential layout lets
		/// GetNativeSystemInfo fill it in place.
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


		[DllImport("kernel32.dll")]
		private static extern void GetNativeSystemInfo(ref SYSTEM_INFO lpSystemInfo);

		private enum Platform
		{
			X86,
			X64,
			Unknown
		}

		private static Platform GetPlatform()
		{
			SYSTEM_INFO sysInfo = new SYSTEM_INFO();

			GetNativeSystemInfo(ref sysInfo);

			// Only the AMD64 and Intel codes are recognised. IA64 or any other value falls to
			// Unknown, which Is64BitPlatform treats as not 64-bit.
			switch (sysInfo.wProcessorArchitecture)
			{
				case PROCESSOR_ARCHITECTURE_AMD64:
					return Platform.X64;
				case PROCESSOR_ARCHITECTURE_INTEL:
					return Platform.X86;
				default:
					return Platform.Unknown;
			}
		}

		//Check whether current system is 64-bit platform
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
