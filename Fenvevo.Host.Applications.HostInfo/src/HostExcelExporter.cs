/*
 * Builds an Excel 2003 SpreadsheetML workbook as one XML string from host, driver and queue lists.
 * CreateExcelXml passes a single StringBuilder through the workbook header, a worksheet-options
 * block, up to three worksheets and the closing tag, in that order, so each helper appends to the
 * end of what the previous one wrote. Driver and queue rows look up their host by name in the host
 * list to fill the OS and bit-type cells. Queue rows also ask the host controller for the state of
 * four plugins per queue, and each of those checks rewrites the static hostinf field.
 */
using System.Collections.Generic;
using System.Security;
using System.Text;
using Fenvevo.Device.Applications.CommonDeviceProperties;
using Fenvevo.Host.Applications.HostInfo;
using Fenvevo.Host.Data.HostInfoData;
using Fenvevo.Host.HostController;

namespace Fenvevo.Host.Applications.HostInfo
{
    internal static class HostExcelExporter
    {
        /// <summary>
        /// These are keys passed to LocalizeManager.GetLocalized to get the worksheet names, not
        /// literal sheet titles.
        /// </summary>
        private const string HOST_WORKSHEET = "view_host";
        private const string DRIVER_WORKSHEET = "view_driver";
        private const string QUEUE_WORKSHEET = "view_queue";
        private static HostLoginInfo hostinf=new HostLoginInfo();
        /// <summary>
        /// These are also localization keys, used for the header row. The count sets how many
        /// Column elements are emitted, so it should match the seven AddCell calls made for each
        /// host row.
        /// </summary>
        private static string[] HOST_COLLUMNS = new string[] { "Status", "host_name", "ip_address", "os_info", "bit_type", "mac_address", "memory_header" };
        private static string[] DRIVER_COLLUMNS = new string[] { "driver_name", "driver_version", "host_name", "os_info", "bit_type" };
        private static string[] QUEUE_COLLUMNS = new string[] { "queue_name", "share_name", "driver_name", "host_name", "os_info", "bit_type"};
        /// <summary>
        /// Order matters because CheckPlugin maps each entry by its index to a plugin kind (plugin1
        /// is A, plugin2 is PC, plugin3 is CA, plugin4 is Capture). Reordering or renaming these
        /// entries changes which plugin a column reports.
        /// </summary>
        private static string[] PLUGIN_COLLUMNS = new string[] { "plugin1", "plugin2", "plugin3", "plugin4" };
        

        /// <summary>
        /// A null argument leaves that worksheet out entirely, while an empty sequence still
        /// produces a sheet with only its header row. The driver and queue sheets also use hosts
        /// for lookups, so passing null for it leaves their OS and bit-type cells out.
        /// </summary>
        public static string CreateExcelXml(IEnumerable<HostValue> hosts, IEnumerable<DriverValue> drivers, IEnumerable<QueueValue> queues)
        {
            // Workbook
            StringBuilder sb = CreateWorkbook();

            //Worksheet option
            AddExcelWorkSheetOptions(sb);

            //Host Worksheet
            if (hosts != null)
            {
                AddHostWorksheet(sb, hosts);
            }

            //Driver Worksheet
            if (drivers != null)
            {
                AddDriverWorksheet(sb, drivers, hosts);
            }

            //Queue Worksheet
            if (queues != null)
            {
                AddQueueWorksheet(sb, queues, hosts);
            }

            // close workbook tag
            CloseWorkbook(sb);

            return sb.ToString();
        }

        /// <summary>
        /// Writes the XML declaration, the mso-application instruction that lets Excel open the
        /// file, the namespaces that the ss: attributes rely on, and workbook settings with
        /// protection off. The Workbook element stays open until CloseWorkbook runs.
        /// </summary>
        private static StringBuilder CreateWorkbook()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("<?xml version=\"1.0\"?>\n");
            sb.Append("<?mso-application progid=\"Excel.Sheet\"?>\n");
            sb.Append("<Workbook xmlns=\"urn:schemas-microsoft-com:office:spreadsheet\" ");
            sb.Append("xmlns:o=\"urn:schemas-microsoft-com:office:office\" ");
            sb.Append("xmlns:x=\"urn:schemas-microsoft-com:office:excel\" ");
            sb.Append("xmlns:ss=\"urn:schemas-microsoft-com:office:spreadsheet\" ");
            sb.Append("xmlns:html=\"http://www.w3.org/TR/REC-html40\">\n");
            sb.Append("<DocumentProperties xmlns=\"urn:schemas-microsoft-com:office:office\">");
            sb.Append("<Author>fabrikam</Author>");
            sb.Append("</DocumentProperties>");
            sb.Append("\n<ExcelWorkbook xmlns=\"urn:schemas-microsoft-com:office:excel\">\n");
            sb.Append("<ProtectStructure>False</ProtectStructure>\n");
            sb.Append("<ProtectWindows>False</ProtectWindows>\n");
            sb.Append("</ExcelWorkbook>\n");
            return sb;
        }

