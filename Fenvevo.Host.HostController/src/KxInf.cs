/*
 * Answers questions about a driver INF file, a model listed in it, or an Mdx file by calling a
 * native library, KxINF.dll, that sits in the same folder as this assembly. Each public method
 * runs one fixed sequence by itself: load the library, look up DllStart and one query export by
 * name, encode its strings as NUL-terminated UTF-16 bytes, call DllStart, call the query, decode
 * any returned text buffer, then free the library. No handle or delegate outlives a call, so the
 * methods may be called in any order. Results come back as a flag where only 1 means true, as a
 * raw integer, or as a 512-byte text buffer cut at its first NUL.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Collections;

namespace Fenvevo.Host.HostController
{
    /// <summary>
    /// Summary description for KxInf.
    /// </summary>
    public class KxInf
    {
        object locker = new object();

        /// <summary>
        /// Holds no native state. Each method loads KxINF.dll, uses it and frees it again, so an
        /// instance needs no setup before use and no disposal afterwards.
        /// </summary>
        public KxInf()
        {
        }

        /// <summary>
        /// Signature of the DllStart export, which every method looks up and calls before its own
        /// query. It uses stdcall, and the byte array is handed over as a pointer to its first
        /// element, with [In] marking it as input only. It receives the NUL-terminated UTF-16 INF
        /// path, or a lone NUL in the Mdx methods.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        delegate int FP_INF_DLLSTART([In]  byte[] lpInfFile);

        /// <summary>
        /// Fills alList with every model name the library reports for sInfFile, in index order. It
        /// calls DllStart with the path, asks DllGetModelCount for a count, and then calls
        /// DllGetModel once for each index from 0 to count-1, each time into a fresh buffer. The
        /// list is cleared only after the library has loaded and DllStart has run, so a failed load
        /// leaves the caller's list as it was.
        /// </summary>
        public bool LoadModelList(string sInfFile, ref ArrayList alList)
        {
            bool bRtn = false;
            IntPtr hDLL = IntPtr.Zero;

            // Takes the folder of this assembly and keeps the trailing backslash. A Location of
            // C:\Tools\Host.dll gives C:\Tools\, and the next line then builds C:\Tools\KxINF.dll.
            // If Location had no backslash, LastIndexOf returns -1, the length becomes 0, and only
            // the bare name KxINF.dll is loaded.
            String sDllPath = System.Reflection.Assembly.GetExecutingAssembly().Location.Substring(
                0, System.Reflection.Assembly.GetExecutingAssembly().Location.LastIndexOf('\\') + 1);
            String sKxDllPath = sDllPath + "KxINF.dll";


            // A zero handle means the library did not load. The whole block is then skipped, no
            // native call is made, and the method returns its initial result.
            hDLL = Win32Native.LoadLibrary(sKxDllPath);
            if (hDLL != IntPtr.Zero)
            {
                // Exports are found by their exact names. All three lookups use the same handle,
                // so these delegates stay usable only until the FreeLibrary call at the end of the
                // block.
                IntPtr funcPtr = Win32Native.GetProcAddress(hDLL, "DllStart");
                FP_INF_DLLSTART pfnStart = (FP_INF_DLLSTART)Marshal.GetDelegateForFunctionPointer(funcPtr, typeof(FP_INF_DLLSTART));

                funcPtr = Win32Native.GetProcAddress(hDLL, "DllGetModelCount");
                FP_INF_DLLGETMODELCOUNT pfnGetModelCount = (FP_INF_DLLGETMODELCOUNT)Marshal.GetDelegateForFunctionPointer(funcPtr, typeof(FP_INF_DLLGETMODELCOUNT));

                funcPtr = Win32Native.GetProcAddress(hDLL, "DllGetModel");
                FP_INF_DLLGETMODEL pfnGetModel = (FP_INF_DLLGETMODEL)Marshal.GetDelegateForFunctionPointer(funcPtr, typeof(FP_INF_DLLGETMODEL));
                Byte[] pData = new byte[512];
                // The file name is passed as UTF-16 bytes with a closing NUL (the bytes after a managed
                // array are not zero on every runtime), the same encoding used to decode every
                // string that comes back.
                pData = System.Text.Encoding.Unicode.GetBytes(sInfFile + "\0");

                // DllStart must run before the count and name queries. Those exports take no file
                // argument, so within this load the path given here is the only input that ties
                // their answers to sInfFile.
                pfnStart(pData);

                // Clearing here means old entries are dropped only once new ones are about to be
                // read. If DllGetModelCount then reports 0, the list ends up empty.
                if (alList.Count > 0)
                {
                    alList.Clear();
                }

                // A count of 0 or less makes the loop below run no times, and no entry is added.
                Int32 nCount = pfnGetModelCount();

                for (Int32 index = 0; index < nCount; index++)
                {
                    // A new 512-byte buffer for each index stops a short name from ending with
                    // leftover characters of a longer name before it. The 512 bytes hold 256
                    // UTF-16 units, which is room for 255 characters plus the closing NUL.
                    Byte[] szBuf = new byte[512];
                    pfnGetModel(index, szBuf);

                    // Decodes all 512 bytes and then cuts at the first NUL. For example, a name
                    // written as M, 1, NUL arrives as bytes 4D 00 31 00 00 00 followed by zeros.
                    // That decodes to "M1" followed by 254 NUL characters, IndexOf gives 2, and
                    // the entry becomes "M1". If the buffer holds no NUL at all, all 256
                    // characters are kept.
                    string sTmp = System.Text.Encoding.Unicode.GetString(szBuf);
                    int iEnd = sTmp.IndexOf('\0');
                    if (iEnd >= 0)
                    {
                        sTmp = sTmp.Substring(0, iEnd);
                    }

                    // Names are added as strings in native index order. Any duplicates the library
                    // reports are kept just as they come.
                    alList.Add(sTmp);
                }


                // The library is freed only after the loop ends, since every pfnGetModel call runs
                // code inside the loaded module.
                Win32Native.FreeLibrary(hDLL);
            }


            return bRtn;

        }
        /// <summary>
        /// Takes no arguments. Its answer can only depend on the file given to DllStart earlier in
        /// the same load.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        delegate Int32 FP_INF_DLLGETMODELCOUNT();
        /// <summary>
        /// Writes the name of model nIndex into the caller's byte buffer. [Out] makes the bytes the
        /// native side writes visible in the managed array after the call.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        delegate Int32 FP_INF_DLLGETMODEL(int nIndex, [Out] byte[] lpModelName);

        /// <summary>
        /// Writes the manufacturer text as UTF-16 into a byte buffer supplied by the caller.
        /// GetManufacturer passes it a buffer of 512 bytes.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        delegate Int32 FP_INF_DLLGETMANUFACTURER([Out] byte[] lpManufacturer);

        /// <summary>
        /// Sets sManufacturer to the manufacturer text of sInfFile, decoded from UTF-16 and cut at
        /// the first NUL. The ref string is assigned only inside the branch where the library has
        /// loaded. If KxINF.dll cannot be loaded, sManufacturer keeps whatever the caller put in
        /// it.
        /// </summary>
        public bool GetManufacturer(string sInfFile, ref string sManufacturer)
        {
            bool bRtn = false;
            IntPtr hDLL = IntPtr.Zero;

            String sDllPath = System.Reflection.Assembly.GetExecutingAssembly().Location.Substring(
                0, System.Reflection.Assembly.GetExecutingAssembly().Location.LastIndexOf('\\') + 1);
            String sKxDllPath = sDllPath + "KxINF.dll";


            hDLL = Win32Native.LoadLibrary(sKxDllPath);
            if (hDLL != IntPtr.Zero)
            {
                IntPtr funcPtr = Win32Native.GetProcAddress(hDLL, "DllStart");
                FP_INF_DLLSTART pfnStart = (FP_INF_DLLSTART)Marshal.GetDelegateForFunctionPointer(funcPtr, typeof(FP_INF_DLLSTART));

                funcPtr = Win32Native.GetProcAddress(hDLL, "DllGetManufacturer");
                FP_INF_DLLGETMANUFACTURER pfnGetManufacturer = (FP_INF_DLLGETMANUFACTURER)Marshal.GetDelegateForFunctionPointer(funcPtr, typeof(FP_INF_DLLGETMANUFACTURER));

                Byte[] pData = new byte[512];
                // The path uses the same encoding as in LoadModelList. A 5-character path plus its
                // NUL becomes 6 UTF-16 units, which is 12 bytes.
                pData = System.Text.Encoding.Unicode.GetBytes(sInfFile + "\0");

                pfnStart(pData);


                Byte[] pcManufacturer = new byte[512];
                // The output buffer must be allocated before this call, because the native side
                // fills it in place.
                Int32 nManufacturer = pfnGetManufacturer(pcManufacturer);

                string sTmpManufacturer = System.Text.Encoding.Unicode.GetString(pcManufacturer);
                // An empty manufacturer, meaning a NUL in the first two bytes, gives IndexOf 0 and
                // therefore an empty string.
                int iEnd = sTmpManufacturer.IndexOf('\0');
                if (iEnd >= 0)
                {
                    sTmpManufacturer = sTmpManufacturer.Substring(0, iEnd);
                }
                sManufacturer = sTmpManufacturer;

                Win32Native.FreeLibrary(hDLL);
            }


            return bRtn;

        }


        /// <summary>
        /// Has the same shape as the manufacturer export: one output buffer, which receives the INF
        /// version text.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        delegate Int32 FP_INF_DLLINFVERSION([Out] byte[] lpInfVersion);

        /// <summary>
        /// Sets sVersion to the INF version text from DllGetInfVersion, trimmed at the first NUL.
        /// The "0" default is assigned only inside the branch where the library has loaded. If the
        /// load fails, sVersion is left exactly as the caller passed it.
        /// </summary>
        public bool GetInfVersion(string sInfFile, ref string sVersion)
        {
            bool bRtn = false;
            IntPtr hDLL = IntPtr.Zero;

            String sDllPath = System.Reflection.Assembly.GetExecutingAssembly().Location.Substring(
                0, System.Reflection.Assembly.GetExecutingAssembly().Location.LastIndexOf('\\') + 1);
            String sKxDllPath = sDllPath + "KxINF.dll";


            hDLL = Win32Native.LoadLibrary(sKxDllPath);
            if (hDLL != IntPtr.Zero)
            {
                IntPtr funcPtr = Win32Native.GetProcAddress(hDLL, "DllStart");
                FP_INF_DLLSTART pfnStart = (FP_INF_DLLSTART)Marshal.GetDelegateForFunctionPointer(funcPtr, typeof(FP_INF_DLLSTART));

                funcPtr = Win32Native.GetProcAddress(hDLL, "DllGetInfVersion");
                FP_INF_DLLINFVERSION pfnGetINFVersion = (FP_INF_DLLINFVERSION)Marshal.GetDelegateForFunctionPointer(funcPtr, typeof(FP_INF_DLLINFVERSION));

                Byte[] pData = new byte[512];
                pData = System.Text.Encoding.Unicode.GetBytes(sInfFile + "\0");

                pfnStart(pData);


                Byte[] szINFVersion = new byte[512];
                sVersion = "0"; //default driver version
                Int32 nINFVersion = pfnGetINFVersion(szINFVersion);
                // The decoded text replaces the "0" straight away. After a successful call,
                // sVersion holds whatever the buffer contained, which is an empty string if the
                // native side wrote only a NUL.
                sVersion = System.Text.Encoding.Unicode.GetString(szINFVersion);

                int nEnd = sVersion.IndexOf('\0');
                if (nEnd >= 0)
                {
                    sVersion = sVersion.Substring(0, nEnd);
                }

                Win32Native.FreeLibrary(hDLL);
            }


            return bRtn;

        }

        /// <summary>
        /// Output-buffer export for the display version text. The parameter name is the same as in
        /// the INF version export, but the export bound to this signature is DllGetDisplayVersion.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        delegate Int32 FP_INF_DLLGETDISPLAYVERSION([Out] byte[] lpInfVersion);

        /// <summary>
        /// Runs the same steps as GetInfVersion but asks DllGetDisplayVersion instead. The text
        /// comes back through sVersion, which is set to "0" and then overwritten once the library
        /// loads, and stays untouched if the load fails.
        /// </summary>
        public int GetDisplayVersion(string sInfFile, ref string sVersion)
        {
            int nRtn = 0;
            IntPtr hDLL = IntPtr.Zero;

            String sDllPath = System.Reflection.Assembly.GetExecutingAssembly().Location.Substring(
                0, System.Reflection.Assembly.GetExecutingAssembly().Location.LastIndexOf('\\') + 1);
            String sKxDllPath = sDllPath + "KxINF.dll";


            hDLL = Win32Native.LoadLibrary(sKxDllPath);
            if (hDLL != IntPtr.Zero)
            {
                IntPtr funcPtr = Win32Native.GetProcAddress(hDLL, "DllStart");
                FP_INF_DLLSTART pfnStart = (FP_INF_DLLSTART)Marshal.GetDelegateForFunctionPointer(funcPtr, typeof(FP_INF_DLLSTART));

                funcPtr = Win32Native.GetProcAddress(hDLL, "DllGetDisplayVersion");
                FP_INF_DLLGETDISPLAYVERSION pfnGetInfDisplayVersion = (FP_INF_DLLGETDISPLAYVERSION)Marshal.GetDelegateForFunctionPointer(funcPtr, typeof(FP_INF_DLLGETDISPLAYVERSION));

                Byte[] pData = new byte[512];
                pData = System.Text.Encoding.Unicode.GetBytes(sInfFile + "\0");

                pfnStart(pData);


                Byte[] szInfDisplayVersion = new byte[512];
                sVersion = "0"; //default driver version
                Int32 nInfDisplayVersion = pfnGetInfDisplayVersion(szInfDisplayVersion);
                // Decoding and trimming work as in GetInfVersion: the 512 bytes become 256
                // characters, and the string is cut at the first NUL.
                sVersion = System.Text.Encoding.Unicode.GetString(szInfDisplayVersion);

                int nEnd = sVersion.IndexOf('\0');
                if (nEnd >= 0)
                {
                    sVersion = sVersion.Substring(0, nEnd);
                }

                Win32Native.FreeLibrary(hDLL);
            }


            return nRtn;

        }



        /// <summary>
        /// Returns the driver type as a plain integer. No buffer other than the DllStart path is
        /// involved.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        delegate Int32 FP_INF_DLLGETINFDRIVERTYPE();

        /// <summary>
        /// Passes the native driver-type code through unchanged, after DllStart has read sInfFile.
        /// The result is also 0 when KxINF.dll fails to load, so from the value alone a caller
        /// cannot tell that case apart from a native 0.
        /// </summary>
        public int GetInfDriverType(string sInfFile)
        {
            int nRtn = 0;
            IntPtr hDLL = IntPtr.Zero;

            String sDllPath = System.Reflection.Assembly.GetExecutingAssembly().Location.Substring(
                0, System.Reflection.Assembly.GetExecutingAssembly().Location.LastIndexOf('\\') + 1);
            String sKxDllPath = sDllPath + "KxINF.dll";

            hDLL = Win32Native.LoadLibrary(sKxDllPath);
            if (hDLL != IntPtr.Zero)
            {
                IntPtr funcPtr = Win32Native.GetProcAddress(hDLL, "DllStart");
                FP_INF_DLLSTART pfnStart = (FP_INF_DLLSTART)Marshal.GetDelegateForFunctionPointer(funcPtr, typeof(FP_INF_DLLSTART));

                funcPtr = Win32Native.GetProcAddress(hDLL, "DllGetInfDriverType");
                FP_INF_DLLGETINFDRIVERTYPE pfnInfGetDrvType = (FP_INF_DLLGETINFDRIVERTYPE)Marshal.GetDelegateForFunctionPointer(funcPtr, typeof(FP_INF_DLLGETINFDRIVERTYPE));

                Byte[] pData = new byte[512];
                pData = System.Text.Encoding.Unicode.GetBytes(sInfFile + "\0");

                pfnStart(pData);


                nRtn = pfnInfGetDrvType();


                Win32Native.FreeLibrary(hDLL);
            }


            return nRtn;

        }

        /// <summary>
        /// Returns an integer flag, which IsKXDriver treats as true only when it equals 1.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        delegate Int32 FP_INF_DLLISKXDRIVER();

        /// <summary>
        /// Returns true only when DllIsKxDriver gives exactly 1 after DllStart has read sInfFile. A
        /// native 0, 2 or -1 all give false, and so does a failed load.
        /// </summary>
        public bool IsKXDriver(string sInfFile)
        {
            bool bRtn = false;
            IntPtr hDLL = IntPtr.Zero;

            String sDllPath = System.Reflection.Assembly.GetExecutingAssembly().Location.Substring(
                0, System.Reflection.Assembly.GetExecutingAssembly().Location.LastIndexOf('\\') + 1);
            String sKxDllPath = sDllPath + "KxINF.dll";


            hDLL = Win32Native.LoadLibrary(sKxDllPath);
            if (hDLL != IntPtr.Zero)
            {
                IntPtr funcPtr = Win32Native.GetProcAddress(hDLL, "DllStart");
                FP_INF_DLLSTART pfnStart = (FP_INF_DLLSTART)Marshal.GetDelegateForFunctionPointer(funcPtr, typeof(FP_INF_DLLSTART));

                funcPtr = Win32Native.GetProcAddress(hDLL, "DllIsKxDriver");
                FP_INF_DLLISKXDRIVER pfnInfIsKXDrv = (FP_INF_DLLISKXDRIVER)Marshal.GetDelegateForFunctionPointer(funcPtr, typeof(FP_INF_DLLISKXDRIVER));

                Byte[] pData = new byte[512];
                pData = System.Text.Encoding.Unicode.GetBytes(sInfFile + "\0");

                pfnStart(pData);


                int nRtn = pfnInfIsKXDrv();
                if (nRtn == 1)
                {
                    bRtn = true;
                }


                Win32Native.FreeLibrary(hDLL);
            }


            return bRtn;

        }

        /// <summary>
        /// Integer-flag export, read the same way as DllIsKxDriver.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        delegate Int32 FP_INF_DLLISMINIDRIVER();
        /// <summary>
        /// Follows the same steps as IsKXDriver but calls DllIsMiniDriver. It returns true only for
        /// a native 1, and false for any other value or when the library does not load.
        /// </summary>
        public bool IsMiniDriver(string sInfFile)
        {
            bool bRtn = false;
            IntPtr hDLL = IntPtr.Zero;

            String sDllPath = System.Reflection.Assembly.GetExecutingAssembly().Location.Substring(
                0, System.Reflection.Assembly.GetExecutingAssembly().Location.LastIndexOf('\\') + 1);
            String sKxDllPath = sDllPath + "KxINF.dll";

            hDLL = Win32Native.LoadLibrary(sKxDllPath);
            if (hDLL != IntPtr.Zero)
            {
                IntPtr funcPtr = Win32Native.GetProcAddress(hDLL, "DllStart");
                FP_INF_DLLSTART pfnStart = (FP_INF_DLLSTART)Marshal.GetDelegateForFunctionPointer(funcPtr, typeof(FP_INF_DLLSTART));

                funcPtr = Win32Native.GetProcAddress(hDLL, "DllIsMiniDriver");
                FP_INF_DLLISMINIDRIVER pfnInfIsMiniDrv = (FP_INF_DLLISMINIDRIVER)Marshal.GetDelegateForFunctionPointer(funcPtr, typeof(FP_INF_DLLISMINIDRIVER));

                Byte[] pData = new byte[512];
                pData = System.Text.Encoding.Unicode.GetBytes(sInfFile + "\0");

                pfnStart(pData);


                int nRtn = pfnInfIsMiniDrv();
                if (nRtn == 1)
                {
                    bRtn = true;
                }


                Win32Native.FreeLibrary(hDLL);
            }


            return bRtn;

        }

        /// <summary>
        /// Output-buffer export that writes the INF class text.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        delegate Int32 FP_INF_DLLGETINFCLASS([Out] byte[] lpInfClass);

        /// <summary>
        /// Writes the class text of sInfFile to sClass. Once the library has loaded, sClass is
        /// first reset to an empty string and then replaced by the decoded text, so the caller's
        /// old value is dropped. If the load fails, the old value stays.
        /// </summary>
        public bool GetInfClass(string sInfFile, ref string sClass)
        {
            bool bRtn = false;
            IntPtr hDLL = IntPtr.Zero;

            String sDllPath = System.Reflection.Assembly.GetExecutingAssembly().Location.Substring(
                0, System.Reflection.Assembly.GetExecutingAssembly().Location.LastIndexOf('\\') + 1);
            String sKxDllPath = sDllPath + "KxINF.dll";


            hDLL = Win32Native.LoadLibrary(sKxDllPath);
            if (hDLL != IntPtr.Zero)
            {
                IntPtr funcPtr = Win32Native.GetProcAddress(hDLL, "DllStart");
                FP_INF_DLLSTART pfnStart = (FP_INF_DLLSTART)Marshal.GetDelegateForFunctionPointer(funcPtr, typeof(FP_INF_DLLSTART));

                funcPtr = Win32Native.GetProcAddress(hDLL, "DllGetInfClass");
                FP_INF_DLLGETINFCLASS pfnGetInfClass = (FP_INF_DLLGETINFCLASS)Marshal.GetDelegateForFunctionPointer(funcPtr, typeof(FP_INF_DLLGETINFCLASS));

                Byte[] pData = new byte[512];
                pData = System.Text.Encoding.Unicode.GetBytes(sInfFile + "\0");

                pfnStart(pData);


                Byte[] szClass = new byte[512];
                sClass = "";
                Int32 nCls = pfnGetInfClass(szClass);
                sClass = System.Text.Encoding.Unicode.GetString(szClass);

                // Trims the text as GetInfVersion does. A buffer whose first character is NUL
                // gives "".
                int nEnd = sClass.IndexOf('\0');
                if (nEnd >= 0)
                {
                    sClass = sClass.Substring(0, nEnd);
                }

                Win32Native.FreeLibrary(hDLL);
            }


            return bRtn;

        }



        /// <summary>
        /// Takes a model name as input only. The INF it refers to has already been given to
        /// DllStart just before this call.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        delegate Int32 FP_INF_DLLISKXMODELCOLOR([In] byte[] lpKxModel);

        /// <summary>
        /// Checks a model inside an INF in two steps: sInfFile goes to DllStart, then sModel goes
        /// to DllIsModelColor. It returns true only when the export gives 1. The order matters
        /// because the model export receives only the name, not the INF path.
        /// </summary>
        public bool IsKxModelColor(string sInfFile, string sModel)
        {
            bool bRtn = false;
            IntPtr hDLL = IntPtr.Zero;

            String sDllPath = System.Reflection.Assembly.GetExecutingAssembly().Location.Substring(
                0, System.Reflection.Assembly.GetExecutingAssembly().Location.LastIndexOf('\\') + 1);
            String sKxDllPath = sDllPath + "KxINF.dll";

            hDLL = Win32Native.LoadLibrary(sKxDllPath);
            if (hDLL != IntPtr.Zero)
            {
                IntPtr funcPtr = Win32Native.GetProcAddress(hDLL, "DllStart");
                FP_INF_DLLSTART pfnStart = (FP_INF_DLLSTART)Marshal.GetDelegateForFunctionPointer(funcPtr, typeof(FP_INF_DLLSTART));

                funcPtr = Win32Native.GetProcAddress(hDLL, "DllIsModelColor");
                FP_INF_DLLISKXMODELCOLOR pfnIsKxModelColor = (FP_INF_DLLISKXMODELCOLOR)Marshal.GetDelegateForFunctionPointer(funcPtr, typeof(FP_INF_DLLISKXMODELCOLOR));

                Byte[] pData = new byte[512];

                pData = System.Text.Encoding.Unicode.GetBytes(sInfFile + "\0");

                pfnStart(pData);

                Byte[] szInfModel = new byte[512];

                // The model name gets its own NUL-terminated UTF-16 array, separate from the path
                // array, since each of the two arrays is read by a different export.
                szInfModel = System.Text.Encoding.Unicode.GetBytes(sModel + "\0");

                Int32 nIsModelKmColor = pfnIsKxModelColor(szInfModel);
                if (nIsModelKmColor == 1)
                {
                    bRtn = true;
                }

                Win32Native.FreeLibrary(hDLL);
            }


            return bRtn;

        }




        /// <summary>
        /// Same input-only shape as the model version, but the argument is an Mdx file name.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        delegate Int32 FP_INF_DLLISMDXCOLOR([In] byte[] lpMdxFile);
        /// <summary>
        /// Mdx counterpart of IsKxModelColor. It calls DllIsMdxColor with the Mdx name and treats
        /// only a return of 1 as true. No INF path is involved, so the method takes a single
        /// string.
        /// </summary>
        public bool IsMdxColor(string sMdx)
        {
            bool bRtn = false;
            IntPtr hDLL = IntPtr.Zero;

            String sDllPath = System.Reflection.Assembly.GetExecutingAssembly().Location.Substring(
                0, System.Reflection.Assembly.GetExecutingAssembly().Location.LastIndexOf('\\') + 1);
            String sKxDllPath = sDllPath + "KxINF.dll";

            hDLL = Win32Native.LoadLibrary(sKxDllPath);
            if (hDLL != IntPtr.Zero)
            {
                IntPtr funcPtr = Win32Native.GetProcAddress(hDLL, "DllStart");
                FP_INF_DLLSTART pfnStart = (FP_INF_DLLSTART)Marshal.GetDelegateForFunctionPointer(funcPtr, typeof(FP_INF_DLLSTART));

                funcPtr = Win32Native.GetProcAddress(hDLL, "DllIsMdxColor");
                FP_INF_DLLISMDXCOLOR pfnIsKxModelColor = (FP_INF_DLLISMDXCOLOR)Marshal.GetDelegateForFunctionPointer(funcPtr, typeof(FP_INF_DLLISMDXCOLOR));
                // The empty string goes as its closing NUL alone. This is what the native side
                // receives as the INF name for every Mdx query.
                string tempInfFile = "";
                Byte[] pData = new byte[512];
                pData = System.Text.Encoding.Unicode.GetBytes(tempInfFile + "\0");

                pfnStart(pData);

                Byte[] szInfModel = new byte[512];
                // The Mdx name is encoded like a model name. For example, an 8-character name plus
                // its NUL becomes 18 bytes.
                szInfModel = System.Text.Encoding.Unicode.GetBytes(sMdx + "\0");

                Int32 nIsModelKmColor = pfnIsKxModelColor(szInfModel);
                if (nIsModelKmColor == 1)
                {
                    bRtn = true;
                }

                Win32Native.FreeLibrary(hDLL);
            }


            return bRtn;

        }

        /// <summary>
        /// Input-only model-name export, read as a flag where only 1 counts as true.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        delegate Int32 FP_INF_DLLISMODELJAPANESE([In] byte[] lpKxModel);

        /// <summary>
        /// Calls DllStart with sInfFile, then asks DllIsModelJapanese about sModel. Returns true
        /// only for a native 1, and false on any other value or a failed load.
        /// </summary>
        public bool IsKxModelJapanese(string sInfFile, string sModel)
        {
            bool bRtn = false;
            IntPtr hDLL = IntPtr.Zero;

            String sDllPath = System.Reflection.Assembly.GetExecutingAssembly().Location.Substring(
                0, System.Reflection.Assembly.GetExecutingAssembly().Location.LastIndexOf('\\') + 1);
            String sKxDllPath = sDllPath + "KxINF.dll";

            hDLL = Win32Native.LoadLibrary(sKxDllPath);
            if (hDLL != IntPtr.Zero)
            {
                IntPtr funcPtr = Win32Native.GetProcAddress(hDLL, "DllStart");
                FP_INF_DLLSTART pfnStart = (FP_INF_DLLSTART)Marshal.GetDelegateForFunctionPointer(funcPtr, typeof(FP_INF_DLLSTART));

                funcPtr = Win32Native.GetProcAddress(hDLL, "DllIsModelJapanese");
                FP_INF_DLLISMODELJAPANESE pfnIsKxModelJpn = (FP_INF_DLLISMODELJAPANESE)Marshal.GetDelegateForFunctionPointer(funcPtr, typeof(FP_INF_DLLISMODELJAPANESE));

                Byte[] pData = new byte[512];

                pData = System.Text.Encoding.Unicode.GetBytes(sInfFile + "\0");

                pfnStart(pData);

                Byte[] szInfModel = new byte[512];

                szInfModel = System.Text.Encoding.Unicode.GetBytes(sModel + "\0");

                Int32 nIsModelKmColor = pfnIsKxModelJpn(szInfModel);
                if (nIsModelKmColor == 1)
                {
                    bRtn = true;
                }

                Win32Native.FreeLibrary(hDLL);
            }


            return bRtn;

        }

        /// <summary>
        /// Mdx-name export for the same Japanese check.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        delegate Int32 FP_INF_DLLISMDXJAPANESE([In] byte[] lpMdxFile);
        /// <summary>
        /// Like IsMdxColor, starts the library with an empty path and sends the Mdx name to
        /// DllIsMdxJapanese. Any return other than 1 gives false.
        /// </summary>
        public bool IsMdxJapanese(string sMdx)
        {
            bool bRtn = false;
            IntPtr hDLL = IntPtr.Zero;

            String sDllPath = System.Reflection.Assembly.GetExecutingAssembly().Location.Substring(
                0, System.Reflection.Assembly.GetExecutingAssembly().Location.LastIndexOf('\\') + 1);
            String sKxDllPath = sDllPath + "KxINF.dll";

            hDLL = Win32Native.LoadLibrary(sKxDllPath);
            if (hDLL != IntPtr.Zero)
            {
                IntPtr funcPtr = Win32Native.GetProcAddress(hDLL, "DllStart");
                FP_INF_DLLSTART pfnStart = (FP_INF_DLLSTART)Marshal.GetDelegateForFunctionPointer(funcPtr, typeof(FP_INF_DLLSTART));

                funcPtr = Win32Native.GetProcAddress(hDLL, "DllIsMdxJapanese");
                FP_INF_DLLISMDXJAPANESE pfnIsKxModelJpn = (FP_INF_DLLISMDXJAPANESE)Marshal.GetDelegateForFunctionPointer(funcPtr, typeof(FP_INF_DLLISMDXJAPANESE));

                string tempInfFile = "";
                Byte[] pData = new byte[512];
                pData = System.Text.Encoding.Unicode.GetBytes(tempInfFile + "\0");

                pfnStart(pData);

                Byte[] szInfModel = new byte[512];

                szInfModel = System.Text.Encoding.Unicode.GetBytes(sMdx + "\0");

                Int32 nIsModelKmColor = pfnIsKxModelJpn(szInfModel);
                if (nIsModelKmColor == 1)
                {
                    bRtn = true;
                }

                Win32Native.FreeLibrary(hDLL);
            }


            return bRtn;

        }

        /// <summary>
        /// Returns the minimum OS value as a raw integer. It takes no arguments and relies on the
        /// file given to DllStart.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        delegate Int32 FP_INF_DLLGETINFMINOS();

        /// <summary>
        /// Passes the DllGetInfMinOS value through unchanged. The starting value of -1 is what a
        /// caller gets when KxINF.dll does not load, which sets that case apart from a native 0.
        /// </summary>
        public int GetInfMinOs(string sInfFile)
        {
            int nRtn = -1;
            IntPtr hDLL = IntPtr.Zero;

            String sDllPath = System.Reflection.Assembly.GetExecutingAssembly().Location.Substring(
                0, System.Reflection.Assembly.GetExecutingAssembly().Location.LastIndexOf('\\') + 1);
            String sKxDllPath = sDllPath + "KxINF.dll";

            hDLL = Win32Native.LoadLibrary(sKxDllPath);
            if (hDLL != IntPtr.Zero)
            {
                IntPtr funcPtr = Win32Native.GetProcAddress(hDLL, "DllStart");
                FP_INF_DLLSTART pfnStart = (FP_INF_DLLSTART)Marshal.GetDelegateForFunctionPointer(funcPtr, typeof(FP_INF_DLLSTART));

                funcPtr = Win32Native.GetProcAddress(hDLL, "DllGetInfMinOS");
                FP_INF_DLLGETINFMINOS pfnGetInfMinOs = (FP_INF_DLLGETINFMINOS)Marshal.GetDelegateForFunctionPointer(funcPtr, typeof(FP_INF_DLLGETINFMINOS));

                Byte[] pData = new byte[512];
                pData = System.Text.Encoding.Unicode.GetBytes(sInfFile + "\0");

                pfnStart(pData);

                Int32 nInfMinOs = pfnGetInfMinOs();
                nRtn = nInfMinOs;
                Win32Native.FreeLibrary(hDLL);
            }

            return nRtn;

        }

        /// <summary>
        /// Input-only model-name export, used as a flag where only 1 means true.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        delegate Int32 FP_INF_DLLISMODELSNMPSUPPORT([In] byte[] lpKxModel);

        /// <summary>
        /// Calls DllStart with sInfFile, then DllIsModelSnmpSupport with sModel. Returns true only
        /// for a return of 1, and false for any other return or a failed load.
        /// </summary>
        public bool IsKxModelSnmpSupport(string sInfFile, string sModel)
        {
            bool bRtn = false;
            IntPtr hDLL = IntPtr.Zero;

            String sDllPath = System.Reflection.Assembly.GetExecutingAssembly().Location.Substring(
                0, System.Reflection.Assembly.GetExecutingAssembly().Location.LastIndexOf('\\') + 1);
            String sKxDllPath = sDllPath + "KxINF.dll";


            hDLL = Win32Native.LoadLibrary(sKxDllPath);
            if (hDLL != IntPtr.Zero)
            {
                IntPtr funcPtr = Win32Native.GetProcAddress(hDLL, "DllStart");
                FP_INF_DLLSTART pfnStart = (FP_INF_DLLSTART)Marshal.GetDelegateForFunctionPointer(funcPtr, typeof(FP_INF_DLLSTART));

                funcPtr = Win32Native.GetProcAddress(hDLL, "DllIsModelSnmpSupport");
                FP_INF_DLLISMODELSNMPSUPPORT pfnIsSnmp = (FP_INF_DLLISMODELSNMPSUPPORT)Marshal.GetDelegateForFunctionPointer(funcPtr, typeof(FP_INF_DLLISMODELSNMPSUPPORT));

                Byte[] pData = new byte[512];
                pData = System.Text.Encoding.Unicode.GetBytes(sInfFile + "\0");

                pfnStart(pData);

                Byte[] szInfModel = new byte[512];
                szInfModel = System.Text.Encoding.Unicode.GetBytes(sModel + "\0");

                Int32 nIsModelSnmp = pfnIsSnmp(szInfModel);
                if (nIsModelSnmp == 1)
                {
                    bRtn = true;
                }

                Win32Native.FreeLibrary(hDLL);
            }


            return bRtn;

        }

        /// <summary>
        /// Mdx-name version of the SNMP flag export.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        delegate Int32 FP_INF_DLLISMDXSNMPSUPPORT([In] byte[] lpMdxFile);
        /// <summary>
        /// Starts the library with an empty path, then calls DllIsMdxSnmpSupport on the Mdx name.
        /// Uses the same only-1-is-true rule as IsMdxColor.
        /// </summary>
        public bool IsMdxSnmpSupport(string sMdx)
        {
            bool bRtn = false;
            IntPtr hDLL = IntPtr.Zero;

            String sDllPath = System.Reflection.Assembly.GetExecutingAssembly().Location.Substring(
                0, System.Reflection.Assembly.GetExecutingAssembly().Location.LastIndexOf('\\') + 1);
            String sKxDllPath = sDllPath + "KxINF.dll";


            hDLL = Win32Native.LoadLibrary(sKxDllPath);
            if (hDLL != IntPtr.Zero)
            {
                IntPtr funcPtr = Win32Native.GetProcAddress(hDLL, "DllStart");
                FP_INF_DLLSTART pfnStart = (FP_INF_DLLSTART)Marshal.GetDelegateForFunctionPointer(funcPtr, typeof(FP_INF_DLLSTART));

                funcPtr = Win32Native.GetProcAddress(hDLL, "DllIsMdxSnmpSupport");
                FP_INF_DLLISMDXSNMPSUPPORT pfnIsSnmp = (FP_INF_DLLISMDXSNMPSUPPORT)Marshal.GetDelegateForFunctionPointer(funcPtr, typeof(FP_INF_DLLISMDXSNMPSUPPORT));

                string tempInfFile = "";
                Byte[] pData = new byte[512];
                pData = System.Text.Encoding.Unicode.GetBytes(tempInfFile + "\0");

                pfnStart(pData);

                Byte[] szInfModel = new byte[512];
                szInfModel = System.Text.Encoding.Unicode.GetBytes(sMdx + "\0");

                Int32 nIsModelSnmp = pfnIsSnmp(szInfModel);
                if (nIsModelSnmp == 1)
                {
                    bRtn = true;
                }

                Win32Native.FreeLibrary(hDLL);
            }


            return bRtn;

        }

        /// <summary>
        /// Input-only model-name export, read as a flag where only 1 means true.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        delegate Int32 FP_INF_DLLISMODELGX([In] byte[] lpKxModel);

        /// <summary>
        /// Calls DllStart with sInfFile, then asks DllIsModelGx about sModel. Returns true only
        /// when the export gives 1.
        /// </summary>
        public bool IsKxModelGx(string sInfFile, string sModel)
        {
            bool bRtn = false;
            IntPtr hDLL = IntPtr.Zero;

            String sDllPath = System.Reflection.Assembly.GetExecutingAssembly().Location.Substring(
                0, System.Reflection.Assembly.GetExecutingAssembly().Location.LastIndexOf('\\') + 1);
            String sKxDllPath = sDllPath + "KxINF.dll";

            hDLL = Win32Native.LoadLibrary(sKxDllPath);
            if (hDLL != IntPtr.Zero)
            {
                IntPtr funcPtr = Win32Native.GetProcAddress(hDLL, "DllStart");
                FP_INF_DLLSTART pfnStart = (FP_INF_DLLSTART)Marshal.GetDelegateForFunctionPointer(funcPtr, typeof(FP_INF_DLLSTART));

                funcPtr = Win32Native.GetProcAddress(hDLL, "DllIsModelGx");
                FP_INF_DLLISMODELGX pfnModelGx = (FP_INF_DLLISMODELGX)Marshal.GetDelegateForFunctionPointer(funcPtr, typeof(FP_INF_DLLISMODELGX));

                Byte[] pData = new byte[512];
                pData = System.Text.Encoding.Unicode.GetBytes(sInfFile + "\0");

                pfnStart(pData);

                Byte[] szInfModel = new byte[512];
                szInfModel = System.Text.Encoding.Unicode.GetBytes(sModel + "\0");

                Int32 nIsModelGx = pfnModelGx(szInfModel);
                if (nIsModelGx == 1)
                {
                    bRtn = true;
                }

                Win32Native.FreeLibrary(hDLL);
            }


            return bRtn;

        }

        /// <summary>
        /// Mdx-name version of the Gx flag export.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        delegate Int32 FP_INF_DLLISMDXGX([In] byte[] lpMdxFile);
        /// <summary>
        /// Starts the library with an empty path, then calls DllIsMdxGx on the Mdx name. A return
        /// of 1 gives true; anything else, or a failed load, gives false.
        /// </summary>
        public bool IsMdxGx(string sMdx)
        {
            bool bRtn = false;
            IntPtr hDLL = IntPtr.Zero;

            String sDllPath = System.Reflection.Assembly.GetExecutingAssembly().Location.Substring(
                0, System.Reflection.Assembly.GetExecutingAssembly().Location.LastIndexOf('\\') + 1);
            String sKxDllPath = sDllPath + "KxINF.dll";


            hDLL = Win32Native.LoadLibrary(sKxDllPath);
            if (hDLL != IntPtr.Zero)
            {
                IntPtr funcPtr = Win32Native.GetProcAddress(hDLL, "DllStart");
                FP_INF_DLLSTART pfnStart = (FP_INF_DLLSTART)Marshal.GetDelegateForFunctionPointer(funcPtr, typeof(FP_INF_DLLSTART));

                funcPtr = Win32Native.GetProcAddress(hDLL, "DllIsMdxGx");
                FP_INF_DLLISMDXGX pfnMdxGx = (FP_INF_DLLISMDXGX)Marshal.GetDelegateForFunctionPointer(funcPtr, typeof(FP_INF_DLLISMDXGX));
                string tempInfFile = "";
                Byte[] pData = new byte[512];
                pData = System.Text.Encoding.Unicode.GetBytes(tempInfFile + "\0");

                pfnStart(pData);

                Byte[] szInfModel = new byte[512];
                szInfModel = System.Text.Encoding.Unicode.GetBytes(sMdx + "\0");

                Int32 nIsMdxGx = pfnMdxGx(szInfModel);
                if (nIsMdxGx == 1)
                {
                    bRtn = true;
                }

                Win32Native.FreeLibrary(hDLL);
            }


            return bRtn;

        }

        /// <summary>
        /// Takes two byte arrays. The model name goes in through the first, and the data file name
        /// comes back in the second, which must already be allocated with enough room for the
        /// native side to fill.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        delegate Int32 FP_INF_DLLGETINFDATAFILEBYMODEL(
            [In] byte[] lpInfModel,
            [Out] byte[] lpInfDataFile);

        /// <summary>
        /// Looks up the data file for sModel within sInfFile and writes it to sDataFile. It calls
        /// DllStart with the path, then DllGetInfDatafileByModel with the model and a 512-byte
        /// output buffer. Once the library loads, sDataFile is set to "" and then replaced by the
        /// decoded text trimmed at the first NUL; a failed load leaves it unchanged.
        /// </summary>
        public bool GetInfDataFile(string sInfFile, string sModel, ref string sDataFile)
        {
            bool bRtn = false;
            IntPtr hDLL = IntPtr.Zero;

            String sDllPath = System.Reflection.Assembly.GetExecutingAssembly().Location.Substring(
                0, System.Reflection.Assembly.GetExecutingAssembly().Location.LastIndexOf('\\') + 1);
            String sKxDllPath = sDllPath + "KxINF.dll";


            hDLL = Win32Native.LoadLibrary(sKxDllPath);
            if (hDLL != IntPtr.Zero)
            {
                IntPtr funcPtr = Win32Native.GetProcAddress(hDLL, "DllStart");
                FP_INF_DLLSTART pfnStart = (FP_INF_DLLSTART)Marshal.GetDelegateForFunctionPointer(funcPtr, typeof(FP_INF_DLLSTART));

                funcPtr = Win32Native.GetProcAddress(hDLL, "DllGetInfDatafileByModel");
                FP_INF_DLLGETINFDATAFILEBYMODEL pfnGetDataFileByModel = (FP_INF_DLLGETINFDATAFILEBYMODEL)Marshal.GetDelegateForFunctionPointer(funcPtr, typeof(FP_INF_DLLGETINFDATAFILEBYMODEL));

                Byte[] pData = new byte[512];
                pData = System.Text.Encoding.Unicode.GetBytes(sInfFile + "\0");
                pfnStart(pData);


                Byte[] pModel = new byte[512];
                // The model array is the lookup key and is built before the call. The data-file
                // buffer below is the only array the native side writes into.
                pModel = System.Text.Encoding.Unicode.GetBytes(sModel + "\0");


                Byte[] pDataFile = new byte[512];
                sDataFile = "";
                pfnGetDataFileByModel(pModel, pDataFile);
                sDataFile = System.Text.Encoding.Unicode.GetString(pDataFile);

                // A data file name of up to 255 characters fits in the 256 units of the buffer;
                // the first NUL ends it.
                int nEnd = sDataFile.IndexOf('\0');
                if (nEnd >= 0)
                {
                    sDataFile = sDataFile.Substring(0, nEnd);
                }
                Win32Native.FreeLibrary(hDLL);
            }


            return bRtn;
        }

        /// <summary>
        /// Returns a PDF version for a model, as an integer.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        delegate Int32 FP_INF_DLLGETMODELPDFVERSION([In] byte[] lpKxModel);

        /// <summary>
        /// Passes on the DllGetModelPdfVersion result for sModel after DllStart has read sInfFile.
        /// Returns -1 when the library does not load.
        /// </summary>
        public int GetModelPdfVersion(string sInfFile, string sModel)
        {
            int nRtn = -1;
            IntPtr hDLL = IntPtr.Zero;

            String sDllPath = System.Reflection.Assembly.GetExecutingAssembly().Location.Substring(
                0, System.Reflection.Assembly.GetExecutingAssembly().Location.LastIndexOf('\\') + 1);
            String sKxDllPath = sDllPath + "KxINF.dll";

            hDLL = Win32Native.LoadLibrary(sKxDllPath);
            if (hDLL != IntPtr.Zero)
            {
                IntPtr funcPtr = Win32Native.GetProcAddress(hDLL, "DllStart");
                FP_INF_DLLSTART pfnStart = (FP_INF_DLLSTART)Marshal.GetDelegateForFunctionPointer(funcPtr, typeof(FP_INF_DLLSTART));

                funcPtr = Win32Native.GetProcAddress(hDLL, "DllGetModelPdfVersion");
                FP_INF_DLLGETMODELPDFVERSION pFnPdfVersion = (FP_INF_DLLGETMODELPDFVERSION)Marshal.GetDelegateForFunctionPointer(funcPtr, typeof(FP_INF_DLLGETMODELPDFVERSION));

                Byte[] pData = new byte[512];
                pData = System.Text.Encoding.Unicode.GetBytes(sInfFile + "\0");

                pfnStart(pData);

                Byte[] szInfModel = new byte[512];
                szInfModel = System.Text.Encoding.Unicode.GetBytes(sModel + "\0");

                Int32 nPdfVersion = pFnPdfVersion(szInfModel);

                nRtn = nPdfVersion;

                Win32Native.FreeLibrary(hDLL);
            }


            return nRtn;

        }

        /// <summary>
        /// Mdx-name version of the PDF version export.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        delegate Int32 FP_INF_DLLGETMDXPDFVERSION([In] byte[] lpMdxFile);
        /// <summary>
        /// Starts the library with an empty path, then returns the DllGetMdxPdfVersion value for
        /// the Mdx name unchanged. Returns -1 when KxINF.dll does not load.
        /// </summary>
        public int GetMdxPdfVersion(string sMdx)
        {
            int nRtn = -1;
            IntPtr hDLL = IntPtr.Zero;

            String sDllPath = System.Reflection.Assembly.GetExecutingAssembly().Location.Substring(
                0, System.Reflection.Assembly.GetExecutingAssembly().Location.LastIndexOf('\\') + 1);
            String sKxDllPath = sDllPath + "KxINF.dll";

            hDLL = Win32Native.LoadLibrary(sKxDllPath);
            if (hDLL != IntPtr.Zero)
            {
                IntPtr funcPtr = Win32Native.GetProcAddress(hDLL, "DllStart");
                FP_INF_DLLSTART pfnStart = (FP_INF_DLLSTART)Marshal.GetDelegateForFunctionPointer(funcPtr, typeof(FP_INF_DLLSTART));

                funcPtr = Win32Native.GetProcAddress(hDLL, "DllGetMdxPdfVersion");
                FP_INF_DLLGETMDXPDFVERSION pFnPdfVersion = (FP_INF_DLLGETMDXPDFVERSION)Marshal.GetDelegateForFunctionPointer(funcPtr, typeof(FP_INF_DLLGETMDXPDFVERSION));
                string tempInfFile = "";
                Byte[] pData = new byte[512];
                pData = System.Text.Encoding.Unicode.GetBytes(tempInfFile + "\0");

                pfnStart(pData);

                Byte[] szInfModel = new byte[512];
                szInfModel = System.Text.Encoding.Unicode.GetBytes(sMdx + "\0");

                Int32 nPdfVersion = pFnPdfVersion(szInfModel);

                nRtn = nPdfVersion;

                Win32Native.FreeLibrary(hDLL);
            }


            return nRtn;

        }

        /// <summary>
        /// Input-only model-name export, read as a flag where only 1 means true.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        delegate Int32 FP_INF_DLLISMODELGRAYCHECKCASS1([In] byte[] lpKxModel);

        /// <summary>
        /// Returns true only when DllIsModelGrayCheckCass1 gives 1 for sModel, after DllStart has
        /// read sInfFile. Any other value, or a failed load, gives false.
        /// </summary>
        public bool IsModelGrayCheckCass1(string sInfFile, string sModel)
        {
            bool bRtn = false;
            IntPtr hDLL = IntPtr.Zero;
            String sDllPath = System.Reflection.Assembly.GetExecutingAssembly().Location.Substring(
                0, System.Reflection.Assembly.GetExecutingAssembly().Location.LastIndexOf('\\') + 1);
            String sKxDllPath = sDllPath + "KxINF.dll";

            hDLL = Win32Native.LoadLibrary(sKxDllPath);
            if (hDLL != IntPtr.Zero)
            {
                IntPtr funcPtr = Win32Native.GetProcAddress(hDLL, "DllStart");
                FP_INF_DLLSTART pfnStart = (FP_INF_DLLSTART)Marshal.GetDelegateForFunctionPointer(funcPtr, typeof(FP_INF_DLLSTART));

                funcPtr = Win32Native.GetProcAddress(hDLL, "DllIsModelGrayCheckCass1");
                FP_INF_DLLISMODELGRAYCHECKCASS1 pfnIsModelGrayCheckCass1 = (FP_INF_DLLISMODELGRAYCHECKCASS1)Marshal.GetDelegateForFunctionPointer(funcPtr, typeof(FP_INF_DLLISMODELGRAYCHECKCASS1));

                Byte[] pData = new byte[512];
                pData = System.Text.Encoding.Unicode.GetBytes(sInfFile + "\0");

                pfnStart(pData);

                Byte[] szInfModel = new byte[512];
                szInfModel = System.Text.Encoding.Unicode.GetBytes(sModel + "\0");

                Int32 nIsModelGrayCheck = pfnIsModelGrayCheckCass1(szInfModel);
                if (nIsModelGrayCheck == 1)
                {
                    bRtn = true;
                }

                Win32Native.FreeLibrary(hDLL);
            }


            return bRtn;

        }

        /// <summary>
        /// Mdx-name version of the DllIsModelGrayCheckCass1 export.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        delegate Int32 FP_INF_DLLISMDXGRAYCHECKCASS1([In] byte[] lpMdxFile);
        /// <summary>
        /// Starts the library with an empty path, then calls DllIsMdxGrayCheckCass1 on the Mdx
        /// name. Returns true only for 1.
        /// </summary>
        public bool IsMdxGrayCheckCass1(string sMdx)
        {
            bool bRtn = false;
            IntPtr hDLL = IntPtr.Zero;
            String sDllPath = System.Reflection.Assembly.GetExecutingAssembly().Location.Substring(
                0, System.Reflection.Assembly.GetExecutingAssembly().Location.LastIndexOf('\\') + 1);
            String sKxDllPath = sDllPath + "KxINF.dll";


            hDLL = Win32Native.LoadLibrary(sKxDllPath);
            if (hDLL != IntPtr.Zero)
            {
                IntPtr funcPtr = Win32Native.GetProcAddress(hDLL, "DllStart");
                FP_INF_DLLSTART pfnStart = (FP_INF_DLLSTART)Marshal.GetDelegateForFunctionPointer(funcPtr, typeof(FP_INF_DLLSTART));

                funcPtr = Win32Native.GetProcAddress(hDLL, "DllIsMdxGrayCheckCass1");
                FP_INF_DLLISMDXGRAYCHECKCASS1 pfnIsMdxGrayCheckCass1 = (FP_INF_DLLISMDXGRAYCHECKCASS1)Marshal.GetDelegateForFunctionPointer(funcPtr, typeof(FP_INF_DLLISMDXGRAYCHECKCASS1));

                string tempInfFile = "";
                Byte[] pData = new byte[512];
                pData = System.Text.Encoding.Unicode.GetBytes(tempInfFile + "\0");

                pfnStart(pData);

                Byte[] szInfModel = new byte[512];
                szInfModel = System.Text.Encoding.Unicode.GetBytes(sMdx + "\0");

                Int32 nIsModelGrayCheck = pfnIsMdxGrayCheckCass1(szInfModel);
                if (nIsModelGrayCheck == 1)
                {
                    bRtn = true;
                }


                Win32Native.FreeLibrary(hDLL);
            }


            return bRtn;

        }

        /// <summary>
        /// Input-only model-name export for the user-login flag.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        delegate Int32 FP_INF_DLLISMODELSUPPORTUSERLOGIN([In] byte[] lpKxModel);

        /// <summary>
        /// Calls DllStart with sInfFile, then DllIsModelSupportUserLogin with sModel. Returns true
        /// only when the export gives exactly 1.
        /// </summary>
        public bool IsModelSupportUserLogin(string sInfFile, string sModel)
        {
            bool bRtn = false;
            IntPtr hDLL = IntPtr.Zero;

            String sDllPath = System.Reflection.Assembly.GetExecutingAssembly().Location.Substring(
                0, System.Reflection.Assembly.GetExecutingAssembly().Location.LastIndexOf('\\') + 1);
            String sKxDllPath = sDllPath + "KxINF.dll";


            hDLL = Win32Native.LoadLibrary(sKxDllPath);
            if (hDLL != IntPtr.Zero)
            {
                IntPtr funcPtr = Win32Native.GetProcAddress(hDLL, "DllStart");
                FP_INF_DLLSTART pfnStart = (FP_INF_DLLSTART)Marshal.GetDelegateForFunctionPointer(funcPtr, typeof(FP_INF_DLLSTART));

                funcPtr = Win32Native.GetProcAddress(hDLL, "DllIsModelSupportUserLogin");
                FP_INF_DLLISMODELSUPPORTUSERLOGIN pfnIsModelSupportUserLogin = (FP_INF_DLLISMODELSUPPORTUSERLOGIN)Marshal.GetDelegateForFunctionPointer(funcPtr, typeof(FP_INF_DLLISMODELSUPPORTUSERLOGIN));

                Byte[] pData = new byte[512];
                pData = System.Text.Encoding.Unicode.GetBytes(sInfFile + "\0");

                pfnStart(pData);

                Byte[] szInfModel = new byte[512];
                szInfModel = System.Text.Encoding.Unicode.GetBytes(sModel + "\0");

                Int32 nIsModelSupUserLogin = pfnIsModelSupportUserLogin(szInfModel);
                if (nIsModelSupUserLogin == 1)
                {
                    bRtn = true;
                }

                Win32Native.FreeLibrary(hDLL);
            }


            return bRtn;

        }

        /// <summary>
        /// Mdx-name version of the user-login flag export.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        delegate Int32 FP_INF_DLLISMDXSUPPORTUSERLOGIN([In] byte[] lpMdxFile);
        /// <summary>
        /// Starts the library with an empty path, then asks DllIsMdxSupportUserLogin about the Mdx
        /// name. Returns true only for 1, and false on any other value or a failed load.
        /// </summary>
        public bool IsMdxSupportUserLogin(string sMdx)
        {
            bool bRtn = false;
            IntPtr hDLL = IntPtr.Zero;

            String sDllPath = System.Reflection.Assembly.GetExecutingAssembly().Location.Substring(
                0, System.Reflection.Assembly.GetExecutingAssembly().Location.LastIndexOf('\\') + 1);
            String sKxDllPath = sDllPath + "KxINF.dll";


            hDLL = Win32Native.LoadLibrary(sKxDllPath);
            if (hDLL != IntPtr.Zero)
            {
                IntPtr funcPtr = Win32Native.GetProcAddress(hDLL, "DllStart");
                FP_INF_DLLSTART pfnStart = (FP_INF_DLLSTART)Marshal.GetDelegateForFunctionPointer(funcPtr, typeof(FP_INF_DLLSTART));

                funcPtr = Win32Native.GetProcAddress(hDLL, "DllIsMdxSupportUserLogin");
                FP_INF_DLLISMDXSUPPORTUSERLOGIN pfnIsMdxSupportUserLogin = (FP_INF_DLLISMDXSUPPORTUSERLOGIN)Marshal.GetDelegateForFunctionPointer(funcPtr, typeof(FP_INF_DLLISMDXSUPPORTUSERLOGIN));
                string tempInfFile = "";
                Byte[] pData = new byte[512];
                pData = System.Text.Encoding.Unicode.GetBytes(tempInfFile + "\0");

                pfnStart(pData);

                Byte[] szInfModel = new byte[512];
                szInfModel = System.Text.Encoding.Unicode.GetBytes(sMdx + "\0");

                Int32 nIsModelSupUserLogin = pfnIsMdxSupportUserLogin(szInfModel);
                if (nIsModelSupUserLogin == 1)
                {
                    bRtn = true;
                }

                Win32Native.FreeLibrary(hDLL);
            }


            return bRtn;
        }

        /// <summary>
        /// Input-only model-name export for the job-account-and-panel flag.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        delegate Int32 FP_INF_DLLISMODELSUPPORTJOBACCOUNTANDPANEL([In] byte[] lpKxModel);

        /// <summary>
        /// Calls DllStart with sInfFile, then DllIsModelSupportJobAccountAndPanel with sModel.
        /// Returns true only for a native 1.
        /// </summary>
        public bool IsModelSupportJobAccountAndPanel(string sInfFile, string sModel)
        {
            bool bRtn = false;
            IntPtr hDLL = IntPtr.Zero;

            String sDllPath = System.Reflection.Assembly.GetExecutingAssembly().Location.Substring(
                0, System.Reflection.Assembly.GetExecutingAssembly().Location.LastIndexOf('\\') + 1);
            String sKxDllPath = sDllPath + "KxINF.dll";


            hDLL = Win32Native.LoadLibrary(sKxDllPath);
            if (hDLL != IntPtr.Zero)
            {
                IntPtr funcPtr = Win32Native.GetProcAddress(hDLL, "DllStart");
                FP_INF_DLLSTART pfnStart = (FP_INF_DLLSTART)Marshal.GetDelegateForFunctionPointer(funcPtr, typeof(FP_INF_DLLSTART));

                funcPtr = Win32Native.GetProcAddress(hDLL, "DllIsModelSupportJobAccountAndPanel");
                FP_INF_DLLISMODELSUPPORTJOBACCOUNTANDPANEL pfnIsModelSupportJobAccAndPanel = (FP_INF_DLLISMODELSUPPORTJOBACCOUNTANDPANEL)Marshal.GetDelegateForFunctionPointer(funcPtr, typeof(FP_INF_DLLISMODELSUPPORTJOBACCOUNTANDPANEL));

                Byte[] pData = new byte[512];
                pData = System.Text.Encoding.Unicode.GetBytes(sInfFile + "\0");

                pfnStart(pData);

                Byte[] szInfModel = new byte[512];
                szInfModel = System.Text.Encoding.Unicode.GetBytes(sModel + "\0");

                Int32 nIsModelSupJobAccPanel = pfnIsModelSupportJobAccAndPanel(szInfModel);
                if (nIsModelSupJobAccPanel == 1)
                {
                    bRtn = true;
                }

                Win32Native.FreeLibrary(hDLL);
            }


            return bRtn;

        }

        /// <summary>
        /// Mdx-name version of the job-account-and-panel export.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        delegate Int32 FP_INF_DLLISMDXSUPPORTJOBACCOUNTANDPANEL([In] byte[] lpMdxFile);
        /// <summary>
        /// Starts the library with an empty path, then calls DllIsMdxSupportJobAccountAndPanel on
        /// the Mdx name. Uses the same only-1-is-true rule as the model version.
        /// </summary>
        public bool IsMdxSupportJobAccountAndPanel(string sMdx)
        {
            bool bRtn = false;
            IntPtr hDLL = IntPtr.Zero;

            String sDllPath = System.Reflection.Assembly.GetExecutingAssembly().Location.Substring(
                0, System.Reflection.Assembly.GetExecutingAssembly().Location.LastIndexOf('\\') + 1);
            String sKxDllPath = sDllPath + "KxINF.dll";


            hDLL = Win32Native.LoadLibrary(sKxDllPath);
            if (hDLL != IntPtr.Zero)
            {
                IntPtr funcPtr = Win32Native.GetProcAddress(hDLL, "DllStart");
                FP_INF_DLLSTART pfnStart = (FP_INF_DLLSTART)Marshal.GetDelegateForFunctionPointer(funcPtr, typeof(FP_INF_DLLSTART));

                funcPtr = Win32Native.GetProcAddress(hDLL, "DllIsMdxSupportJobAccountAndPanel");
                FP_INF_DLLISMDXSUPPORTJOBACCOUNTANDPANEL pfnIsMdxSupJobAccAndPanel = (FP_INF_DLLISMDXSUPPORTJOBACCOUNTANDPANEL)Marshal.GetDelegateForFunctionPointer(funcPtr, typeof(FP_INF_DLLISMDXSUPPORTJOBACCOUNTANDPANEL));
                string tempInfFile = "";
                Byte[] pData = new byte[512];
                pData = System.Text.Encoding.Unicode.GetBytes(tempInfFile + "\0");

                pfnStart(pData);

                Byte[] szInfModel = new byte[512];
                szInfModel = System.Text.Encoding.Unicode.GetBytes(sMdx + "\0");

                Int32 nIsModelSupJobAccPanel = pfnIsMdxSupJobAccAndPanel(szInfModel);
                if (nIsModelSupJobAccPanel == 1)
                {
                    bRtn = true;
                }

                Win32Native.FreeLibrary(hDLL);
            }


            return bRtn;

        }

        /// <summary>
        /// Returns a length as an integer, not a flag.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        delegate Int32 FP_INF_DLLGETMODELUSERLOGINIDLENGTH([In] byte[] lpKxModel);

        /// <summary>
        /// Returns the DllGetModelUserLoginIDLength value for sModel unchanged, after DllStart has
        /// read sInfFile. The result is 0 when the library does not load, so a caller reading 0
        /// cannot tell a missing library from a native 0.
        /// </summary>
        public int GetModelUserLoginIDLength(string sInfFile, string sModel)
        {
            int nRtn = 0;
            IntPtr hDLL = IntPtr.Zero;

            String sDllPath = System.Reflection.Assembly.GetExecutingAssembly().Location.Substring(
                0, System.Reflection.Assembly.GetExecutingAssembly().Location.LastIndexOf('\\') + 1);
            String sKxDllPath = sDllPath + "KxINF.dll";


            hDLL = Win32Native.LoadLibrary(sKxDllPath);
            if (hDLL != IntPtr.Zero)
            {
                IntPtr funcPtr = Win32Native.GetProcAddress(hDLL, "DllStart");
                FP_INF_DLLSTART pfnStart = (FP_INF_DLLSTART)Marshal.GetDelegateForFunctionPointer(funcPtr, typeof(FP_INF_DLLSTART));

                funcPtr = Win32Native.GetProcAddress(hDLL, "DllGetModelUserLoginIDLength");
                FP_INF_DLLGETMODELUSERLOGINIDLENGTH pfnGetModelUserLoginIDLength = (FP_INF_DLLGETMODELUSERLOGINIDLENGTH)Marshal.GetDelegateForFunctionPointer(funcPtr, typeof(FP_INF_DLLGETMODELUSERLOGINIDLENGTH));

                Byte[] pData = new byte[512];
                pData = System.Text.Encoding.Unicode.GetBytes(sInfFile + "\0");

                pfnStart(pData);

                Byte[] szInfModel = new byte[512];
                szInfModel = System.Text.Encoding.Unicode.GetBytes(sModel + "\0");

                nRtn = pfnGetModelUserLoginIDLength(szInfModel);

                Win32Native.FreeLibrary(hDLL);
            }


            return nRtn;

        }

        /// <summary>
        /// Mdx-name version of the login-ID length export.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        delegate Int32 FP_INF_DLLGETMDXUSERLOGINIDLENGTH([In] byte[] lpMdxFile);
        /// <summary>
        /// Starts the library with an empty path and returns the DllGetMdxUserLoginIDLength value
        /// for the Mdx name as it is. Returns 0 on a failed load.
        /// </summary>
        public int GetMdxUserLoginIDLength(string sMdx)
        {
            int nRtn = 0;
            IntPtr hDLL = IntPtr.Zero;

            String sDllPath = System.Reflection.Assembly.GetExecutingAssembly().Location.Substring(
                0, System.Reflection.Assembly.GetExecutingAssembly().Location.LastIndexOf('\\') + 1);
            String sKxDllPath = sDllPath + "KxINF.dll";


            hDLL = Win32Native.LoadLibrary(sKxDllPath);
            if (hDLL != IntPtr.Zero)
            {
                IntPtr funcPtr = Win32Native.GetProcAddress(hDLL, "DllStart");
                FP_INF_DLLSTART pfnStart = (FP_INF_DLLSTART)Marshal.GetDelegateForFunctionPointer(funcPtr, typeof(FP_INF_DLLSTART));

                funcPtr = Win32Native.GetProcAddress(hDLL, "DllGetMdxUserLoginIDLength");
                FP_INF_DLLGETMDXUSERLOGINIDLENGTH pfnGetMdxUserLoginIDLength = (FP_INF_DLLGETMDXUSERLOGINIDLENGTH)Marshal.GetDelegateForFunctionPointer(funcPtr, typeof(FP_INF_DLLGETMDXUSERLOGINIDLENGTH));
                string tempInfFile = "";
                Byte[] pData = new byte[512];
                pData = System.Text.Encoding.Unicode.GetBytes(tempInfFile + "\0");

                pfnStart(pData);

                Byte[] szInfModel = new byte[512];
                szInfModel = System.Text.Encoding.Unicode.GetBytes(sMdx + "\0");

                nRtn = pfnGetMdxUserLoginIDLength(szInfModel);

                Win32Native.FreeLibrary(hDLL);
            }


            return nRtn;

        }

        /// <summary>
        /// Input-only model-name export for the reverse-order flag.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        delegate Int32 FP_INF_DLLISMODELDISABLEREVERSEORDER([In] byte[] lpKxModel);

        /// <summary>
        /// Calls DllStart with sInfFile, then DllIsModelDisableReverseOrder with sModel. Returns
        /// true only when the export gives 1.
        /// </summary>
        public bool IsModelDisableReverseOrder(string sInfFile, string sModel)
        {
            bool bRtn = false;
            IntPtr hDLL = IntPtr.Zero;

            String sDllPath = System.Reflection.Assembly.GetExecutingAssembly().Location.Substring(
                0, System.Reflection.Assembly.GetExecutingAssembly().Location.LastIndexOf('\\') + 1);
            String sKxDllPath = sDllPath + "KxINF.dll";


            hDLL = Win32Native.LoadLibrary(sKxDllPath);
            if (hDLL != IntPtr.Zero)
            {
                IntPtr funcPtr = Win32Native.GetProcAddress(hDLL, "DllStart");
                FP_INF_DLLSTART pfnStart = (FP_INF_DLLSTART)Marshal.GetDelegateForFunctionPointer(funcPtr, typeof(FP_INF_DLLSTART));

                funcPtr = Win32Native.GetProcAddress(hDLL, "DllIsModelDisableReverseOrder");
                FP_INF_DLLISMODELDISABLEREVERSEORDER pfnGetModelDisableReverseOrder = (FP_INF_DLLISMODELDISABLEREVERSEORDER)Marshal.GetDelegateForFunctionPointer(funcPtr, typeof(FP_INF_DLLISMODELDISABLEREVERSEORDER));

                Byte[] pData = new byte[512];
                pData = System.Text.Encoding.Unicode.GetBytes(sInfFile + "\0");

                pfnStart(pData);

                Byte[] szInfModel = new byte[512];
                szInfModel = System.Text.Encoding.Unicode.GetBytes(sModel + "\0");

                Int32 nRtn = pfnGetModelDisableReverseOrder(szInfModel);
                if (nRtn == 1)
                {
                    bRtn = true;
                }

                Win32Native.FreeLibrary(hDLL);
            }


            return bRtn;

        }

        /// <summary>
        /// Mdx-name version of the reverse-order flag export.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        delegate Int32 FP_INF_DLLISMDXDISABLEREVERSEORDER([In] byte[] lpMdxFile);
        /// <summary>
        /// Starts the library with an empty path, then calls DllIsMdxDisableReverseOrder on the Mdx
        /// name. Returns true only for 1.
        /// </summary>
        public bool IsMdxDisableReverseOrder(string sMdx)
        {
            bool bRtn = false;
            IntPtr hDLL = IntPtr.Zero;

            String sDllPath = System.Reflection.Assembly.GetExecutingAssembly().Location.Substring(
                0, System.Reflection.Assembly.GetExecutingAssembly().Location.LastIndexOf('\\') + 1);
            String sKxDllPath = sDllPath + "KxINF.dll";


            hDLL = Win32Native.LoadLibrary(sKxDllPath);
            if (hDLL != IntPtr.Zero)
            {
                IntPtr funcPtr = Win32Native.GetProcAddress(hDLL, "DllStart");
                FP_INF_DLLSTART pfnStart = (FP_INF_DLLSTART)Marshal.GetDelegateForFunctionPointer(funcPtr, typeof(FP_INF_DLLSTART));

                funcPtr = Win32Native.GetProcAddress(hDLL, "DllIsMdxDisableReverseOrder");
                FP_INF_DLLISMDXDISABLEREVERSEORDER pfnGetMdxDisableReverseOrder = (FP_INF_DLLISMDXDISABLEREVERSEORDER)Marshal.GetDelegateForFunctionPointer(funcPtr, typeof(FP_INF_DLLISMDXDISABLEREVERSEORDER));
                string tempInfFile = "";
                Byte[] pData = new byte[512];
                pData = System.Text.Encoding.Unicode.GetBytes(tempInfFile + "\0");

                pfnStart(pData);

                Byte[] szInfModel = new byte[512];
                szInfModel = System.Text.Encoding.Unicode.GetBytes(sMdx + "\0");

                Int32 nRtn = pfnGetMdxDisableReverseOrder(szInfModel);
                if (nRtn == 1)
                {
                    bRtn = true;
                }

                Win32Native.FreeLibrary(hDLL);
            }


            return bRtn;

        }

        /// <summary>
        /// Input-only model-name export for the front-panel flag.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        delegate Int32 FP_INF_DLLISMODELFRONTPANEL([In] byte[] lpKxModel);

        /// <summary>
        /// Same two-step query as the other model flags, but it first checks that
        /// DllIsModelFrontPanel exists. Returns true only for a native 1.
        /// </summary>
        public bool IsModelFrontPanel(string sInfFile, string sModel)
        {
            bool bRtn = false;
            IntPtr hDLL = IntPtr.Zero;

            String sDllPath = System.Reflection.Assembly.GetExecutingAssembly().Location.Substring(
                0, System.Reflection.Assembly.GetExecutingAssembly().Location.LastIndexOf('\\') + 1);
            String sKxDllPath = sDllPath + "KxINF.dll";


            hDLL = Win32Native.LoadLibrary(sKxDllPath);
            if (hDLL != IntPtr.Zero)
            {
                IntPtr funcPtr = Win32Native.GetProcAddress(hDLL, "DllStart");
                FP_INF_DLLSTART pfnStart = (FP_INF_DLLSTART)Marshal.GetDelegateForFunctionPointer(funcPtr, typeof(FP_INF_DLLSTART));

                funcPtr = Win32Native.GetProcAddress(hDLL, "DllIsModelFrontPanel");

                // A library without this export gives false. The check keeps a zero pointer from
                // reaching Marshal.GetDelegateForFunctionPointer, which throws on one. In that
                // case DllStart is never called, and the library is still freed below because
                // FreeLibrary sits outside this block.
                if (funcPtr != IntPtr.Zero)
                {

                    FP_INF_DLLISMODELFRONTPANEL pfnGetModelFrontPanel = (FP_INF_DLLISMODELFRONTPANEL)Marshal.GetDelegateForFunctionPointer(funcPtr, typeof(FP_INF_DLLISMODELFRONTPANEL));

                    Byte[] pData = new byte[512];
                    pData = System.Text.Encoding.Unicode.GetBytes(sInfFile + "\0");

                    pfnStart(pData);

                    Byte[] szInfModel = new byte[512];
                    szInfModel = System.Text.Encoding.Unicode.GetBytes(sModel + "\0");

                    Int32 nRtn = pfnGetModelFrontPanel(szInfModel);
                    if (nRtn == 1)
                    {
                        bRtn = true;
                    }
                }


                Win32Native.FreeLibrary(hDLL);
            }


            return bRtn;

        }

        /// <summary>
        /// Mdx-name version of the front-panel flag export.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        delegate Int32 FP_INF_DLLISMDXFRONTPANEL([In] byte[] lpMdxFile);
        /// <summary>
        /// Mdx version of IsModelFrontPanel. It checks that DllIsMdxFrontPanel exists, starts the
        /// library with an empty path, and treats only 1 as true.
        /// </summary>
        public bool IsMdxFrontPanel(string sMdx)
        {
            bool bRtn = false;
            IntPtr hDLL = IntPtr.Zero;

            String sDllPath = System.Reflection.Assembly.GetExecutingAssembly().Location.Substring(
                0, System.Reflection.Assembly.GetExecutingAssembly().Location.LastIndexOf('\\') + 1);
            String sKxDllPath = sDllPath + "KxINF.dll";

            hDLL = Win32Native.LoadLibrary(sKxDllPath);
            if (hDLL != IntPtr.Zero)
            {
                IntPtr funcPtr = Win32Native.GetProcAddress(hDLL, "DllStart");
                FP_INF_DLLSTART pfnStart = (FP_INF_DLLSTART)Marshal.GetDelegateForFunctionPointer(funcPtr, typeof(FP_INF_DLLSTART));

                funcPtr = Win32Native.GetProcAddress(hDLL, "DllIsMdxFrontPanel");

                // If the export is missing, DllStart and the query are both skipped, false is
                // returned, and the library is still freed.
                if (funcPtr != IntPtr.Zero)
                {

                    FP_INF_DLLISMDXFRONTPANEL pfnGetModelFrontPanel = (FP_INF_DLLISMDXFRONTPANEL)Marshal.GetDelegateForFunctionPointer(funcPtr, typeof(FP_INF_DLLISMDXFRONTPANEL));
                    string tempInfFile = "";
                    Byte[] pData = new byte[512];
                    pData = System.Text.Encoding.Unicode.GetBytes(tempInfFile + "\0");

                    pfnStart(pData);

                    Byte[] szInfModel = new byte[512];
                    szInfModel = System.Text.Encoding.Unicode.GetBytes(sMdx + "\0");

                    Int32 nRtn = pfnGetModelFrontPanel(szInfModel);
                    if (nRtn == 1)
                    {
                        bRtn = true;
                    }
                }

                Win32Native.FreeLibrary(hDLL);
            }


            return bRtn;

        }

        /// <summary>
        /// Input-only model-name export for the e-mail notification flag.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        delegate Int32 FP_INF_DLLISMODELEMAILNOTIFICATION([In] byte[] lpKxModel);
        /// <summary>
        /// Checks that DllIsModelEmailNotification exists, then calls DllStart with sInfFile and
        /// the export with sModel. Returns true only for 1. A missing export gives false without
        /// any native call beyond the lookups.
        /// </summary>
        public bool IsModelJobEmailNotification(string sInfFile, string sModel)
        {
            bool bRtn = false;
            IntPtr hDLL = IntPtr.Zero;

            String sDllPath = System.Reflection.Assembly.GetExecutingAssembly().Location.Substring(
                0, System.Reflection.Assembly.GetExecutingAssembly().Location.LastIndexOf('\\') + 1);
            String sKxDllPath = sDllPath + "KxINF.dll";


            hDLL = Win32Native.LoadLibrary(sKxDllPath);
            if (hDLL != IntPtr.Zero)
            {
                IntPtr funcPtr = Win32Native.GetProcAddress(hDLL, "DllStart");
                FP_INF_DLLSTART pfnStart = (FP_INF_DLLSTART)Marshal.GetDelegateForFunctionPointer(funcPtr, typeof(FP_INF_DLLSTART));

                funcPtr = Win32Native.GetProcAddress(hDLL, "DllIsModelEmailNotification");
                if (funcPtr != IntPtr.Zero)
                {

                    FP_INF_DLLISMODELEMAILNOTIFICATION pfnModelEmailNotify = (FP_INF_DLLISMODELEMAILNOTIFICATION)Marshal.GetDelegateForFunctionPointer(funcPtr, typeof(FP_INF_DLLISMODELEMAILNOTIFICATION));

                    Byte[] pData = new byte[512];
                    pData = System.Text.Encoding.Unicode.GetBytes(sInfFile + "\0");

                    pfnStart(pData);

                    Byte[] szInfModel = new byte[512];
                    szInfModel = System.Text.Encoding.Unicode.GetBytes(sModel + "\0");

                    Int32 nRtn = pfnModelEmailNotify(szInfModel);
                    if (nRtn == 1)
                    {
                        bRtn = true;
                    }

                }

                Win32Native.FreeLibrary(hDLL);
            }


            return bRtn;

        }

        /// <summary>
        /// Mdx-name version of the e-mail notification export.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        delegate Int32 FP_INF_DLLISMDXEMAILNOTIFICATION([In] byte[] lpMdxFile);
        /// <summary>
        /// Checks that DllIsMdxEmailNotification exists, starts the library with an empty path, and
        /// sends the Mdx name. Returns true only for 1, and false when the export or the library is
        /// missing.
        /// </summary>
        public bool IsMdxJobEmailNotification(string sMdx)
        {
            bool bRtn = false;
            IntPtr hDLL = IntPtr.Zero;

            String sDllPath = System.Reflection.Assembly.GetExecutingAssembly().Location.Substring(
                0, System.Reflection.Assembly.GetExecutingAssembly().Location.LastIndexOf('\\') + 1);
            String sKxDllPath = sDllPath + "KxINF.dll";


            hDLL = Win32Native.LoadLibrary(sKxDllPath);
            if (hDLL != IntPtr.Zero)
            {
                IntPtr funcPtr = Win32Native.GetProcAddress(hDLL, "DllStart");
                FP_INF_DLLSTART pfnStart = (FP_INF_DLLSTART)Marshal.GetDelegateForFunctionPointer(funcPtr, typeof(FP_INF_DLLSTART));

                funcPtr = Win32Native.GetProcAddress(hDLL, "DllIsMdxEmailNotification");
                if (funcPtr != IntPtr.Zero)
                {

                    FP_INF_DLLISMDXEMAILNOTIFICATION pfnModelEmailNotify = (FP_INF_DLLISMDXEMAILNOTIFICATION)Marshal.GetDelegateForFunctionPointer(funcPtr, typeof(FP_INF_DLLISMDXEMAILNOTIFICATION));
                    string tempInfFile = "";
                    Byte[] pData = new byte[512];
                    pData = System.Text.Encoding.Unicode.GetBytes(tempInfFile + "\0");

                    pfnStart(pData);

                    Byte[] szInfModel = new byte[512];
                    szInfModel = System.Text.Encoding.Unicode.GetBytes(sMdx + "\0");

                    Int32 nRtn = pfnModelEmailNotify(szInfModel);
                    if (nRtn == 1)
                    {
                        bRtn = true;
                    }
                }

                Win32Native.FreeLibrary(hDLL);
            }


            return bRtn;

        }

        /// <summary>
        /// Takes a model name and a feature number, and returns the feature value as an integer
        /// rather than a flag.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        delegate Int32 FP_INF_DLLGETMODELEFEATURE([In] byte[] lpKxModel, int nFeature);

        /// <summary>
        /// Asks DllGetModelFeature for feature nFeature of sModel, after DllStart has read
        /// sInfFile. nFeature is passed on unchanged. Returns 0 when the library does not load or
        /// lacks this export, which is the same value a native 0 would give.
        /// </summary>
        public int GetModelFeature(string sInfFile, string sModel, int nFeature)
        {
            int nRtn = 0;
            IntPtr hDLL = IntPtr.Zero;
            String sDllPath = System.Reflection.Assembly.GetExecutingAssembly().Location.Substring(
                0, System.Reflection.Assembly.GetExecutingAssembly().Location.LastIndexOf('\\') + 1);
            String sKxDllPath = sDllPath + "KxINF.dll";


            hDLL = Win32Native.LoadLibrary(sKxDllPath);
            if (hDLL != IntPtr.Zero)
            {
                IntPtr funcPtr = Win32Native.GetProcAddress(hDLL, "DllStart");
                FP_INF_DLLSTART pfnStart = (FP_INF_DLLSTART)Marshal.GetDelegateForFunctionPointer(funcPtr, typeof(FP_INF_DLLSTART));

                funcPtr = Win32Native.GetProcAddress(hDLL, "DllGetModelFeature");

                // A missing export skips DllStart and the query, so the result stays 0.
                if (funcPtr != IntPtr.Zero)
                {

                    FP_INF_DLLGETMODELEFEATURE pfnGetModelFeature = (FP_INF_DLLGETMODELEFEATURE)Marshal.GetDelegateForFunctionPointer(funcPtr, typeof(FP_INF_DLLGETMODELEFEATURE));

                    Byte[] pData = new byte[512];
                    pData = System.Text.Encoding.Unicode.GetBytes(sInfFile + "\0");

                    pfnStart(pData);

                    Byte[] szMdxFile = new byte[512];
                    // szMdxFile carries sModel here, encoded like the model names in the other
                    // methods.
                    szMdxFile = System.Text.Encoding.Unicode.GetBytes(sModel + "\0");


                    // Whatever integer the export returns is passed back without being reduced to
                    // true or false, so features with several values keep them.
                    nRtn = pfnGetModelFeature(szMdxFile, nFeature);

                }

                Win32Native.FreeLibrary(hDLL);
            }


            return nRtn;

        }

        /// <summary>
        /// Mdx-name version of the feature export; it takes the same feature number.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        delegate Int32 FP_INF_DLLGETMDXFEATURE([In] byte[] lpMdxFile, int nFeature);
        /// <summary>
        /// Mdx version of GetModelFeature. It checks that DllGetMdxFeature exists, starts the
        /// library with an empty path, and returns the export's integer for the Mdx name and
        /// nFeature. Returns 0 when the library or the export is missing.
        /// </summary>
        public int GetMdxFeature(string sMdx, int nFeature)
        {
            int nRtn = 0;
            IntPtr hDLL = IntPtr.Zero;
            String sDllPath = System.Reflection.Assembly.GetExecutingAssembly().Location.Substring(
                0, System.Reflection.Assembly.GetExecutingAssembly().Location.LastIndexOf('\\') + 1);
            String sKxDllPath = sDllPath + "KxINF.dll";


            hDLL = Win32Native.LoadLibrary(sKxDllPath);
            if (hDLL != IntPtr.Zero)
            {
                IntPtr funcPtr = Win32Native.GetProcAddress(hDLL, "DllStart");
                FP_INF_DLLSTART pfnStart = (FP_INF_DLLSTART)Marshal.GetDelegateForFunctionPointer(funcPtr, typeof(FP_INF_DLLSTART));

                funcPtr = Win32Native.GetProcAddress(hDLL, "DllGetMdxFeature");

                if (funcPtr != IntPtr.Zero)
                {

                    FP_INF_DLLGETMDXFEATURE pfnGetMdxFeature = (FP_INF_DLLGETMDXFEATURE)Marshal.GetDelegateForFunctionPointer(funcPtr, typeof(FP_INF_DLLGETMDXFEATURE));
                    string tempInfFile = "";
                    Byte[] pData = new byte[512];
                    pData = System.Text.Encoding.Unicode.GetBytes(tempInfFile + "\0");

                    pfnStart(pData);

                    Byte[] szMdxFile = new byte[512];
                    szMdxFile = System.Text.Encoding.Unicode.GetBytes(sMdx + "\0");


                    nRtn = pfnGetMdxFeature(szMdxFile, nFeature);

                }

                Win32Native.FreeLibrary(hDLL);
            }


            return nRtn;

        }
        /// <summary>
        /// Feature numbers with implicit values 0 through 7 in declaration order, so eFrontPanel is
        /// 0 and eDisableMediaTypeSW is 7. Inserting or reordering members shifts every later
        /// value, which changes the int a caller passes as nFeature when it casts from this enum.
        /// </summary>
        public enum EFEA
        {
            eFrontPanel,
            eEmailNotification,
            eExtUserLogin,
            eMaxUserName,
            eJOBSupport,
            eSupportUserBox,
            eMinRamMemMb,
            eDisableMediaTypeSW
        };

    }
}
