/*
 * Builds one shared instance on first request, whose constructor loads manufacturer names, OEM
 * strings and update file names from Conf\Support.xml through three handlers. Later calls return
 * the cached lists without reading the file again. Each handler loads its own copy of the file.
 */
using System.Collections;

namespace Fenvevo.Host.HostController.ModelHandling
{
    /// <summary>
    /// 信息帮助类
    /// 主要是用来获取信息
    /// </summary>
    internal class SupportHelper
    {
        /// <summary>
        /// Stays null until the first GetSupportHelper call completes a construction.
        /// </summary>
        private static SupportHelper theOnlyOneInstance;
        private ArrayList manufacturerList;
        private ArrayList oemStringList;
        private ArrayList updList;

        private SupportHelper()
        {
            // If any handler throws, for example when the file is missing, construction fails and
            // the field stays null, so the next call tries again.
            LoadManufacturers();
            LoadOemStrings();
            LoadUpds();
        }

        public static SupportHelper GetSupportHelper()
        {
            if (theOnlyOneInstance == null)
            {
                theOnlyOneInstance = new SupportHelper();
            }
            return theOnlyOneInstance;
        }

        #region Private Functions
        /// <summary>
        /// 处理厂商名
        /// </summary>
        private void LoadManufacturers()
        {
            ManufacturerHandler cpuManuHandler = new ManufacturerHandler();
            cpuManuHandler.Init();
            manufacturerList = cpuManuHandler.GetManufacturers();
        }
        /// <summary>
        /// 处理字符串
        /// </summary>
        private void LoadOemStrings()
        {
            OemStringHandler oemStringHandler = new OemStringHandler();
            oemStringHandler.Init();
            oemStringList = oemStringHandler.GetOemStrings();
        }
        /// <summary>
        /// 处理升级文件
        /// </summary>
        private void LoadUpds()
        {
            UpdHandler updHandler = new UpdHandler();
            updHandler.Init();
            updList = updHandler.GetUpdList();
        }
        #endregion

        #region 公开函数
        /// <summary>
        /// 获取厂商列表
        /// </summary>
        public ArrayList GetManufacturers()
        {
            // Returns the cached list itself, so a caller's changes are seen by later callers; it
            // is null when the section was absent.
            return manufacturerList;
        }
        /// <summary>
        /// 获取字符串列表
        /// </summary>
        public ArrayList GetOemStrings()
        {
            return oemStringList;
        }
        /// <summary>
        /// 获取升级文件信息
        /// </summary>
        public ArrayList GetUpds()
        {
            return updList;
        }
        #endregion
    }
}