        private static void AddExcelWorkSheetOptions(StringBuilder sb)
        {
            sb.Append(
                "\n<WorksheetOptions xmlns=\"urn:schemas-microsoft-com:office:excel\"><Selected/></WorksheetOptions>\n");
        }

        private static void CloseWorkbook(StringBuilder sb)
        {
            // This closes the element opened in CreateWorkbook, so it must be the last append.
            sb.Append("\n</Workbook>");
        }

        private static void AddHostWorksheet(StringBuilder sb, IEnumerable<HostValue> hosts)
        {
            //Init Worksheet
            sb.Append("\n<Worksheet ss:Name=\"" + LocalizeManager.GetLocalized(HOST_WORKSHEET) + "\">");
            sb.Append("<Table>\n");

            // Add Column
            for (int i = 0; i < HOST_COLLUMNS.Length; i++)
            {
                sb.Append("<Column ss:autoFitWidth=\"1\" ss:Width=\"100\"/>\n");
            }

            //Add Header
            sb.Append("<Row ss:AutoFitHeight=\"1\" >\n");
            foreach (string collumn in HOST_COLLUMNS)
            {
                AddCell(sb, LocalizeManager.GetLocalized(collumn));
            }
            sb.Append("</Row>\n");

            //Add row
            foreach (HostValue host in hosts)
            {
                sb.Append("<Row ss:AutoFitHeight=\"1\" >\n");
                AddCell(sb, host.Status);
                AddCell(sb, host.HostName);
                AddCell(sb, host.IpAddress);
                AddCell(sb, host.OsInfo);
                AddCell(sb, host.BitType);
                AddCell(sb, host.MacAddress);
                // Every cell is typed String, so Memory is written as the text of its ToString
                // result rather than as a number.
                AddCell(sb, host.Memory.ToString());
                sb.Append("</Row>\n");
            }

            sb.Append("</Table>");
            sb.Append("</Worksheet>");
        }


        /// <summary>
        /// Only the first three cells of a row come from the driver itself; the last two come from
        /// the first host whose name matches driver.HostName. When no host matches, or hosts is
        /// null, the row stops after the host name and its last two columns stay blank.
        /// </summary>
        private static void AddDriverWorksheet(StringBuilder sb, IEnumerable<DriverValue> drivers, IEnumerable<HostValue> hosts)
        {

            //Init Worksheet
            sb.Append("\n<Worksheet ss:Name=\"" + LocalizeManager.GetLocalized(DRIVER_WORKSHEET) + "\">");
            sb.Append("<Table>\n");

            // Add Column
            for (int i = 0; i < DRIVER_COLLUMNS.Length; i++)
            {
                sb.Append("<Column ss:autoFitWidth=\"1\" ss:Width=\"100\"/>\n");
            }

            //Add Header
            sb.Append("<Row ss:AutoFitHeight=\"1\" >\n");
            foreach (string collumn in DRIVER_COLLUMNS)
            {
                AddCell(sb, LocalizeManager.GetLocalized(collumn));
            }
            sb.Append("</Row>\n");

            //Add row
            foreach (DriverValue driver in drivers)
            {
                sb.Append("<Row ss:AutoFitHeight=\"1\" >\n");
                AddCell(sb, driver.DriverName);
                AddCell(sb, driver.DriverVersion);
                AddCell(sb, driver.HostName);
                HostValue host = GetHostByName(hosts, driver.HostName);
                if (host != null)
                {
                    AddCell(sb, host.OsInfo);
                    AddCell(sb, host.BitType);
                }
                sb.Append("</Row>\n");
            }

            sb.Append("</Table>");
            sb.Append("</Worksheet>");
        }

