/*
 * Loads a native library from the folder of the running assembly, binds three of its exports by
 * name to stdcall delegates, and uses them to read profile names from a given file into the
 * caller's list. The native API is opened with the model name. It is then queried twice, first for
 * a count and then to fill a buffer. It is closed before the library is unloaded.
 */
using System;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using System.Collections;

namespace Fenvevo.Host.HostController
{
    public class KxProfile
    {
        object locker = new object();

        #region  调用KcProfInst.dll里提供的导出函数，获取显卡超频属性文件

        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        private delegate Int32 KXP_API_GETPROFLIST(string sModelName, Byte[] lpList, Byte[] lpDesc, Byte[] lpModel,  Int32 nCount);
        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        private delegate Int32 KXP_API_INITKXP(IntPtr hWnd, string sModelName);
        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        private delegate Int32 KXP_API_CLOSEKXP(IntPtr hWnd, string sModelName);
        public bool LoadProfileList(string sModel, string sKxpFile, ref ArrayList alList)
        {
            bool RETURN=false;
            IntPtr pDll = IntPtr.Zero;
            // Keeps the directory of the assembly with its trailing backslash, so
            // "C:\App\Host.dll" gives "C:\App\".
            string path = Assembly.GetExecutingAssembly().Location.Substring(0, Assembly.GetExecutingAssembly().Location.LastIndexOf('\\') + 1);
            pDll = Win32Native.LoadLibrary(path+"KcProfInst.dll");
            if (pDll != IntPtr.Zero)
            {
                IntPtr pInit = Win32Native.GetProcAddress(pDll, "InitKxpApi");
                KXP_API_INITKXP InitKxpApi = (KXP_API_INITKXP)Marshal.GetDelegateForFunctionPointer(
                    pInit, typeof(KXP_API_INITKXP));
                IntPtr pProfList = Win32Native.GetProcAddress(pDll, "GetProfileListFromKxp");
                KXP_API_GETPROFLIST GetProfList = (KXP_API_GETPROFLIST)Marshal.GetDelegateForFunctionPointer(
                    pProfList, typeof(KXP_API_GETPROFLIST));

                IntPtr pClose = Win32Native.GetProcAddress(pDll, "CloseKxpApi");
                KXP_API_CLOSEKXP CloseKxpApi = (KXP_API_CLOSEKXP)Marshal.GetDelegateForFunctionPointer(
                    pClose, typeof(KXP_API_CLOSEKXP));

                InitKxpApi(IntPtr.Zero, sModel);
                // Null buffers and a count of 0 ask only for the number of profiles in the file.
                int nCount = GetProfList(sKxpFile, null, null, null, 0);
                if (nCount > 0)
                {
                    // Each profile takes a fixed 32-byte slot, so 3 profiles need 96 bytes.
                    byte[] lpList = new byte[nCount*32];
                    // The second call returns how many slots it actually filled, and the loop uses
                    // that number.
                    nCount = GetProfList(sKxpFile, lpList, null, null, nCount);

                    // The caller's list is replaced only when profiles exist; otherwise it is left
                    // as it was.
                    if (alList.Count > 0)
                        alList.Clear();

                    for (int i = 0; i < nCount; i++)
                    {
                        // Each slot is decoded as 16 UTF-16 characters, and any trailing null
                        // characters stay in the string.
                        string sOneProfile = System.Text.Encoding.Unicode.GetString(lpList, i * 32, 32);
                        alList.Add(sOneProfile);
                    }
                    RETURN = true;
                }
                // Closing and unloading run whether or not any profiles were found.
                CloseKxpApi(IntPtr.Zero, sModel);
                Win32Native.FreeLibrary(pDll);
            }
            // The result is true only when profiles were found and loaded into the list.
            return RETURN;
        }
        #endregion
    }
}
