using System;

namespace Fenvevo.Host.HostController
{
    public class KxApi
    {
	    public const int VERSION_WINNT= 17;
	    public const int VERSION_WIN2K= 18;
	    public const int VERSION_WINXP= 19;
	    public const int VERSION_W2003= 20;
	    public const int VERSION_VISTA= 21;
	    public const int VERSION_W2008= 22;

	    /// <summary>
	    /// Reports the architecture of the installed OS rather than of this process, because it
	    /// uses GetNativeSystemInfo. A 32-bit process on 64-bit Windows still gets PT_AMD64.
	    /// </summary>
	    public static Win32Native.Platform Get64ProcessType()
	    {
		    //
		    // Create an instance of SYSTEM_INFO.
		    //
		    SYSTEM_INFO si = new SYSTEM_INFO();
            Win32Native.GetNativeSystemInfo(si);
		    //
		    // wProcessorArchitecture. Processor architecture of the installed operating system.
		    //
		    ushort arch = si.wProcessorArchitecture;
		    switch (arch)
		    {
		    case Win32Native.PROCESSOR_ARCHITECTURE_INTEL: // PROCESSOR_ARCHITECTURE_INTEL
			    //
			    // If this installed OS is an intel system, then we return PT_WIN32.
			    //
			    return Win32Native.Platform.PT_WIN32;
		    case Win32Native.PROCESSOR_ARCHITECTURE_IA64: // PROCESSOR_ARCHITECTURE_IA64
			    //
			    // If this installed OS is an Itanium one, then we return PT_IA64.
			    //
			    return Win32Native.Platform.PT_IA64;
		    case Win32Native.PROCESSOR_ARCHITECTURE_AMD64: // PROCESSOR_ARCHITECTURE_AMD64
			    //
			    // If this installed OS is an Amd64 one, then we return PT_AMD64.
			    //
			    return Win32Native.Platform.PT_AMD64;
		    // Any architecture not listed above, such as ARM, is reported as PT_WIN32.
		    default:
			{
				//
				// Otherwise we assume it's an x86 machine, and return PT_WIN32.
				//
				return Win32Native.Platform.PT_WIN32;
			}
		    }
	    }

	    /// <summary>
	    /// Maps Environment.OSVersion to the VERSION_ constants. Version 6.1 and higher, including
	    /// Windows 7, falls through and returns 0; VERSION_W2008 is never returned. Under .NET 4.5
	    /// without a manifest, Windows 8.1 and later report 6.2, which also gives 0.
	    /// </summary>
	    public static int GetSystemVersion()
	    {
		    int iRetVal = 0;
		    if (System.Environment.OSVersion.Version.Major <= 4)
		    {
			    iRetVal = VERSION_WINNT;
		    }
		    if (System.Environment.OSVersion.Version.Major == 5 &&
			    System.Environment.OSVersion.Version.Minor == 0)
		    {
			    iRetVal = VERSION_WIN2K;
		    }
		    if (System.Environment.OSVersion.Version.Major == 5 &&
			    System.Environment.OSVersion.Version.Minor == 1)
		    {
			    iRetVal = VERSION_WINXP;
		    }
		    if (System.Environment.OSVersion.Version.Major == 5 &&
			    System.Environment.OSVersion.Version.Minor == 2)
		    {
			    iRetVal = VERSION_W2003;
		    }
		    if (System.Environment.OSVersion.Version.Major == 6 &&
			    System.Environment.OSVersion.Version.Minor == 0)
		    {
			    iRetVal = VERSION_VISTA;
		    }
            return iRetVal;
	    }

    }
}