        private static void AddQueueWorksheet(StringBuilder sb, IEnumerable<QueueValue> queues, IEnumerable<HostValue> hosts)
        {

            //Init Worksheet
            sb.Append("\n<Worksheet ss:Name=\"" + LocalizeManager.GetLocalized(QUEUE_WORKSHEET) + "\">");
            sb.Append("<Table>\n");

            // Add Column
            for (int i = 0; i < QUEUE_COLLUMNS.Length + PLUGIN_COLLUMNS.Length; i++)
            {
                // The sheet has ten columns: the six queue fields followed by the four plugin
                // columns.
                sb.Append("<Column ss:autoFitWidth=\"1\" ss:Width=\"100\"/>\n");
            }

            //Add Header
            sb.Append("<Row ss:AutoFitHeight=\"1\" >\n");
            foreach (string collumn in QUEUE_COLLUMNS)
            {
                AddCell(sb, LocalizeManager.GetLocalized(collumn));
            }
            foreach (string collumn in PLUGIN_COLLUMNS)
            {
                AddCell(sb, LocalizeManager.GetLocalized(collumn));
            }
            sb.Append("</Row>\n");

           

            //Add row
            foreach (QueueValue queue in queues)
            {
                sb.Append("<Row ss:AutoFitHeight=\"1\" >\n");
                AddCell(sb, queue.QueueName);
                AddCell(sb, queue.ShareName);
                AddCell(sb, queue.DriverName);
               
                AddCell(sb, queue.HostName);
                // The host lookup controls everything after the host name cell. Without a matching
                // host, neither the OS and bit-type cells nor the four plugin cells are written,
                // and no plugin check is made.
                HostValue host = GetHostByName(hosts, queue.HostName);
                bool isplugin;
                if (host != null)
                {
                    AddCell(sb, host.OsInfo);
                    AddCell(sb, host.BitType);
                    // Each queue with a known host triggers four IsPlugInOn calls, one per plugin
                    // column. Each result is written as the localized text for Enabled or
                    // Disabled.
                    foreach (string collumn in PLUGIN_COLLUMNS)
                    {
                        // The queue's name goes in as the printer-name argument of IsPlugInOn.
                        isplugin = CheckPlugin(queue.QueueName, queue.HostName, collumn);
                        if (isplugin) { AddCell(sb, LocalizeManager.GetLocalized("Enabled"));} else { AddCell(sb, LocalizeManager.GetLocalized("Disabled")); }
                    }
                }
                sb.Append("</Row>\n");
            }

            sb.Append("</Table>");
            sb.Append("</Worksheet>");
        }

        /// <summary>
        /// Picks the EPLUGIN value by comparing pluginname with the PLUGIN_COLLUMNS entries; for
        /// example, "plugin3" equals PLUGIN_COLLUMNS[2] and is checked as CA. A name that matches
        /// no entry leaves result as a freshly constructed HostResult, whose Status is returned as
        /// is.
        /// </summary>
        private static bool CheckPlugin(string PrinterName,string HostName,string pluginname)
        {
            HostResult result = new HostResult();
              // This writes the shared static field on every call, so the credentials used are
              // always those of the most recently checked host; a host without any uses the current login.
              hostinf = HostInfoManager.Instance.GetHostLoginInfo(HostName) ?? new HostLoginInfo();
             if (pluginname == PLUGIN_COLLUMNS[2]) { result = HostController.HostController.Instance.IsPlugInOn(HostName, hostinf.UserName, hostinf.Password, hostinf.Domain, PrinterName, HostController.HostController.EPLUGIN.CA); }
            if (pluginname == PLUGIN_COLLUMNS[1]) { result = HostController.HostController.Instance.IsPlugInOn(HostName, hostinf.UserName, hostinf.Password, hostinf.Domain, PrinterName, HostController.HostController.EPLUGIN.PC); }
            if (pluginname == PLUGIN_COLLUMNS[0]) { result = HostController.HostController.Instance.IsPlugInOn(HostName, hostinf.UserName, hostinf.Password, hostinf.Domain, PrinterName, HostController.HostController.EPLUGIN.A); }
            if (pluginname == PLUGIN_COLLUMNS[3]) { result = HostController.HostController.Instance.IsPlugInOn(HostName, hostinf.UserName, hostinf.Password, hostinf.Domain, PrinterName, HostController.HostController.EPLUGIN.Capture); }
            return result.Status;
        }

        private static void AddCell(StringBuilder sb, string cellContent)
        {
            sb.Append("<Cell><Data ss:Type=\"String\">");
            // SecurityElement.Escape turns XML-special characters into entities, so a host named
            // "A&B" is written as "A&amp;B" and cannot break the markup.
            sb.Append(SecurityElement.Escape(cellContent));
            sb.Append("</Data></Cell>\n");
        }

        /// <summary>
        /// Searches the list in order and returns the first host whose HostName equals hostName
        /// under ordinal, case-sensitive string equality, so any later duplicates are ignored. The
        /// driver and queue sheets call this once per row, which means hosts is enumerated again
        /// for every row and a lazily computed sequence is evaluated each time.
        /// </summary>
        private static HostValue GetHostByName(IEnumerable<HostValue> hosts, string hostName)
        {
            if (hosts == null) return null;
            foreach (HostValue host in hosts)
            {
                if (host.HostName == hostName)
                    return host;
            }
            return null;
        }

    }
}
