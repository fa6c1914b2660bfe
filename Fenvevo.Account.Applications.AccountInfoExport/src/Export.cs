using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Text;
using System.Xml;

namespace Fenvevo.Account.Applications.AccountInfoExport.Export
{
    /// <summary>
    /// File types the account information is exported to.
    /// </summary>
    public enum ExportType
    {
        CSV,
        XML
    }

    /// <summary>
    /// Writes rows of the account views to a file: the columns named in the headings, in their order,
    /// under the headings' text.
    /// </summary>
    public class Export
    {
        private static readonly Export instance = new Export();

        public static Export Instance
        {
            get { return instance; }
        }

        /// <summary>
        /// Writes the rows (DataRow) to path. CSV: one heading line, then one line per row. XML: a
        /// "Report" element with the title, one "Row" element per row and one element per column, named
        /// after the column and carrying the heading.
        /// </summary>
        public void ExportToFile(ExportType formatType, string path, ArrayList rows, Dictionary<string, string> headings, string title)
        {
            switch (formatType)
            {
                case ExportType.CSV:
                    WriteCsv(path, rows, headings);
                    break;
                case ExportType.XML:
                    WriteXml(path, rows, headings, title);
                    break;
            }
        }

        private static void WriteCsv(string path, ArrayList rows, Dictionary<string, string> headings)
        {
            using (StreamWriter writer = new StreamWriter(path, false, Encoding.UTF8))
            {
                writer.WriteLine(string.Join(",", new List<string>(headings.Values).ConvertAll(CsvField).ToArray()));
                foreach (DataRow row in rows)
                {
                    List<string> fields = new List<string>();
                    foreach (string column in headings.Keys)
                    {
                        fields.Add(CsvField(Convert.ToString(row[column])));
                    }
                    writer.WriteLine(string.Join(",", fields.ToArray()));
                }
            }
        }

        /// <summary>A field with a comma, quote or line break is quoted, its quotes doubled.</summary>
        private static string CsvField(string value)
        {
            if (value != null && value.IndexOfAny(new char[] { ',', '"', '\r', '\n' }) >= 0)
            {
                return "\"" + value.Replace("\"", "\"\"") + "\"";
            }
            return value;
        }

        private static void WriteXml(string path, ArrayList rows, Dictionary<string, string> headings, string title)
        {
            XmlWriterSettings settings = new XmlWriterSettings();
            settings.Indent = true;
            using (XmlWriter writer = XmlWriter.Create(path, settings))
            {
                writer.WriteStartElement("Report");
                writer.WriteAttributeString("title", title);
                foreach (DataRow row in rows)
                {
                    writer.WriteStartElement("Row");
                    foreach (KeyValuePair<string, string> heading in headings)
                    {
                        writer.WriteStartElement(XmlConvert.EncodeLocalName(heading.Key));
                        writer.WriteAttributeString("heading", heading.Value);
                        writer.WriteString(Convert.ToString(row[heading.Key]));
                        writer.WriteEndElement();
                    }
                    writer.WriteEndElement();
                }
                writer.WriteEndElement();
            }
        }
    }
}
