/*
 * Writes host-inventory data to files, each method overwriting targetPath with UTF-8 text. One
 * method writes an Excel XML workbook of all hosts, drivers and queues, and another writes a CSV
 * of all hosts under localized headings. The other two write the XML or CSV export of the active
 * DefaultHostManagerView. CSV fields pass through Str2CSV, using the comma that GetCSVDelimeter
 * returns.
 */
namespace Fenvevo.Host.Applications.HostInfo
{
    using System.IO;
    using System.Text;
    using Fenvevo.Core.Workbench;
    using System.Collections.Generic;
    using Fenvevo.Host.Data.HostInfoData;
    using System;
    using Fenvevo.Device.Applications.CommonDeviceProperties;
    using Fenvevo.Host.HostController;

    public class ExportHost
    {
        public ExportHost()
        {
        }

        public void StartExportHosts(string targetPath)
        {
            // all of host
            List<HostValue> hvs = HostInfoManager.Instance.GetAllHosts();

            //driver
            List<DriverValue> drivers = HostInfoManager.Instance.GetAllDrivers();

            //queue
            List<QueueValue> queues = HostInfoManager.Instance.GetAllQueues();
            // HostExcelExporter builds the whole workbook as one string, which is written in a
            // single call that replaces any existing file.
            string exceText = HostExcelExporter.CreateExcelXml(hvs, drivers, queues);
            File.WriteAllText(targetPath, exceText, Encoding.UTF8);
        }

        public void StartExportHostsCsv(string targetPath)
        {
            // all of host
            List<HostValue> hvs = HostInfoManager.Instance.GetAllHosts();

            List<string> heads = new List<string>();
            heads.Add(LocalizeManager.GetLocalized("STATUS"));
            heads.Add(LocalizeManager.GetLocalized("HOST_NAME"));
            heads.Add(LocalizeManager.GetLocalized("IP_ADDRESS"));
            heads.Add(LocalizeManager.GetLocalized("OS_INFO"));
            heads.Add(LocalizeManager.GetLocalized("BIT_TYPE"));
            heads.Add(LocalizeManager.GetLocalized("MAC_ADDRESS"));
            heads.Add(LocalizeManager.GetLocalized("memory_header"));

            string delimeter = GetCSVDelimeter();

            //导出表头
            string csvText = string.Empty;
            foreach (string strHead in heads)
            {
                csvText += Str2CSV(strHead) + delimeter;
            }
            // Drops the delimiter after the last heading. Removing one character works because the
            // delimiter is a single character.
            csvText = csvText.Remove(csvText.Length - 1);
            csvText += Environment.NewLine;

            //导出表中数据
            foreach (HostValue hv in hvs)
            {
                // Like the header row, the data rows end without a delimiter.
                csvText += Str2CSV(LocalizeManager.GetLocalized(hv.Status)) + delimeter
                    + Str2CSV(hv.HostName) + delimeter
                    + Str2CSV(hv.IpAddress) + delimeter
                    + Str2CSV(hv.OsInfo) + delimeter
                    + Str2CSV(hv.BitType) + delimeter
                    + Str2CSV(hv.MacAddress) + delimeter
                    + Str2CSV(hv.Memory.ToString())
                    + Environment.NewLine;
            }

            //将文本写到CSV文件里
            StreamWriter csvwriter = new StreamWriter(targetPath, false, Encoding.UTF8);
            csvwriter.Write(csvText);
            csvwriter.Close();
        }

        /// <summary>
        /// Quotes a field only when it contains the delimiter, doubling any quotes inside it: a,b"c
        /// becomes "a,b""c". A field without the delimiter is returned unchanged, even if it
        /// contains quotes.
        /// </summary>
        internal static string Str2CSV(string S)
        {
            string delimeter = GetCSVDelimeter();
            if (!S.Contains(delimeter))
            {
                return S;
            }
            return '\"' + S.Replace("\"", "\"\"") + '\"';
        }

        internal static string GetCSVDelimeter()
        {
            string delimeter = ",";
            return delimeter;
        }

        /// <summary>
        /// Does nothing when the active view is not a DefaultHostManagerView. If that view has no
        /// grid yet, an empty file is written.
        /// </summary>
        public void ExportViewXml(String targetPath)
        {
            DefaultHostManagerView view = WorkbenchForm.Instance.ActiveManagerView as DefaultHostManagerView;
            if (view != null)
            {
                string csvText = view.ExportViewXml();
                StreamWriter writer = new StreamWriter(targetPath, false, Encoding.UTF8);
                writer.Write(csvText);
                writer.Close();
            }
        }

        /// <summary>
        /// The view's grid builds the CSV text, using the same delimiter that Str2CSV uses.
        /// </summary>
        public void ExportViewCsv(String targetPath)
        {
            DefaultHostManagerView view = WorkbenchForm.Instance.ActiveManagerView as DefaultHostManagerView;
            if (view != null)
            {
                string delimeter = GetCSVDelimeter();
                string csvText = view.ExportViewCsv(delimeter);
                StreamWriter writer = new StreamWriter(targetPath, false, Encoding.UTF8);
                writer.Write(csvText);
                writer.Close();
            }
        }
    }
}
