/*
 * Holds how a data table report is written: a file name pattern and an output format, built either
 * from a default prefix or from an XML node, and written back by Save as elements with the names
 * that node constructor reads.
 */
using System;
using System.Xml;

namespace ZENVAREL.Visualizers
{

    public class DataTableReportSettings
    {
        public enum EFormat {HTML, CSV, Text};
        public String FileNamePattern { get; set; }
        public EFormat Format { get; set; }

        public DataTableReportSettings(string strDefaultFilePatternPrefix)
        {
            FileNamePattern = strDefaultFilePatternPrefix + " [Seq]";
            Format = EFormat.HTML;
        }

        /// <summary>
        /// A missing child element leaves its property at the type default, so FileNamePattern
        /// stays null and Format stays HTML.
        /// </summary>
        public DataTableReportSettings(XmlNode xnReportSettings)
        {
            // read the filename pattern
            var fpt = xnReportSettings.SelectSingleNode("filename-pattern/text()");
            if (fpt != null) FileNamePattern = fpt.Value;

            // read the format code
            var format = xnReportSettings.SelectSingleNode("format/text()");
            if (format != null)
            {
                EFormat fmt = EFormat.HTML;
                // Parsing is case-sensitive, so "csv" falls back to HTML, while a numeric text
                // such as "1" parses to CSV.
                if (Enum.TryParse(format.Value, out fmt))
                    Format = fmt;
                else
                    Format = EFormat.HTML;
            }
        }

        public String Extension()
        {
            switch (Format)
            {
                case EFormat.HTML: return ".html";
                case EFormat.CSV: return ".csv";
                case EFormat.Text: return ".txt";
                // Reached when a numeric format text such as "7" parsed to a value with no named
                // member.
                default: return ".txt";
            }
        }

        internal void Save(XmlWriter xDoc)
        {
            xDoc.WriteElementString("filename-pattern", FileNamePattern);
            xDoc.WriteElementString("format", Format.ToString());
        }

    }
}
