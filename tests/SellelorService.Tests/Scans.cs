/*
 * Builds fake scanner output in a monitored folder for the tests. Meta writes a metadata set in
 * which every file name starts with MetaPrefix plus a stem. Set writes a sheet-extension set whose
 * XML name is SetPrefix placed in front of its pages' shared stem. Both write plain text as page
 * content and return the first page's path, which the tests hand to SendScanFile.
 */
using System.IO;
using System.Threading;

namespace SellelorService.Tests
{
    /// <summary>
    /// Scan sets as the device writes them, named the way 017 and 022 check them: a metadata set
    /// "@SELLELOR@" with '#' at 11 and 24 (25-character prefix), a sheet-extension set "@SET@" with
    /// '#' at 29 and 44 (45-character prefix on the XML).
    /// </summary>
    public static class Scans
    {
        public const string MetaPrefix = "@SELLELOR@0#000000000001#";
        public const string SetPrefix = "@SET@000000000000000000000000#00000000000000#";

        /// <summary>Writes stem.meta_start, two pages and stem.meta_end; returns the first page.</summary>
        public static string Meta(string dir, string stem, string userName, string scanResult, params string[] dates)
        {
            // Every file of the set shares this name. For stem "20261214-093000-001_000" the first
            // page is MetaPrefix + "20261214-093000-001_000_001.pdf".
            string name = MetaPrefix + stem;
            string dateValues = string.Empty;
            // Each date adds one page_date element, in call order. With no dates, page_info
            // carries none.
            foreach (string date in dates)
            {
                dateValues += "<page_date><date_value>" + date + "</date_value></page_date>";
            }
            File.WriteAllText(Path.Combine(dir, name + ".meta_start"),
                "<?xml version=\"1.0\" encoding=\"utf-8\"?><meta_start>" +
                "<device_info><model_name>M1</model_name><ip_address>127.0.0.1</ip_address><host_name>MFP-01</host_name></device_info>" +
                "<user_info><user_id>1</user_id><user_name>" + userName + "</user_name><sending_user_id>u01</sending_user_id></user_info>" +
                "<page_info><index_item_name>Project</index_item_name><string_value>ProjectX</string_value>" + dateValues +
                "<page_keyword><string_value>K1</string_value><string_value>K2</string_value></page_keyword></page_info></meta_start>");
            string first = Path.Combine(dir, name + "_001.pdf");
            File.WriteAllText(first, "page 1");
            // The pause keeps the second page's write time later than the first page's.
            Thread.Sleep(20);
            File.WriteAllText(Path.Combine(dir, name + "_002.pdf"), "page 2");
            // meta_end is written last, after both pages, and its scan_result is the caller's
            // value unchanged.
            File.WriteAllText(Path.Combine(dir, name + ".meta_end"),
                "<?xml version=\"1.0\" encoding=\"utf-8\"?><meta_end><job_info><job_id>7</job_id><scan_result>" + scanResult + "</scan_result></job_info></meta_end>");
            return first;
        }

        /// <summary>Writes two pages "@SET@" + baseName + tail and the XML; returns the first page.</summary>
        public static string Set(string dir, string baseName, string text)
        {
            string rest = "@SET@" + baseName + "_20261214093000_0001";
            string first = Path.Combine(dir, rest + "_001.pdf");
            File.WriteAllText(first, "sheet 1");
            Thread.Sleep(20);
            File.WriteAllText(Path.Combine(dir, rest + "_002.pdf"), "sheet 2");
            // The Project item's text is the value a UserDefined rule matches. The user name and
            // host are fixed to bob and MFP-02.
            File.WriteAllText(Path.Combine(dir, SetPrefix + rest + ".xml"),
                "<?xml version=\"1.0\" encoding=\"utf-8\"?><sheet_extension_meta_data>" +
                "<device_info><host_name>MFP-02</host_name><serial_number>S1</serial_number></device_info>" +
                "<user_info><user_name>bob</user_name></user_info><job_info><job_name>J1</job_name><job_result>OK</job_result></job_info>" +
                "<items><item><title>Project</title><text>" + text + "</text></item>" +
                "<item><year>2026</year><month>12</month><day>14</day><hour>9</hour><minute>30</minute></item></items></sheet_extension_meta_data>");
            return first;
        }
    }
}
